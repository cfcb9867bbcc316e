using System.Collections.Generic;

namespace SelraRex
{
	/// <summary>
	/// Configuration parameter holding one string out of a list of choices.
	/// </summary>
	public class EnumConfigurationParameter : ConfigurationParameter
	{
		/// <summary>
		/// Available choices.
		/// </summary>
		protected List<string> _choices;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.EnumConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public EnumConfigurationParameter (string name, object value): base (name, value)
		{
			// Choices start empty; nothing checks that the current value is among them.
			_choices = new List<string>();
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		public override string type {
			get {
				return "StringEnum";
			}
		}
		
		/// <summary>
		/// Gets or sets the current choice.
		/// </summary>
		public string choice {
			get {
				return (string)_value;
			}
			set {
				_value = value;
			}
		}
		
		/// <summary>
		/// Gets the available choices.
		/// </summary>
		public List<string> choices {
			get {
				return _choices;
			}
		}
		
		/// <summary>
		/// Adds a choice.
		/// </summary>
		/// <param name="choice">Choice.</param>
		public void AddOption(string choice)
		{
			_choices.Add(choice);
		}
		
		/// <summary>
		/// Serialized version of the value.
		/// </summary>
		public override string serialized {
			get {
				return (string)_value;
			}
			set {
				// Any string is accepted, whether or not it is a listed choice.
				_value = value;
			}
		}
	}
}
