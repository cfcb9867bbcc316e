namespace SelraRex
{
	/// <summary>
	/// Base class for parameters chosen from a range, with labels for both ends.
	/// </summary>
	public abstract class RangeConfigurationParameter : ConfigurationParameter
	{
		/// <summary>
		/// Label of the lower end.
		/// </summary>
		protected string _lessText;
		
		/// <summary>
		/// Label of the upper end.
		/// </summary>
		protected string _moreText;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.RangeConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public RangeConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets or sets the label of the lower end.
		/// </summary>
		public string lessText {
			// Labels start null until set.
			get {
				return _lessText;
			}
			set {
				_lessText = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the label of the upper end.
		/// </summary>
		public string moreText {
			get {
				return _moreText;
			}
			set {
				_moreText = value;
			}
		}
	}
}
