/*
 * Each frame with a connected remote, fires a momentary event when the D-pad state differs from
 * the stored one, then a continuous event every frame. The row's active display follows the
 * state's Active() result. Rotation passes the value to the event state and plays the matching
 * animation.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehaviorDPad : InstrumentBehavior {
	protected InstrumentBehaviorDPadEventImplementation _states = 
			new InstrumentBehaviorDPadEventImplementation(InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate0);

	public void Update () {
		bool isActive = false;

		if (null != _remote && _remote.Connected) {
			_states.Role = _role;
			// The momentary event fires only on the frame a difference is found, after Set stores
			// the new state.
			if (_states.IsDifferent(_remote)) {
				_states.Set(_remote);

				if (null != _handler) {
					_handler.FireMomentary(_states);
				}
			}

			if (null != _handler) {
				_handler.FireContinous(_states);
			}

			isActive = _states.Active();
		}

		Active = isActive;
	}
	
	public InstrumentBehaviorDPadRotation Rotation {
		set {
			_states.Rotation = value;
			
			// A value outside the four cases still updates the state but leaves the animation
			// unchanged.
			switch (value) {
				case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate0:
					behavior.PlayAnim("0");
					break;
				
				case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate90:
					behavior.PlayAnim("90");
					break;
				
				case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate180:
					behavior.PlayAnim("180");
					break;
				
				case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate270:
					behavior.PlayAnim("270");
					break;
			}
		}
	}
}
