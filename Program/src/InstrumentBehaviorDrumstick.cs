/*
 * Each frame with a connected remote, fires a momentary event when the drumstick state changes,
 * after storing it, then a continuous event every frame. The row shows active from the state's
 * Active flag.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehaviorDrumstick : InstrumentBehavior {
	protected InstrumentBehaviorDrumstickEventImplementation _states = new InstrumentBehaviorDrumstickEventImplementation();
	
	public void Update () {
		bool isActive = false;

		if (null != _remote && _remote.Connected) {
			_states.Role = _role;
			if (_states.IsDifferent(_remote)) {
				_states.Set(_remote);

				if (null != _handler) {
					_handler.FireMomentary(_states);
				}
			}

			if (null != _handler) {
				_handler.FireContinous(_states);
			}

			isActive = _states.Active;
		}

		Active = isActive;
	}
}
