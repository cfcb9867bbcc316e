namespace SelraRex
{
	/// <summary>
	/// Instrument behavior event.
	/// </summary>
	public abstract class InstrumentBehaviorCustomWiimoteEvent : InstrumentBehaviorEvent
	{
		/// <summary>
		/// Gets a value indicating whether this instance is A.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is A; otherwise, <c>false</c>.
		/// </value>
		public abstract bool A
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is B.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is B; otherwise, <c>false</c>.
		/// </value>
		public abstract bool B
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is one.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is one; otherwise, <c>false</c>.
		/// </value>
		public abstract bool One
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is two.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is two; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Two
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is minus.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is minus; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Minus
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is home.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is home; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Home
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is plus.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is plus; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Plus
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is up.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is up; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Up
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is down.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is down; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Down
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is left.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is left; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Left
		{get;}
		
		/// <summary>
		/// Gets a value indicating whether this instance is right.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is right; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Right
		{get;}
		
		/// <summary>
		/// Gets the button update time.
		/// </summary>
		/// <value>
		/// The button update time.
		/// </value>
		public abstract double ButtonUpdateTime
		{get;}
		
		/// <summary>
		/// Gets the linear acceleration.
		/// </summary>
		/// <value>
		/// The linear acceleration.
		/// </value>
		public abstract LinearAccelerationType LinearAcceleration
		{get;}
		
		/// <summary>
		/// Gets the linear acceleration update time.
		/// </summary>
		/// <value>
		/// The linear acceleration update time.
		/// </value>
		public abstract double LinearAccelerationUpdateTime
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
		/// Gets the angular velocity update time.
		/// </summary>
		/// <value>
		/// The angular velocity update time.
		/// </value>
		public abstract double AngularVelocityUpdateTime
		{get;}
		
		/// <summary>
		/// Gets the battery.
		/// </summary>
		/// <value>
		/// The battery.
		/// </value>
		public abstract double Battery
		{get;}
		
		/// <summary>
		/// Gets the battery update time.
		/// </summary>
		/// <value>
		/// The battery update time.
		/// </value>
		public abstract double BatteryUpdateTime
		{get;}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorCustomWiimoteEvent"/> class.
		/// </summary>
		/// <param name='role'>
		/// Role.
		/// </param>
		public InstrumentBehaviorCustomWiimoteEvent(InstrumentRoleMeta role) : base(role)
		{
		}
	}
}
