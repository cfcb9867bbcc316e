/*
 * Each frame with a connected remote, copies the remote into a gyro event and fires it as a
 * continuous event. The row shows active exactly while the remote is connected.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehaviorGyro : InstrumentBehavior {
	protected InstrumentBehaviorGyroEventImplementation _states = new InstrumentBehaviorGyroEventImplementation();
	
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
