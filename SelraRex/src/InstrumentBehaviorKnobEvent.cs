namespace SelraRex
{
    /// <summary>
    /// Instrument behavior knob event.
    /// </summary>
	public abstract class InstrumentBehaviorKnobEvent : InstrumentBehaviorEvent
	{
        /// <summary>
        /// Gets a value indicating whether the knob is currently being twisted.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
		public abstract bool Active
		{get;}
		
        /// <summary>
        /// Gets the magnitude of how the knob is being rotated.
        /// </summary>
		public abstract float Magnitude
		{get;}
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorKnobEvent"/> class.
        /// </summary>
        /// <param name="role">Associated instrument role.</param>
		public InstrumentBehaviorKnobEvent(InstrumentRoleMeta role) : base(role)
		{}
	}
}
