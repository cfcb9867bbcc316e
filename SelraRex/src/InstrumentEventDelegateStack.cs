/*
 * Abstract collection of instrument event delegates; subclasses define how Add, Remove and
 * Contains store and find them.
 */
using UnityEngine;

namespace SelraRex
{
	public abstract class InstrumentEventDelegateStack
	{
		
		public abstract void Add(InstrumentEventDelegate del);
		public abstract void Remove(InstrumentEventDelegate del);
		public abstract bool Contains(InstrumentEventDelegate del);
	}
}
