using System;

namespace SelraRex
{
	/// <summary>
	/// String configuration parameter.
	/// </summary>
	public class StringConfigurationParameter : ConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.StringConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public StringConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		public override string type {
			get {
				return "String";
			}
		}
		
		/// <summary>
		/// Serialized version of the value.
		/// </summary>
		public override string serialized {
			get {
				// Throws if the value holds a non-string.
				return (string)_value;
			}
			set {
				_value = value;
			}
		}
	}
}
