/*
 * Passes a camera's final image through a fade material into the camera's output and, on the macOS
 * editor or player, copies that output into its own texture and hands the texture's native ID to
 * the Syphon plugin. Setup must run before the first render so that texture exists and the fade
 * starts at zero. FixedUpdate then eases currentFade toward the public fade target over about 0.3
 * seconds of real time, and ChangeResolution swaps the texture for one of a new size.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SyphonFrame : MonoBehaviour {

  [DllImport ("SyphonUnityPlugin")]
  private static extern void syphonServerPublishTexture(int nativeTexture, int width, int height);
  
  [DllImport ("SyphonUnityPlugin")]
  private static extern void syphonServerDestroyResources();
  
  public float fade = 1.0f;
  private float fadeTime = 0.3f;
  protected float currentFade;
  private float fadeVel;
  private float lastTime;
  public RenderTexture syphonRT;
  
  public Material material = null;

  public void Setup(int width, int height)
  {
    syphonRT = new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32);
    syphonRT.filterMode = FilterMode.Point;
    syphonRT.isPowerOfTwo = false;
    syphonRT.isCubemap = false;
    syphonRT.wrapMode = TextureWrapMode.Clamp;
    currentFade = 0.0f;
    lastTime = Time.realtimeSinceStartup;
    syphonRT.Create();
  }

  private void OnRenderImage(RenderTexture lastFXComponentRT, RenderTexture liveViewRT)
  {      
    // The colour is only pushed while the fade is still moving, so once currentFade matches the
    // target within Mathf.Approximately, the last colour sent stays on the material.
    if(!Mathf.Approximately(currentFade, fade) && material != null)
    {
      Color c = new Color(currentFade, currentFade, currentFade, 1.0f);
      material.SetColor("_Fade", c);
    }
    
    if(material != null)
    {
      Graphics.Blit(lastFXComponentRT, liveViewRT, material);
    }
    else
    {
      Debug.Log("ERR ::::: Dallelia Camera Material was null!");
      Graphics.Blit(lastFXComponentRT, liveViewRT);
    }
    
    if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
    {
      Graphics.Blit(liveViewRT, syphonRT);
      Graphics.DrawTexture(new Rect(0.0f, 0.0f, 0.0f, 0.0f), syphonRT);
      syphonServerPublishTexture (syphonRT.GetNativeTextureID(), syphonRT.width, syphonRT.height);
    }
  }
  
  private void FixedUpdate()
  {
    float delta = Time.realtimeSinceStartup - lastTime;
    // The step is measured with realtimeSinceStartup rather than Time.time, so the fade keeps
    // moving even when time scale is zero; the unlimited max speed leaves fadeTime as the only
    // limit on how fast it closes in.
    float nextFade = Mathf.SmoothDamp(currentFade, fade, ref fadeVel, fadeTime, float.PositiveInfinity, delta);
    currentFade = nextFade;
    
    lastTime = Time.realtimeSinceStartup;
  }
  
  void OnDestroy()
  {
    if( syphonRT != null ){
  		GameObject.DestroyImmediate (syphonRT);
  	}
    
    // This should usually happen automatically (of render texture being destroyed)
    // but you can call GL.InvalidateState() (http://docs.unity3d.com/ScriptReference/GL.InvalidateState.html)
    // and the render target may be freed.
    GL.InvalidateState ();
  }

  void OnDisable()
  {
    // Destroy here is deferred to the end of the frame, unlike the DestroyImmediate used in
    // OnDestroy and ChangeResolution.
    Destroy (syphonRT);
    GL.InvalidateState ();
  }
  
  
  public void ChangeResolution(int width, int height)
  {
    // GL.InvalidateState() is called after destroying the old texture so that
    // the render target is freed before the new one is created.
    // http://feedback.unity3d.com/suggestions/allow-destroying-non-current-render-textures
    
    if( syphonRT != null )
    {
      GameObject.DestroyImmediate (syphonRT);
  	}
    GL.InvalidateState ();

    syphonRT = new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32);
  	syphonRT.filterMode = FilterMode.Point;
  	syphonRT.isPowerOfTwo = false;
  	syphonRT.isCubemap = false;
  	syphonRT.wrapMode = TextureWrapMode.Clamp;
  	syphonRT.Create();
  }
}
