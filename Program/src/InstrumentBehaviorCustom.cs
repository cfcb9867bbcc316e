/*
 * Each frame with a connected remote, copies the remote into a raw event and fires it as a
 * continuous event. The row shows active exactly while connected. It also shows an extra behaviour
 * texture, set at full UVs, and ignores null textures.
 */
using UnityEngine;

public class InstrumentBehaviorCustom : InstrumentBehavior {
	public SimpleSprite customBehavior;

	public Texture2D CustomBehavior {
		set {
			if (null != value) {
				Rect baseUV = Rect.MinMaxRect(0.0f,0.0f,1.0f,1.0f);
				customBehavior.SetUVs(baseUV);
				
				customBehavior.SetTexture(value);
			}
		}
	}

	protected InstrumentBehaviorRawWiimoteEventImplementation _states = new InstrumentBehaviorRawWiimoteEventImplementation();
	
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
