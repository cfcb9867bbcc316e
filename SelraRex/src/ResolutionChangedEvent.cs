namespace SelraRex
{
	/// <summary>
	/// Resolution changed event.
	/// </summary>
	public class ResolutionChangedEvent : Notification
	{
        /// <summary>
        /// The notification trigger.
        /// </summary>		
		public const string ResolutionChanged = "ResolutionChangedEvent";
		
        /// <summary>
        /// The logical resolution for the current screen.
        /// </summary>		
		private ResolutionType _resolution;
		
        /// <summary>
        /// The current screen resolution.
        /// </summary>		
		private ResolutionType _screenResolution;
		
        /// <summary>
        /// Number of screens wide that spans.
        /// </summary>		
		private int _numberOfScreensWide;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.ResolutionChangedEvent"/> class.
        /// </summary>
        /// <param name="screenResolution">Current screen resolution.</param>
        /// <param name="numberOfScreensWide">Number of screens wide across all displays.</param>
        /// <param name="resolution">Current logical resolution.</param>		
		public ResolutionChangedEvent(ResolutionType screenResolution, int numberOfScreensWide, ResolutionType resolution)
		{
			// Constructor order differs from the handler's argument order: screen, count, logical
			// here versus screen, logical, count in resolutionChanged.
			_resolution = resolution;
			_screenResolution = screenResolution;
			_numberOfScreensWide = numberOfScreensWide;
		}
		
        /// <summary>
        /// Gets the logical resolution.
        /// </summary>
        /// <value>The resolution.</value>
		public ResolutionType resolution {
			get {
				return _resolution;	
			}
		}
		
        /// <summary>
        /// Gets the screen resolution.
        /// </summary>
        /// <value>The screen resolution.</value>
		public ResolutionType screenResolution {
			get {
				return _screenResolution;
			}
		}
		
        /// <summary>
        /// Gets the number of screens wide.
        /// </summary>
        /// <value>The number of screens wide.</value>
		public int numberOfScreensWide {
			get {
				return _numberOfScreensWide;
			}
		}
	}
}
