namespace SelraRex
{
	/// <summary>
	/// Scene changed event.
	/// </summary>
	public class SceneChangedEvent : SceneEvent
	{
        /// <summary>
        /// Associated scene interface.
        /// </summary>        
		private SceneInterface _scene;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.SceneChangedEvent"/> class.
        /// </summary>
        /// <param name="scene">Scene interface.</param>		
		public SceneChangedEvent(SceneInterface scene)
		{
			// The scene reference is stored as given and may be null.
			_scene = scene;
		}
		
        /// <summary>
        /// Gets the scene interface.
        /// </summary>
        /// <value>The scene.</value>
		public SceneInterface scene {
			get {
				return _scene;
			}
		}
		
	}
}
