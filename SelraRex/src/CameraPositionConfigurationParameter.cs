namespace SelraRex
{	
	/// <summary>
	/// Camera position configuration parameter.
	/// </summary>
	public class CameraPositionConfigurationParameter: PositionConfigurationParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.CameraPositionConfigurationParameter"/> class.
		/// </summary>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='value'>
		/// Value.
		/// </param>
		public CameraPositionConfigurationParameter (string name, object value): base (name, value)
		{
		}
		
		/// <summary>
		/// Gets the type of the configuration parameter.
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		public override string type {
			// Only the type name differs from the base; serialization is shared.
			get {
				return "CameraPosition";
			}
		}
	}
}
