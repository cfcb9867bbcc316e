namespace SelraRex
{
	/// <summary>
	/// Angular velocity around the three axes.
	/// </summary>
	public struct AngularVelocityType
	{
		/// <summary>
		/// Pitch component.
		/// </summary>
		public float Pitch;
		
		/// <summary>
		/// Roll component.
		/// </summary>
		public float Roll;
		
		/// <summary>
		/// Yaw component.
		/// </summary>
		public float Yaw;
	}
}
