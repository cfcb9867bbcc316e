namespace SelraRex
{
    /// <summary>
    /// Instrument disconnected event.
    /// </summary>
	public class InstrumentDisconnectedEvent : InstrumentEvent
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentDisconnectedEvent"/> class.
        /// </summary>
        /// <param name="role">Associated instrument role.</param>		
		public InstrumentDisconnectedEvent(InstrumentRoleMeta role) : base(role)
		{
			// The role stays attached so handlers know which instrument left.
			_connected = false;
		}
	}
}
