/*
 * Each frame with a connected remote, refreshes the knob state. A continuous event fires only
 * while that state reports Active, and the same flag drives the row's active display.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehaviorKnob : InstrumentBehavior {
	protected InstrumentBehaviorKnobEventImplementation _states = new InstrumentBehaviorKnobEventImplementation();

	public void Update () {
		bool isActive = false;

		if (null != _remote && _remote.Connected) {
			_states.Role = _role;
				_states.Set(_remote);

			if (null != _handler && _states.Active) {
				_handler.FireContinous(_states);
			}

			isActive = _states.Active;
		}

		Active = isActive;
	}
}
