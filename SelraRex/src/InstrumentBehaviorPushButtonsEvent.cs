namespace SelraRex
{
    /// <summary>
    /// Instrument behavior push buttons event.
    /// </summary>
	public abstract class InstrumentBehaviorPushButtonsEvent : InstrumentBehaviorEvent
	{
        /// <summary>
        /// Gets a value indicating whether any of the push buttons have been pushed.
        /// </summary>
        /// <value><c>true</c> if pushed; otherwise, <c>false</c>.</value>
		public abstract bool Pushed
		{get;}
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorPushButtonsEvent"/> class.
        /// </summary>
        /// <param name="role">Associated instrument role.</param>
		public InstrumentBehaviorPushButtonsEvent(InstrumentRoleMeta role) : base(role)
		{}
	}
}
