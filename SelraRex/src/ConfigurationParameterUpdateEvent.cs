namespace SelraRex
{
	/// <summary>
	/// Configuration parameter update event.
	/// </summary>
	public class ConfigurationParameterUpdateEvent: ConfigurationEvent
	{
        /// <summary>
        /// Configuration parameter.
        /// </summary>		
		private ConfigurationParameter _parameter;
		
        /// <summary>
        /// Configuration parameter value.
        /// </summary>	
		private object _value;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.ConfigurationParameterUpdateEvent"/> class.
        /// </summary>
        /// <param name="parameter">Associated parameter.</param>
        /// <param name="value">Parameter value.</param>
		public ConfigurationParameterUpdateEvent(ConfigurationParameter parameter, object value)
		{
			_parameter = parameter;
			// The value travels separately from the parameter, so it may differ from
			// parameter.value.
			_value = value;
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
		
        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
		public object value {
			get { 
				return _value;
			}
		}
	}
}
