/*
 * Base list item for one instrument control. It holds the remote, role and handler that subclasses
 * use in their per-frame Update, and shows an actor texture and an active or inactive backdrop
 * animation.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehavior :  UIListItemContainer {
	public SimpleSprite actor;
	public PackedSprite behavior;
	public PackedSprite backdrop;
	
	protected WiiRemote _remote;
	protected bool _active = false;
	/// <summary>
	/// Makes the first Active assignment play an animation, even when it equals the default false.
	/// </summary>
	protected bool _active_initialized = false;
	protected InstrumentRoleMeta _role;
	protected InstrumentEventRoleHandlerImplementation _handler;
	
	public Texture2D Actor {
		set {
			if (null != value) {
				Rect baseUV = Rect.MinMaxRect(0.0f,0.0f,1.0f,1.0f);
				actor.SetUVs(baseUV);
				
				actor.SetTexture(value);
			}
		}
	}
	
	public WiiRemote remote {
		set {
			_remote = value;
		}
	}
	
	public bool Active {
		set {
			// An animation plays only on a change or the first assignment, so subclasses can set
			// Active every frame without restarting it.
			if (_active != value || !_active_initialized) {
				_active_initialized = true;
				
				_active = value;
				if (_active) {
					backdrop.PlayAnim("Active");
				}
				else {
					backdrop.PlayAnim("Inactive");
				}
			}
		}
	}
	
	public InstrumentRoleMeta role {
		set {
			_role = value;
		}
	}
	
	public InstrumentEventRoleHandlerImplementation handler {
		set {
			_handler = value;
		}
	}
}
