using UnityEngine;

using SelraRex;

/// <summary>
/// Owns the output render texture that the active scene camera draws into, feeds it to the live
/// preview material and Syphon, and persists per-screen size and screen count in PlayerPrefs.
/// </summary>
public class ScreenManager : SelraRex.ScreenManagerInterface
{
  // Constants
  /////////////////////

  protected const string PLAYER_PREFS_RESOLUTION_SCREEN_WIDTH = "Resolution/ScreenWidth";
  protected const string PLAYER_PREFS_RESOLUTION_SCREEN_HEIGHT = "Resolution/ScreenHeight";
  protected const string PLAYER_PREFS_RESOLUTION_NUM_SCREENS_WIDE = "Resolution/NumberOfScreensWide";

  
  // Members
  /////////////////////
  
  protected int _numberOfScreensWide = 1;
  protected Material liveViewMaterial = null;
  protected Material dalleliaCameraMaterial = null;
  protected GameObject livePreviewCanvas = null;
  protected Vector3 maximumPreviewCanvasDimensions;
  private Camera _currentSceneCamera = null;
  protected RenderTexture renderTexture = null;
  protected SyphonFrame syphon = null;
  
  protected ResolutionType _screenResolution;
  protected ResolutionType _resolution;
 
  protected bool prefsDirty = false;
  
  // ScreenManager Properties
  /////////////////////////////////////////

  public ResolutionType screenResolution
  {
    get { return _screenResolution; }
  }
  
  public int numberOfScreensWide
  {
    get { return _numberOfScreensWide; }
  }
  
  public ResolutionType resolution
  {
    get { return _resolution; }
  }
  
  // ScreenManager Methods
  /////////////////////////////////////////
  
  // Hookup requisite materials
  public void SetMaterials(Material view, Material backdrop)
  {
    liveViewMaterial = view;
    dalleliaCameraMaterial = backdrop;
  }
  
  // Hookup canvas object
  public void SetCanvasObject(GameObject canvas)
  {
    livePreviewCanvas = canvas;
    maximumPreviewCanvasDimensions = canvas.transform.localScale;
  }
  
  
  /// <summary>
  /// Init render texture and syphon etc.
  /// </summary>
  protected void ResetRenderTexture()
  {
    // A new texture is made on every resolution change and the old one destroyed; the camera
    // target, preview material and Syphon are all repointed below so none keeps drawing into it.
    if(renderTexture != null)
    {
      GameObject.Destroy(renderTexture);
    }
    renderTexture = new RenderTexture(_resolution.width, _resolution.height, 24, RenderTextureFormat.ARGB32);
    renderTexture.filterMode = FilterMode.Point;
    renderTexture.isPowerOfTwo = false;
    renderTexture.isCubemap = false;
    renderTexture.wrapMode = TextureWrapMode.Clamp;
    
    // set renderTex uniforms
    if(liveViewMaterial.HasProperty("_DalleliaRenderTex"))
    {
      liveViewMaterial.SetTexture("_DalleliaRenderTex", renderTexture);
    }
    else if(liveViewMaterial.HasProperty("_RenderTex"))
    {
      liveViewMaterial.SetTexture("_RenderTex", renderTexture);
    }
    else if(liveViewMaterial.HasProperty("_MainTex"))
    {
      liveViewMaterial.SetTexture("_MainTex", renderTexture);
    }
    else
    {
      Debug.LogWarning("ERR ::::: Could not find any expected render texture properties for the live view shader.");
    }
    
    // camera, etc
    if(_currentSceneCamera != null)
    {
      _currentSceneCamera.targetTexture = renderTexture;
      _currentSceneCamera.ResetAspect();
      
      // syphon
      syphon.ChangeResolution(_resolution.width, _resolution.height);
    }
    else
    {
      Debug.LogWarning("ERR ::::: Could not find a current scene camera, so no RT assignment, no resetting of camera aspect, and no changing Syphon resolution.");
    }
    
    // live view canvas scaling
    float hackyX = maximumPreviewCanvasDimensions.x;
    // Preview keeps its maximum width and takes its height from the output aspect, e.g. width 10
    // at 2048x768 gives height 3.75.
    float hackyY = maximumPreviewCanvasDimensions.x / ((float)_resolution.width) * (float)_resolution.height;
    livePreviewCanvas.transform.localScale = new Vector3(hackyX, hackyY, maximumPreviewCanvasDimensions.z);
    
    // Listeners get the per-screen size, screen count and total size together so they can lay out
    // across screens.
    SceneManager scenes = (SceneManager)Engine.engine.sceneManager;
    if(scenes != null)
    {
      scenes.fireNotification("ResolutionChangedEvent", new ResolutionChangedEvent(_screenResolution, _numberOfScreensWide, _resolution));
    }
    else
    {
      Debug.LogWarning("ERR ::::: Scene Manager reference null, not firing ResolutionChangedEvent.");
    }
  }
  
  /// <summary>
  /// Initial setting at startup.
  /// </summary>
  /// <param name="resolution">Resolution.</param>
  public void SetScreenResolution(ResolutionType resolution)
  {
    _screenResolution = resolution;
    // Total output is the screens laid side by side, e.g. 2 screens of 1024x768 give a 2048x768
    // render texture.
    _resolution = new ResolutionType(_numberOfScreensWide * _screenResolution.width, _screenResolution.height);
    // Must follow the two assignments above, since ResetRenderTexture sizes everything from
    // _resolution.
    ResetRenderTexture();
    
    PlayerPrefs.SetInt(PLAYER_PREFS_RESOLUTION_SCREEN_WIDTH, _screenResolution.width);
    PlayerPrefs.SetInt(PLAYER_PREFS_RESOLUTION_SCREEN_HEIGHT, _screenResolution.height);
    
    // Values are only staged in PlayerPrefs here; nothing reaches disk until Save is called.
    prefsDirty = true;
  }
  
  /// <summary>
  /// Used to set the number of screens and adjust the resolution,
  ///     or can be called separately at startup.
  /// </summary>
  /// <param name="numberOfScreensWide">Number of screens wide.</param>
  public void SetNumberOfScreensWide(int numberOfScreensWide)
  {
    // Zero or negative values are not rejected and produce a zero or negative texture width.
    _numberOfScreensWide = numberOfScreensWide;  
    _resolution = new ResolutionType(_numberOfScreensWide * _screenResolution.width, _screenResolution.height);
    ResetRenderTexture();
    
    PlayerPrefs.SetInt(PLAYER_PREFS_RESOLUTION_NUM_SCREENS_WIDE, _numberOfScreensWide);
    
    prefsDirty = true;
  }
  
  /// <summary>
  /// Save all changes to player preferences to disk.
  /// </summary>
  public void Save()
  {
    // Flushes to disk only when a setter has changed something since the last save.
    if(prefsDirty)
    {
      PlayerPrefs.Save();
      prefsDirty = false;
    }
  }
  
  /// <summary>
  /// Inits values from player prefs.  Never saves to file.
  /// </summary>
  public void SetInitialResolution()
  {
    // Defaults used when no saved size exists; width and height are only read as a pair.
    int width = ResolutionType.DEFAULT_WIDTH;
    int height = ResolutionType.DEFAULT_HEIGHT;
    _numberOfScreensWide = 1;
    if(PlayerPrefs.HasKey(PLAYER_PREFS_RESOLUTION_SCREEN_WIDTH) &&
       PlayerPrefs.HasKey(PLAYER_PREFS_RESOLUTION_SCREEN_HEIGHT))
    {
      width = PlayerPrefs.GetInt(PLAYER_PREFS_RESOLUTION_SCREEN_WIDTH);
      height = PlayerPrefs.GetInt(PLAYER_PREFS_RESOLUTION_SCREEN_HEIGHT);
    }
    
    if(PlayerPrefs.HasKey(PLAYER_PREFS_RESOLUTION_NUM_SCREENS_WIDE))
    {
      _numberOfScreensWide = PlayerPrefs.GetInt(PLAYER_PREFS_RESOLUTION_NUM_SCREENS_WIDE);
    }
    
    // set starting resolution properties...
    _screenResolution = new ResolutionType(width, height);
    _resolution = new ResolutionType(_numberOfScreensWide * _screenResolution.width, _screenResolution.height);
    ResetRenderTexture();
  }
  
  // current scene camera, syphon, live view
  public Camera currentCamera
  {
    get{ return _currentSceneCamera; }
    set{
      // Swapping cameras removes the Syphon component from the old one so only one camera
      // publishes at a time.
      if(_currentSceneCamera != value)
      {
        if(_currentSceneCamera != null)
        {
          _currentSceneCamera.targetTexture = null;
          syphon = _currentSceneCamera.gameObject.GetComponent<SyphonFrame>();
          if(syphon != null)
          {
            GameObject.DestroyImmediate(syphon);
            syphon = null;
          }
        }
        
        _currentSceneCamera = value;
        
        // hook up to live view & Syphon
        if(_currentSceneCamera != null)
        {
          _currentSceneCamera.targetTexture = renderTexture;
          
          // A Syphon component the new camera already has is kept; otherwise one is added.
          syphon = _currentSceneCamera.gameObject.GetComponent<SyphonFrame>();
          if(syphon == null)
          {
            syphon = _currentSceneCamera.gameObject.AddComponent<SyphonFrame>();
            syphon.material = dalleliaCameraMaterial;
            syphon.fade = 1.0f;
            // Sized from the render texture just assigned, so Syphon output matches the camera
            // output.
            syphon.Setup(_currentSceneCamera.targetTexture.width, _currentSceneCamera.targetTexture.height);
          }
          
          _currentSceneCamera.ResetAspect();
        }
      }
    }
  }
  
  public void FadeOut()
  {
    if(syphon != null)
    {
      // Only sets the target; the frame component eases toward it over time.
      syphon.fade = 0.0f;
    }
  }
  
  public void Cleanup()
  {
    // syphon server shutdown
    if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
    {
      DalleliaViewerController.cleanupWindow();
      if(syphon != null)
      {
        GameObject.DestroyImmediate(syphon);
      }
    }
  }
}
