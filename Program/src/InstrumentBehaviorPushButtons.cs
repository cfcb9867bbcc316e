/*
 * Each frame with a connected remote, fires a momentary event when the push-button state differs
 * from the stored one, after storing it, then a continuous event every frame. The row shows active
 * from the state's Active flag, and inactive whenever no remote is connected.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehaviorPushButtons : InstrumentBehavior {
	protected InstrumentBehaviorPushButtonsEventImplementation _states = new InstrumentBehaviorPushButtonsEventImplementation();

	// Update is called once per frame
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
