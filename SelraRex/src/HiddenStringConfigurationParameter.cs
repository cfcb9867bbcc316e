namespace SelraRex
{
	/// <summary>
	/// Represents a differnt type of parameter, a string have hidden designation.
	/// Hidden parameters are not exposed to the user via the web UI.  Used to store
	/// hidden values that users shouldn't tweak.
	/// </summary>
	public class HiddenStringConfigurationParameter: StringConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.HiddenStringConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public HiddenStringConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		public override string type {
			// Only the type name differs; storage and serialization match the string parameter.
			get {
				return "HiddenString";
			}
		}
	}
}
