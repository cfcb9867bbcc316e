namespace SelraRex
{
    /// <summary>
    /// Instrument behavior event.
    /// </summary>
	public abstract class InstrumentBehaviorOneTwoEvent : InstrumentBehaviorEvent
	{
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
		/// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorOneTwoEvent"/> class.
		/// </summary>
		/// <param name='role'>
		/// Associated instrument role.
		/// </param>
		public InstrumentBehaviorOneTwoEvent(InstrumentRoleMeta role) : base(role)
		{}
	}
}
