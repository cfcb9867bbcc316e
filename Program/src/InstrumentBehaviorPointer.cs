/*
 * Each frame with a connected remote, copies the remote into a pointer event and fires it as a
 * continuous event. The row shows active exactly while the remote is connected, with no further
 * condition.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehaviorPointer : InstrumentBehavior {
	protected InstrumentBehaviorPointerEventImplementation _states = new InstrumentBehaviorPointerEventImplementation();

	// Update is called once per frame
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
