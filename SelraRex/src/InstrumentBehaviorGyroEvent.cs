namespace SelraRex
{
	/// <summary>
	/// Instrument behavior event.
	/// </summary>
	public abstract class InstrumentBehaviorGyroEvent : InstrumentBehaviorEvent
	{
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
		/// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorGyroEvent"/> class.
		/// </summary>
		/// <param name='role'>
		/// Associated instrument role.
		/// </param>
		public InstrumentBehaviorGyroEvent(InstrumentRoleMeta role) : base(role)
		{
		}
	}
}
