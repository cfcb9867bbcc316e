namespace SelraRex
{
    /// <summary>
    /// Shot event.
    /// </summary>
	public class ShotEvent: Notification
	{
        /// <summary>
        /// Trigger to let the scene know the snapshot shot has changed.
        /// </summary>		
		public const string ShotChanged = "ShotChangedEvent";
		
        /// <summary>
        /// Trigger to fire to load a shot. 
        /// </summary>		
		public const string LoadShot = "LoadShotEvent";
		
        /// <summary>
        /// Use to notify that the list of shots has updated.
        /// </summary>		
		public const string ShotListUpdated = "ShotListUpdatedEvent";
	
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.ShotEvent"/> class.
        /// </summary>
		public ShotEvent()
		{
		}
	}
}
