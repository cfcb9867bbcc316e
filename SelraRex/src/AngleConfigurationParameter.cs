namespace SelraRex
{
	/// <summary>
	/// Angle configuration parameter.
	/// </summary>
	public class AngleConfigurationParameter : ConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.AngleConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public AngleConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		public override string type {
			get {
				return "Angle";
			}
		}
		
		/// <summary>
		/// Serialized version of the value.
		/// </summary>
		public override string serialized {
			get {
				// Throws if the value is null.
				return _value.ToString();
			}
			set {
				float new_val;
				
				// Unparseable text leaves the current value unchanged instead of throwing.
				if (float.TryParse(value, out new_val))
				{
					_value = new_val;
				}
			}
		}
	}
}
