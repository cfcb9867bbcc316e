namespace SelraRex
{
    /// <summary>
    /// Instrument behavior drumstick event.
    /// </summary>	
	public abstract class InstrumentBehaviorDrumstickEvent : InstrumentBehaviorEvent
	{
        /// <summary>
        /// Gets a value indicating whether the drumstick is currently active.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
		public abstract bool Active
		{get;}
        /// <summary>
        /// The magnitude of the drumstick.
        /// </summary>
		public abstract float Magnitude
		{get;}
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorDrumstickEvent"/> class.
        /// </summary>
        /// <param name="role">Associated instrument role.</param>	
		public InstrumentBehaviorDrumstickEvent(InstrumentRoleMeta role) : base(role)
		{
		}
	}
}
