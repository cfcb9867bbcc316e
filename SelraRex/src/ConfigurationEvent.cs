namespace SelraRex
{
	/// <summary>
	/// Configuration event.
	/// </summary>
	public class ConfigurationEvent : Notification
	{
		/// <summary>
		/// Fired when a configuration parameter has changed.
		/// </summary>
		public const string ParameterChanged = "ConfigurationParameterChangedEvent";
		
		/// <summary>
		/// Fired when a configuration parameter has been updated.
		/// </summary>
		public const string ParameterUpdated = "ConfigurationParameterUpdatedEvent";
		
		/// <summary>
		/// Fired when the list of parameters has been updated.
		/// </summary>
		public const string ParameterListUpdated = "ParameterListUpdatedEvent";
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.ConfigurationEvent"/> class.
		/// </summary>
		public ConfigurationEvent()
		{
		}
	}
}
