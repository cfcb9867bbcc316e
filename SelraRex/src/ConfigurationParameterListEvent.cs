using System.Collections.Generic;

namespace SelraRex
{
	/// <summary>
	/// Configuration parameter list event.
	/// </summary>
	public class ConfigurationParameterListEvent: ConfigurationEvent
	{
        /// <summary>
        /// List of configuration parameters.
        /// </summary>		
		private System.Collections.ArrayList _parameters;
	
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.ConfigurationParameterListEvent"/> class.
        /// </summary>
        /// <param name="parameters">Configuration parameters.</param>
		public ConfigurationParameterListEvent(System.Collections.ArrayList parameters)
		{
			// Held by reference.
			_parameters = parameters;
		}
		
        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>The parameters.</value>
		public System.Collections.ArrayList parameters {
			get { 
				return _parameters;
			}
		}
	}
}
