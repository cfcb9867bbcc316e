namespace SelraRex
{
	/// <summary>
	/// Shot changed event.
	/// </summary>
	public class ShotChangedEvent : ShotEvent
	{
        /// <summary>
        /// Associated snapshot.
        /// </summary>
		private Snapshot _shot;
	
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.ShotChangedEvent"/> class.
        /// </summary>
        /// <param name="shot">Associated snapshot.</param>
		public ShotChangedEvent(Snapshot shot)
		{
			// This is the event type the scene's load-shot handler casts to.
			_shot = shot;
		}
		
        /// <summary>
        /// Gets the shot.
        /// </summary>
        /// <value>The shot.</value>
		public Snapshot shot {
			get {
				return _shot;
			}
		}
		
	}
}
