namespace SelraRex
{
	/// <summary>
	/// Instrument behavior event.
	/// </summary>
	public abstract class InstrumentBehaviorPointerEvent : InstrumentBehaviorEvent
	{
		/// <summary>
		/// The acceleration as a 3D vector.
		/// </summary>
		public abstract LinearAccelerationType LinearAcceleration
		{get;}
		
		/// <summary>
		/// The acceleration as magnitude.
		/// </summary>
		public abstract float LinearAccelerationMagnitude
		{get;}
		
		/// <summary>
		/// Gets the linaer acceleration update time.
		/// </summary>
		/// <value>
		/// The linaer acceleration update time.
		/// </value>
		public abstract double LinaerAccelerationUpdateTime
		{get;}
		
		/// <summary>
		/// Gets the angular velocity.
		/// </summary>
		/// <value>
		/// The angular velocity.
		/// </value>
		public abstract AngularVelocityType AngularVelocity
		{get;}
		
		/// <summary>
		/// Gets the angular velocity magnitude.
		/// </summary>
		/// <value>
		/// The angular velocity magnitude.
		/// </value>
		public abstract float AngularVelocityMagnitude
		{get;}
		
		/// <summary>
		/// Gets the angular velocity update time.
		/// </summary>
		/// <value>
		/// The angular velocity update time.
		/// </value>
		public abstract double AngularVelocityUpdateTime
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is primary button pressed.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is primary button pressed; otherwise, <c>false</c>.
		/// </value>
		public abstract bool PrimaryButtonPressed
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is secondary button pressed.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is secondary button pressed; otherwise, <c>false</c>.
		/// </value>
		public abstract bool SecondaryButtonPressed
		{get;}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorPointerEvent"/> class.
		/// </summary>
		/// <param name='role'>
		/// Associated instrument role.
		/// </param>
		public InstrumentBehaviorPointerEvent(InstrumentRoleMeta role) : base(role)
		{
		}
	}
}
