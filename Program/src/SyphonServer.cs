using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Watches the screen size and makes the Syphon plugin rebuild its resources when the window is
/// resized.
/// </summary>
public class SyphonServer : MonoBehaviour {

  [DllImport ("SyphonUnityPlugin")]
  private static extern void syphonServerDestroyResources();

	float mScreenWidth = 0.0f;
	float mScreenHeight = 0.0f;

	// Use this for initialization
	void Start () {
		mScreenWidth = Screen.width;
		mScreenHeight = Screen.height;
	}
	
  //http://answers.unity3d.com/questions/554067/onrenderobject-equivalent-for-camera.html
  /// <summary>
  /// Raises the post render event.
  /// 
  /// OnPostRender is called after a camera has finished rendering the scene.
  /// 
  /// This is called after image effects are rendered. Use it to do custom
  /// rendering using GL or Graphics.DrawMesh etc.
  /// </summary>
  void OnPostRender() {

    if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
    {
  	  // Only a change since the last frame triggers a rebuild, not every frame.
  	  if( mScreenWidth != Screen.width || mScreenHeight != Screen.height){
  		  mScreenWidth = Screen.width;
  		  mScreenHeight = Screen.height;
  		  
  		  // release server resources and create them with the correct size on the next frame
  		  syphonServerDestroyResources();
  		}
    }
  }

  void OnApplicationQuit()
  {
    if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
    {
      // we need to destroy the plugin resources before this gets destroyed
      syphonServerDestroyResources();
    }
  }
}
