namespace SelraRex
{
    /// <summary>
    /// Instrument behavior event.
    /// </summary>
	public abstract class InstrumentBehaviorPlusMinusEvent : InstrumentBehaviorEvent
	{
		/// <summary>
		/// Gets a value indicating whether this instance is plus.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is plus; otherwise, <c>false</c>.
		/// </value>
		public abstract bool Plus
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
		/// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorPlusMinusEvent"/> class.
		/// </summary>
		/// <param name='role'>
		/// Associated instrument role.
		/// </param>
		public InstrumentBehaviorPlusMinusEvent(InstrumentRoleMeta role) : base(role)
		{ }
	}
}
