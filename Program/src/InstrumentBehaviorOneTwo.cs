/*
 * Each frame with a connected remote, fires a momentary event when the one/two state differs from
 * the stored one, after Set records it, then a continuous event every frame. The row's active
 * display follows the state's Active flag.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehaviorOneTwo : InstrumentBehavior {
	protected InstrumentBehaviorOneTwoEventImplementation _states = new InstrumentBehaviorOneTwoEventImplementation();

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
