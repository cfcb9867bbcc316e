using System;

namespace SelraRex
{
	/// <summary>
	/// Boolean configuration parameter.
	/// </summary>
	public class BoolConfigurationParameter : ConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.BoolConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public BoolConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		public override string type {
			get {
				return "Bool";
			}
		}
		
		/// <summary>
		/// Whether the value is true.
		/// </summary>
		public bool isTrue()
		{
			// Throws if the value is not a boxed bool.
			return (bool)_value;
		}
		
		/// <summary>
		/// Whether the value is false.
		/// </summary>
		public bool isFalse()
		{
			return !(bool)_value;
		}
		
		/// <summary>
		/// Serialized version of the value, "true" or "false".
		/// </summary>
		public override string serialized {
			get {
				return isTrue() ? "true" : "false";
			}
			set {
				// Exact, case-sensitive match: "True", "1" or any other text become false; null
				// throws.
				_value = value.Equals("true");
			}
		}
	}
}
