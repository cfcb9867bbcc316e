/*
 * Each frame with a connected remote, copies the remote into an accelerometer event and fires it
 * to the handler as a continuous event. The row shows active exactly while the remote is
 * connected.
 */
using UnityEngine;

public class InstrumentBehaviorAccel : InstrumentBehavior {
	protected InstrumentBehaviorAccelerometerEventImplementation _states = new InstrumentBehaviorAccelerometerEventImplementation();
	
	public void Update () {
		bool isActive = false;

		if (null != _remote && _remote.Connected) {
			_states.Role = _role;
				_states.Set(_remote);

			if (null != _handler) {
				_handler.FireContinous(_states);
			}

			isActive = true;
		}

		Active = isActive;
	}
}
