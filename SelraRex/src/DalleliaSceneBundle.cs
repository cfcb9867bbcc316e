using UnityEngine;
using System;

namespace SelraRex
{
	/// <summary>
	/// Dallelia scene asset bundle.
	///
	/// Handles convenient initialization of scenes from the Unity Asset Bundles and handles
	/// all assembly needs (once the scene is ported to MonoScripts).
	/// </summary>
	public class DalleliaSceneBundle : MonoBehaviour {

	    /// <summary>
	    /// The assembly bytes for the assembly.  Assigned when the objects are packaged through the
	    /// custom build scripts.
	    /// </summary>	
		public TextAsset AssemblyBytes;
		
	    /// <summary>
	    /// The assembly debug database bytes, also assigned when packaging the objects through
	    /// the custom build scripts.
	    /// </summary>	
		public TextAsset AssemblyDBBytes;
		
	    /// <summary>
	    /// Specific type inside the DalleliaScene that should be loaded first before any other custom
	    /// behavior.
	    /// </summary>
		public string LoaderTypeName = string.Empty;
		
	    /// <summary>
	    /// All game objects that are in the scene and need to be instantiated when
	    /// InitializeFromAssetBundle is called.
	    /// </summary>		
		public GameObject[] GameObjects;

		/// <summary>
		/// All generic objects that are in the Asset Bundle that need to be assigned custom on the prefabs.
		/// </summary>	
		public UnityEngine.Object[] GenericObjects;
		
	    /// <summary>
	    /// Initializes the scene from the asset bundle handling all instantiation, assembly
	    /// loading and debug database detection.
	    /// 
	    /// Also passes all GameObjects and GenericObjects so that the Dallelia Scene can reconnect
	    /// the necassary components.
	    /// </summary>
		public void InitializeFromAssetBundle()
		{
			if (AssemblyBytes != null)
			{
				Debug.Log ("Initializing Scene from Asset Bundle and Assembly.");			
				
				// The debug database is optional; a missing asset loads the assembly without it.
				Type loaderType = AssemblyManager.GetLoader(LoaderTypeName, AssemblyBytes.bytes, AssemblyDBBytes == null ? null : AssemblyDBBytes.bytes);
				
				if (loaderType == null)
				{
					Debug.LogError("Could not find " + LoaderTypeName + " type inside of Assembly!");
					return;
				}
				
				// The loader type needs a public parameterless constructor and must implement the
				// loader interface, or creation or the cast throws.
				DalleliaSceneLoaderInterface loader = (DalleliaSceneLoaderInterface)Activator.CreateInstance(loaderType);
				
				loader.LoadFromAssetBundlePrefab(GameObjects, GenericObjects);
			}
			else
			{
				Debug.LogError("No Assembly was packaged!  Did the build script run successfully?");
			}
		}
	}
}
