namespace SelraRex
{
	/// <summary>
	/// Base class of all configuration parameters of a scene.
	/// </summary>
	public abstract class ConfigurationParameter
	{
		/// <summary>
		/// Parameter name.
		/// </summary>
		protected string _name;
		
		/// <summary>
		/// Current value.
		/// </summary>
		protected object _value;
		
		/// <summary>
		/// Default value.
		/// </summary>
		protected object _default;
		
		/// <summary>
		/// Parameter description.
		/// </summary>
		protected string _description;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.ConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value, also used as the default value.
		/// </param>
		public ConfigurationParameter (string name, object value)
		{
			// The initial value doubles as the default, so a later value change never alters
			// defaultValue.
			_name = name;
			_value = value;
			_default = value;
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		public abstract string type {
			get;
		}
		
		/// <summary>
		/// Serialized version of the value.
		/// </summary>
		public abstract string serialized {
			get;
			set;
		}
		
		/// <summary>
		/// Gets the name.
		/// </summary>
		public string name {
			get {
				return _name;
			}
		}
		
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public object value {
			get {
				return _value;
			}
			set {
				_value = value;
			}
		}
		
		/// <summary>
		/// Gets the default value.
		/// </summary>
		public object defaultValue {
			get {
				return _default;
			}
		}
		
		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		public string description {
			get {
				return _description;
			}
			set {
				_description = value;
			}
		}
	}
}
