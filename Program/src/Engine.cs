/*
 * Builds the library, scene manager and screen manager, publishes itself as the shared engine on
 * Start, and exposes the managers through EngineInterface properties. The scene manager is given
 * the same Library instance the engine holds. Preferences are saved every 30 seconds and again
 * during quit, where the first quit request is cancelled so that saving and cleanup can run first.
 */
using UnityEngine;
using System.Collections;
using SelraRex;

public class Engine : MonoBehaviour, EngineInterface {

    public GameObject livePreviewCanvas;

    public Material liveViewMaterial;
    public Material dalleliaCameraMaterial;

    protected SceneManager _sceneManager;
    protected Library _library;
    protected ScreenManager _screenManager;

    public LicenseManager _licenseManager;
    public RoleManager _roleManager;

    protected Camera _currentSceneCamera = null;

    private bool allowQuiting = false;

    public Engine() {
        _library = new Library();
        _sceneManager = new SceneManager(_library);
        _screenManager = new ScreenManager();
    }

    private static Engine _engine = null;
    void Start () {
        // NumberOfDisplaysButton and RoleManager poll EngineInstance.engine in Update until this
        // assignment makes it non-null.
        _engine = this;
        EngineInstance.engine = this;
        _screenManager.SetMaterials(liveViewMaterial,dalleliaCameraMaterial);
        _screenManager.SetCanvasObject(livePreviewCanvas);
        _screenManager.SetInitialResolution();
        DontDestroyOnLoad(this);

        // Saves library and screen settings every 30 seconds, the first time 30 seconds after
        // Start.
        InvokeRepeating("SavePreferences",30,30);

        _library.licenseManager = _licenseManager;
    }

    private void SavePreferences() {
        _library.Save();
        _screenManager.Save();
    }

    void Update() {
    }

    public static Engine engine {
        get {
            return _engine;
        }
    }


    // EngineInterface methods
    public SceneManagerInterface sceneManager
    {
        get { return _sceneManager; }
    }

    public ScreenManagerInterface screenManager
    {
        get { return _screenManager; }
    }

    public RoleManagerInterface roleManager
    {
        get { return _roleManager; }
    }

    public Library library
    {
        get { return _library; }
    }

	// quit event
	public void OnApplicationQuit() {
        // The first quit is cancelled and DelayedQuit runs instead. DelayedQuit sets allowQuiting
        // before calling Application.Quit, so the second pass through here lets the quit proceed.
        if (!allowQuiting) {
            StartCoroutine("DelayedQuit");
	        Application.CancelQuit();
        }
	}
    
    IEnumerator DelayedQuit() {
    	allowQuiting = true;
    	SavePreferences();
        _screenManager.Cleanup();
        _sceneManager.Cleanup();
        yield return new WaitForSeconds(0.25f); // wait for the OSX plugin to release shared memory
        Application.Quit();
	}

}
