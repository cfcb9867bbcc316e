namespace SelraRex
{
   /// <summary>
   /// Shot list event.
   /// </summary>
	public class ShotListEvent : ShotEvent
	{
        /// <summary>
        /// List of snapshots.
        /// </summary>		
		private System.Collections.ArrayList _snapshots;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.ShotListEvent"/> class.
        /// </summary>
        /// <param name="shots">Shots.</param>
		public ShotListEvent(System.Collections.ArrayList shots)
		{
			// Held by reference, not copied.
			_snapshots = shots;
		}
		
        /// <summary>
        /// Gets the snapshots.
        /// </summary>
        /// <value>The snapshots.</value>
		public System.Collections.ArrayList Snapshots {
			get {
				return _snapshots;
			}
		}
		
	}
}
