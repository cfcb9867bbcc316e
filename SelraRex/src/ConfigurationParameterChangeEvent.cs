namespace SelraRex
{
	/// <summary>
	/// Configuration parameter change event.
	/// </summary>
	public class ConfigurationParameterChangeEvent: ConfigurationEvent
	{
        /// <summary>
        /// Configuration parameter.
        /// </summary>
		private ConfigurationParameter _parameter;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.ConfigurationParameterChangeEvent"/> class.
        /// </summary>
        /// <param name="parameter">Associated parameter.</param>
		public ConfigurationParameterChangeEvent(ConfigurationParameter parameter)
		{
			// Handlers receive the parameter object itself, not a copy of its value.
			_parameter = parameter;
		}
		
        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
		public ConfigurationParameter parameter {
			get { 
				return _parameter;
			}
		}
	}
}
