using LitJson;
using UnityEngine;

namespace SelraRex
{
	/// <summary>
	/// Position, rotation and scale configuration parameter.
	/// </summary>
	public class PositionConfigurationParameter : ConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.PositionConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Either a PositionRotationAndScale or a Transform to copy the local values from.
		/// </param>
		public PositionConfigurationParameter (string name, object value): base (name, null)
		{
			// Any other input type, including null, leaves all fields zero, so rotation is the
			// zero quaternion and scale is zero.
			PositionRotationAndScale placement = default(PositionRotationAndScale);
			
			if (value is PositionRotationAndScale)
			{
				PositionRotationAndScale source = (PositionRotationAndScale)value;
				placement.Position = source.Position;
				placement.Rotation = source.Rotation;
				placement.Scale = source.Scale;
			}
			else if (value is Transform)
			{
				Transform transform = (Transform)value;
				placement.Position = transform.localPosition;
				placement.Rotation = transform.localRotation;
				placement.Scale = transform.localScale;
			}
			
			// Value and default share one copy of the struct, so both start equal.
			_value = placement;
			_default = placement;
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		public override string type {
			get {
				return "PositionRotationAndScale";
			}
		}
		
		/// <summary>
		/// Serialized version of the value as a JSON object.
		/// </summary>
		public override string serialized {
			get {
				PositionRotationAndScale placement = (PositionRotationAndScale)_value;
				JsonData json = new JsonData();
				json["position_x"] = (double)placement.Position.x;
				json["position_y"] = (double)placement.Position.y;
				json["position_z"] = (double)placement.Position.z;
				// Rotation is written w first, but read back into the Quaternion constructor as x,
				// y, z, w.
				json["rotation_w"] = (double)placement.Rotation.w;
				json["rotation_x"] = (double)placement.Rotation.x;
				json["rotation_y"] = (double)placement.Rotation.y;
				json["rotation_z"] = (double)placement.Rotation.z;
				json["scale_x"] = (double)placement.Scale.x;
				json["scale_y"] = (double)placement.Scale.y;
				json["scale_z"] = (double)placement.Scale.z;
				return json.ToJson();
			}
			set {
				PositionRotationAndScale placement = default(PositionRotationAndScale);
				JsonData json = JsonMapper.ToObject(value);
				
				// A null parse result stores an all-zero placement instead of keeping the old
				// value.
				if (json != null)
				{
					placement.Position = new Vector3(
						ReadFloat(json, "position_x"),
						ReadFloat(json, "position_y"),
						ReadFloat(json, "position_z"));
					
					float rotationW = ReadFloat(json, "rotation_w");
					float rotationX = ReadFloat(json, "rotation_x");
					float rotationY = ReadFloat(json, "rotation_y");
					float rotationZ = ReadFloat(json, "rotation_z");
					placement.Rotation = new Quaternion(rotationX, rotationY, rotationZ, rotationW);
					
					placement.Scale = new Vector3(
						ReadFloat(json, "scale_x"),
						ReadFloat(json, "scale_y"),
						ReadFloat(json, "scale_z"));
				}
				
				_value = placement;
			}
		}
		
		/// <summary>
		/// Reads a float entry, falling back to zero when it cannot be parsed.
		/// </summary>
		private static float ReadFloat(JsonData json, string key)
		{
			float result;
			
			// A missing key makes the lookup itself fail before TryParse runs; only present but
			// unparseable entries fall back to zero.
			if (!float.TryParse(json[key].ToString(), out result))
			{
				result = 0f;
			}
			
			return result;
		}
	}
}
