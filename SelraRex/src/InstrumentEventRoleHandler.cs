namespace SelraRex
{
	/// <summary>
	/// Base Role Handle class containing stacks for all supported events, not all stacks will
	/// be used depending on the role.
	/// </summary>
	public abstract class InstrumentEventRoleHandler
	{
		/// <summary>
		/// Each role handler exposes one stack per event kind; a role may leave some unused.
		/// </summary>
		public abstract InstrumentEventDelegateStack OnConnect {
			get;
		}

		public abstract InstrumentEventDelegateStack OnDisconnect {
			get;
		}

		public abstract InstrumentEventDelegateStack OnContinuous {
			get;
		}

		public abstract InstrumentEventDelegateStack OnMomentary {
			get;
		}
	}
}
