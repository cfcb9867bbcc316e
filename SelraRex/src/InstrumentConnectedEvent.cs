namespace SelraRex
{
   /// <summary>
   /// Instrument connected event.
   /// </summary>
	public class InstrumentConnectedEvent : InstrumentEvent
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentConnectedEvent"/> class.
        /// </summary>
        /// <param name="role">Associated instrument role.</param>				
		public InstrumentConnectedEvent(InstrumentRoleMeta role) : base(role)
		{
			// Marks the role's instrument as connected.
			_connected = true;
		}
	}
}
