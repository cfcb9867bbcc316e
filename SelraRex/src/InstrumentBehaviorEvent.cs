namespace SelraRex
{
	/// <summary>
	/// Instrument event.
	/// </summary>
	public class InstrumentEvent
	{
        /// <summary>
        /// Is instrument connected.
        /// </summary>
        public bool InstrumentConnected
        {
            // Set only by subclasses; a base instance reports false.
            get { return _connected; }
        }
		
        /// <summary>
        /// Gets the instrument role.
        /// </summary>
        /// <value>The instrument role.</value>
        public InstrumentRoleMeta InstrumentRole
        {
            get { return _role; }
        }
       
        /// <summary>
        /// Whether the instrument is connected.
        /// </summary>       
		protected bool _connected;
		
        /// <summary>
        /// Instrument role.
        /// </summary>
        /// <value>The instrument role.</value>
		protected InstrumentRoleMeta _role;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentEvent"/> class.
        /// </summary>
        /// <param name="role">Instrumentation role.</param>
        protected InstrumentEvent(InstrumentRoleMeta role)
        {
            _role = role;
        }
	}
	
	/// <summary>
	/// Instrument behavior event, raised while the instrument is connected.
	/// </summary>
	public class InstrumentBehaviorEvent : InstrumentEvent
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorEvent"/> class.
        /// </summary>
        /// <param name="role">Associated instrument role.</param>
		public InstrumentBehaviorEvent(InstrumentRoleMeta role) : base(role)
		{
			// Every behavior event implies a connected instrument.
			_connected = true;
		}
	}
}
