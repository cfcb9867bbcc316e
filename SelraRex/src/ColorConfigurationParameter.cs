using LitJson;
using UnityEngine;

namespace SelraRex
{
	/// <summary>
	/// Color configuration parameter.
	/// </summary>
	public class ColorConfigurationParameter : ConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.ColorConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public ColorConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		public override string type {
			get {
				return "Color";
			}
		}
		
		/// <summary>
		/// Serialized version of the value as a JSON object with red, green and blue.
		/// </summary>
		public override string serialized {
			get {
				// The value must be a Color; alpha is not written.
				Color color = (Color)_value;
				JsonData json = new JsonData();
				json["red"] = (double)color.r;
				json["green"] = (double)color.g;
				json["blue"] = (double)color.b;
				return json.ToJson();
			}
			set {
				// All three keys must exist and hold numbers, else the cast or lookup throws;
				// alpha resets to 1.
				JsonData json = JsonMapper.ToObject(value);
				double red = (double)json["red"];
				double green = (double)json["green"];
				double blue = (double)json["blue"];
				_value = new Color((float)red, (float)green, (float)blue);
			}
		}
	}
}
