/*
 * Coordinates scene changes by holding the active scene and rebroadcasting events through an
 * internal NotificationProducer. LoadScene is a coroutine: it announces unloading, switches to an
 * empty level, releases the previous bundle and builds the next one from library bytes. It also
 * resets non-persistent listeners and instantiates the bundle's root object. registerScene then
 * records that scene and publishes its parameters, shots and roles. _sceneLoading blocks
 * overlapping loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SelraRex;


// Scene manager is used to coordinate between the library browser, loaded scene and snapshot view.  It is respondible for loading, unloading and starting new scenes into Dallelia.


public class SceneManager : SceneManagerInterface, NotificationProducerInterface
{
    /// <summary>
    /// Set only by registerScene; LoadScene does not change it.
    /// </summary>
    SceneInterface _activeScene;

    // For NotificationProducerInterface
    NotificationProducer _notificationProducer;


    // loading functions
    protected bool _sceneLoading;


    // Library refernece contains the asssets that make up a scene
    Library _library;


    // for unloading.   We need to keep a reference to the bundle so we can unload it.
    protected AssetBundle _bundle;

    /// <summary>
    /// The library supplies the raw asset bundle bytes for each scene name.
    /// </summary>
    public SceneManager(Library library)
    {
        _notificationProducer = new NotificationProducer();
        _library = library;
    }

    public void registerScene(SceneInterface scene)
    {
        _activeScene = scene;

        ArrayList parameters = scene.Parameters;
        ArrayList shots = scene.Shots;
        ArrayList roles = scene.Roles;
        // The scene change is fired before the parameter, shot and role lists, so listeners can
        // bind to the new scene before its lists arrive.
        fireNotification("SceneChangedEvent", new SceneChangedEvent(scene));
        fireNotification("ParameterListUpdatedEvent", new ConfigurationParameterListEvent(parameters));
        fireNotification("ShotListUpdatedEvent", new ShotListEvent(shots));
        fireNotification("RoleListUpdatedEvent", new RoleListEvent(roles));
    }

    /// <summary>
    /// Only broadcasts the change; the value is not stored here.
    /// </summary>
    public void updateConfigurationParameter(ConfigurationParameter parameter, object value)
    {
        fireNotification("ConfigurationParameterUpdatedEvent", new ConfigurationParameterUpdateEvent(parameter, value));
    }

    public SceneInterface activeScene
    {
        get
        {
            return _activeScene;
        }
    }

    // NotificationProducerInterface functions
    public void registerNotification(string n, NotificationHandlerDelegate d)
    {
        _notificationProducer.registerNotification(n, d);
    }

    /**
	 * @brief Unregister for a notification
	 */
    public void unregisterNotification(string n, NotificationHandlerDelegate d)
    {
        _notificationProducer.unregisterNotification(n, d);
    }

    /**
	 * @brief Fire a notification as this producer
	 */
    public void fireNotification(string type, Notification n)
    {
        _notificationProducer.fireNotification(type, n);
    }

    /// <summary>
    /// Persistent registrations survive the reset that LoadScene performs, while ordinary ones do
    /// not.
    /// </summary>
    public void registerPersistentNotification(string n, NotificationHandlerDelegate d)
    {
        _notificationProducer.registerPersistentNotification(n, d);
    }

    public void unregisterPersistentNotification(string n, NotificationHandlerDelegate d)
    {
        _notificationProducer.unregisterPersistentNotification(n, d);
    }



    public IEnumerator LoadScene(string scene)
    {
        // A call made while a load is already running does nothing and finishes immediately.
        if (!_sceneLoading)
        {
            _sceneLoading = true;
            // Gravity and time scale are restored to defaults so settings left by the previous
            // scene do not carry over.
            Physics.gravity = new Vector3(0, -9.8f, 0);
            Time.timeScale = 1.0f;


            fireNotification("SceneUnloadingEvent", new SceneChangedEvent(null));

            // wait 1 seconds for downstream objects to be destroyed
            yield return new WaitForSeconds(1.0f);
            
            Application.LoadLevel("empty");
            // The previous bundle is released before the new one is created.
            UnloadScene();
            
            byte[] bytes = _library.GetAssetBundle(scene);
            AssetBundleCreateRequest request = null;
            if (bytes != null)
            {
                request = AssetBundle.CreateFromMemory(bytes);
            }

            // Reset after the unloading event has gone out, so listeners tied to the old scene are
            // dropped while persistent ones remain.
            _notificationProducer.resetNonPersistentNotifications();


            while (Application.isLoadingLevel)
            {
                yield return new WaitForSeconds(0.1f);
            }
            
            // If the library returned no bytes there is no request, so nothing is instantiated and
            // the flag is simply cleared.
            if (request != null)
            {
                while (!request.isDone)
                {
                    yield return new WaitForSeconds(0.1f);
                }

                _bundle = request.assetBundle;

                if (_bundle != null)
                {
                    // The bundle's main asset must be a GameObject carrying the scene bundle
                    // component; otherwise an error is logged and nothing is created.
                    if (_bundle.mainAsset != null && _bundle.mainAsset is GameObject)
                    {
                        GameObject sceneObject = (GameObject)_bundle.mainAsset;
                        DalleliaSceneBundle sceneBundle = sceneObject.GetComponent<DalleliaSceneBundle>();
                        if (sceneBundle != null)
                        {
                            Debug.Log("Initializing Scene");
                            // The bundle is initialized from the prefab before the copy is
                            // instantiated.
                            sceneBundle.InitializeFromAssetBundle();
                            UnityEngine.Object.Instantiate(sceneObject);
                        }
                        else
                        {
                            Debug.LogError("Could not find DalleliaSceneBundle component on root scene object.");
                        }
                    }
                    else
                    {
                        Debug.LogError("AssetBundle should be compiled so DalleliaScene is root object!");
                    }
                }
                else
                {
                    Debug.LogError("AssetBundle could not be loaded!");
                }
            }

            // Cleared on every path through the load, including failed bundles.
            _sceneLoading = false;
        }
    }

    /**
	 * @brief test to see if scene loading is happening
	 */
    public bool sceneLoading
    {
        get { return _sceneLoading; }
    }

    public void LoadSnapshot(Snapshot shot)
    {
        // Only broadcasts the snapshot; loading it is left to the listeners.
        fireNotification("LoadShotEvent", new ShotChangedEvent(shot));
    }

    public void UnloadScene()
    {
        if (_bundle != null)
        {
            // Passing false releases the bundle's data but keeps objects already loaded from it.
            _bundle.Unload(false);
        }
    }

    public void Cleanup()
    {
        UnloadScene();
    }
}
