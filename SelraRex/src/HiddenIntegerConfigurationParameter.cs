namespace SelraRex
{
	/// <summary>
	/// Represents a differnt type of parameter, an integer value that should be hidden
	/// from the user (so not displayed in the web ui).  Useful when wanting to store
	/// internal values that should not be seen by the user.
	/// </summary>
	public class HiddenIntegerConfigurationParameter : ConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.HiddenIntegerConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public HiddenIntegerConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		public override string type {
			get {
				return "HiddenInteger";
			}
		}
		
		/// <summary>
		/// Serialized version of the value.
		/// </summary>
		/// <value>
		/// The serialized.
		/// </value>
		public override string serialized {
			get {
				return _value.ToString();				
			}
			set {
				int new_val;
				
				// Non-integer text, including decimals such as "2.5", leaves the value unchanged.
				if (int.TryParse(value, out new_val))
				{
					_value = new_val;
				}
				
			}
		}
	}
}
