namespace SelraRex
{
	/// <summary>
	/// Instrument behavior event.
	/// </summary>
	public abstract class InstrumentBehaviorAccelerometerEvent : InstrumentBehaviorEvent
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
		/// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorAccelerometerEvent"/> class.
		/// </summary>
		/// <param name='role'>
		/// Associated instrument role.
		/// </param>
		public InstrumentBehaviorAccelerometerEvent(InstrumentRoleMeta role) : base(role)
		{
		}
	}
}
