namespace SelraRex
{
	/// <summary>
	/// Represents a differnt type of parameter, a float value that should be hidden
	/// from the user (so it is not displayed in the web ui).  Useful for internal values
	/// or things that need special handling.
	/// </summary>
	public class HiddenFloatConfigurationParameter: FloatRangeConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.HiddenFloatConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public HiddenFloatConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		public override string type {
			// Inherits float parsing and the unenforced range from the base.
			get {
				return "HiddenFloat";
			}
		}
	}
}
