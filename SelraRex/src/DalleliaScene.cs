using System;
using System.Collections;
using UnityEngine;

namespace SelraRex
{
	/// <summary>
	/// Dallelia scene.
	/// </summary>
	public class DalleliaScene: MonoBehaviour, SceneInterface
	{
		public Texture2D[] snapshots;
		public string[] snapshot_labels;
		
		/// <summary>
		/// Set the camera to use special in Dallelia scenes
		/// </summary>
		public Camera sceneCamera;
		
		/// <summary>
		/// Set to true if this scene should be considered part of the pachage for demo usage only.
		/// Most packages will have a few demo scenes that help get users started using the
		/// package; use for those scenes.
		/// </summary>
		public bool isDemoScene;
		
		/// <summary>
		/// Set to true if this scene should be considered in beta testing.  Useful when new features
		/// are developed and should not be seen by final users aka the client.
		/// </summary>
		public bool isBetaScene;
		
		/// <summary>
		/// Set the version of the scene.
		/// </summary>
		public float Version;

        /// <summary>
        /// Scene manager reference.
        /// </summary>     		
		protected SceneManagerInterface sceneManager;
	    /// <summary>
	    /// Screen manager reference.
	    /// </summary>		
		protected ScreenManagerInterface screenManager;
	
	    /// <summary>
	    /// Engine instance.
	    /// </summary>		
		protected EngineInterface engine = EngineInstance.engine;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.DalleliaScene"/> class.
        /// </summary>        
		public DalleliaScene ()
		{
		}
		
		
		public virtual string Name {
			get {
				return "DalleliaScene";
			}
		}

		public virtual string Description {
			get {
				return "No Description Set.";
			}
		}

		public virtual System.Collections.ArrayList Parameters {
			get {
				// Overrides supply the scene's parameters; the base reports none.
				return new ArrayList();
			}
		}
		
		public virtual System.Collections.ArrayList Shots {
			get {
				ArrayList shots = new ArrayList();
				Snapshot shot;
				
				// Throws if either array is unassigned. Extra labels are ignored; images without a
				// label become "untitled", for example 3 images and 2 labels give one "untitled"
				// shot.
				for (int i = 0; i < snapshots.Length; i++)
				{
					if (i < snapshot_labels.Length)
					{
						shot = new Snapshot(snapshot_labels[i], snapshots[i]);
					} else {
						shot = new Snapshot("untitled", snapshots[i]);
					}
					
					shots.Add(shot);
				}
				
				return shots;
			}
		}
		
		public virtual System.Collections.ArrayList Roles {
			get {
				return new ArrayList();
			}
		}
		
		void Start ()
		{
			RegisterScene();
		}
		
		/// <summary>
		/// Registers the scene, all standard notifications, screen manager
		/// and scene manager referenecs.  Automatically calls the
		/// virtual resolutionChanged method after scene has been registered.
		/// </summary>
		protected void RegisterScene()
		{
			// Without an engine nothing is registered and resolutionChanged is never called.
			if (engine != null)
			{
				sceneManager = engine.sceneManager;
				screenManager = engine.screenManager;
				// The screen manager must be set before this, or the camera is silently not
				// applied.
				SetCurrentCamera(sceneCamera);
				
				// Standard notifications that non-Dallelia scenes should have implemented.				
				sceneManager.registerNotification(ConfigurationEvent.ParameterChanged,
					parameterChangedNotification);				
				sceneManager.registerNotification(ShotEvent.LoadShot,
					loadShotNotification);				
				
				// Notifications are registered before the scene so it can receive them as soon as
				// it is known.
				sceneManager.registerScene(this);
				
				sceneManager.registerNotification(
					ResolutionChangedEvent.ResolutionChanged, 
					resolutionChangedEventHandler);
				
				// Called once with current values so the scene need not wait for the first change
				// event.
				resolutionChanged(screenManager.screenResolution, 
					screenManager.resolution, 
					screenManager.numberOfScreensWide);
			}
		}
		
		/// <summary>
		/// Helper to set the current camera on the screen manager so that Dallelia
		/// knows who to render to, and changed camera settings like perspective.
		/// </summary>
		/// <param name='camera'>
		/// Camera.
		/// </param>
		protected void SetCurrentCamera(Camera camera)
		{
			if (screenManager != null)
			{
				screenManager.currentCamera = camera;
			}
		}
		
        /// <summary>
        /// Virtual method to notify that a parameter has changed.
        /// </summary>
        /// <param name="parameter">New value of the parameter.</param>		
        public virtual void parameterChanged(ConfigurationParameter parameter)
		{	
		}
		
        /// <summary>
        /// Virtual method used to notify that a shot has been loaded.
        /// </summary>
        /// <param name="shot">Associated shot.</param>		
		public virtual void loadShot(Snapshot shot)
		{
			Debug.Log("load shot called");
		}
		
        /// <summary>
        /// Virtual method used to notify that the resolution has changed.
        /// </summary>
        /// <param name="screenResolution">Screen resolution.</param>
        /// <param name="resolution">Logical resolution.</param>
        /// <param name="numberOfScreensWide">Number of screens wide.</param>		
		public virtual void resolutionChanged(ResolutionType screenResolution, 
            ResolutionType resolution, int numberOfScreensWide) {}
		
        /// <summary>
        /// Notifies that the configuration parameter has changed.
        /// </summary>
        /// <param name="n">Notification variable.</param>		
		public void parameterChangedNotification(Notification n)
		{
			// Throws if this type is fired with any other notification class.
			ConfigurationParameterChangeEvent cpce = (ConfigurationParameterChangeEvent)n;
			ConfigurationParameter param = cpce.parameter;
			parameterChanged(param);			
		}
		
        /// <summary>
        /// Notification that the shot was changed.
        /// </summary>
        /// <param name="n">Notification variable.</param>		
		public void loadShotNotification(Notification n)
		{
			// LoadShot must be fired with a ShotChangedEvent, or the cast throws.
			ShotChangedEvent sce = (ShotChangedEvent)n;
		    Snapshot shot = sce.shot;
		    loadShot(shot);
		}
		
        /// <summary>
        /// Event handler for when the resolution is changed.
        /// </summary>
        /// <param name="n">Notification value.</param>		
		public void resolutionChangedEventHandler(Notification n)
		{
			// Reorders the event's fields to the virtual method's screen, logical, count order.
			ResolutionChangedEvent rce = (ResolutionChangedEvent)n;			
			resolutionChanged(rce.screenResolution, rce.resolution, rce.numberOfScreensWide);
		}
	}
}
