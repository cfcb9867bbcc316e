using System;
using UnityEngine;

namespace SelraRex
{
	public interface DalleliaSceneLoaderInterface
	{
		/// <summary>
		/// Takes loaded game objects and generic objects separately as two arrays.
		/// </summary>
		void LoadFromAssetBundlePrefab( GameObject[] GameObjects, UnityEngine.Object[] GenericObjects );
	}
}
