namespace SelraRex
{
	/// <summary>
	/// Float value chosen between a minimum and a maximum.
	/// </summary>
	public class FloatRangeConfigurationParameter : RangeConfigurationParameter
	{
		/// <summary>
		/// Minimum value.
		/// </summary>
		protected float _minimum;
		
		/// <summary>
		/// Maximum value.
		/// </summary>
		protected float _maximum;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.FloatRangeConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public FloatRangeConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		public override string type {
			// Minimum and maximum start at zero and are not enforced on the value.
			get {
				return "FloatRange";
			}
		}
		
		/// <summary>
		/// Gets or sets the minimum.
		/// </summary>
		public float minimum {
			get {
				return _minimum;
			}
			set {
				_minimum = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the maximum.
		/// </summary>
		public float maximum {
			get {
				return _maximum;
			}
			set {
				_maximum = value;
			}
		}
		
		/// <summary>
		/// Serialized version of the value.
		/// </summary>
		public override string serialized {
			get {
				return _value.ToString();
			}
			set {
				float new_val;
				
				// Invalid text keeps the previous value.
				if (float.TryParse(value, out new_val))
				{
					_value = new_val;
				}
			}
		}
	}
}
