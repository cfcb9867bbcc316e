using System;
using UnityEngine;

namespace SelraRex
{
	/// <summary>
	/// Instantiation of objects as gameobjects loading prefabs from the Resources folder.
	/// 
	/// The *specialize* call will be invoked after instantiation to assign custom components
	/// to the objects.  This is used to assign mesh filters, click events, etc.
	/// </summary>
	public delegate GameObject InstantiatePrefabDelegate(string pfab);

	/// <summary>
	/// Instantiates generic objects, not nessassarily game objects that are created on the fly.
	/// </summary>
	public delegate UnityEngine.Object InstantiateDelegate(string pfab);

	/// <summary>
	/// Dallelia scene loader interface.
	/// </summary>
	public interface DalleliaSceneLoaderInterface
	{
		/// <summary>
		/// Instantiates game objects and references components and custom scripts.
		/// Takes loaded game objects and generic objects separately as two arrays.
		/// </summary>
		/// <param name='prefabs'>
		/// The associated game objects.
		/// </param>
		/// <param name='genericObjects'>
		/// Generic objects.
		/// </param>
		void LoadFromAssetBundlePrefab(GameObject[] prefabs, UnityEngine.Object[] genericObjects);	
	}
}
