/*
 * Scroll list that shows one role's input behaviors and feeds them Wii remote data. Assigning a
 * role rebuilds the list: each behavior description picks a prefab by type. The created item is
 * recorded in the behaviors set and given the actor, the current remote, the role and the shared
 * event handler. The remote and handler setters push later changes into every recorded behavior.
 * Update polls the remote each frame and turns a change in its connection state into a single
 * connect or disconnect event on the handler.
 */
using UnityEngine;
using System.Collections.Generic;
using SelraRex;

public class InstrumentRole : UIScrollList
{

    /// <summary>
    /// One prefab per behavior type. The four D-pad types all use the D-pad prefab and differ only
    /// by the rotation set after creation.
    /// </summary>
    public GameObject Instrument_Behavior_Dpad_Prefab;
    public GameObject Instrument_Behavior_Drumstick_Prefab;
    public GameObject Instrument_Behavior_Knob_Prefab;
    public GameObject Instrument_Behavior_One_Two_Prefab;
    public GameObject Instrument_Behavior_Plus_Minus_Prefab;
    public GameObject Instrument_Behavior_Push_Buttons_Prefab;
    public GameObject Instrument_Behavior_Gyro_Pointer_Prefab;
    public GameObject Instrument_Behavior_Accelerometer_Prefab;
	public GameObject Instrument_Behavior_Pointer_Prefab;
    public GameObject Instrument_Behavior_Custom_Wiimote_Prefab;
	
	protected WiiRemote _remote;
    protected InstrumentRoleMeta _role;

    /// <summary>
    /// Handler shared by every behavior of this list. RoleManager replaces it through the handler
    /// setter after assigning a role.
    /// </summary>
    public InstrumentEventRoleHandlerImplementation _handler = new InstrumentEventRoleHandlerImplementation();

    /// <summary>
    /// Behaviors created for the current role. The remote and handler setters walk this set to keep
    /// them in sync.
    /// </summary>
    public HashSet<InstrumentBehavior> behaviors = new HashSet<InstrumentBehavior>();

    /// <summary>
    /// Connection state seen on the previous Update, used so that connect and disconnect fire only
    /// on a change.
    /// </summary>
    protected bool previously_connected;

    public InstrumentRoleMeta role
    {
        set {
            // Every item is removed before building, so a reassigned role never shows the previous
            // role's behaviors.
            while (Count > 0)
                RemoveItem(0, true); // clean slate!
            behaviors.Clear();

            _role = value;
			
            if (value != null) {
                _handler.role = value; // keep the handler's representation of the role up to date

                // Each Behaviors entry is cast to InstrumentBehaviorMeta, so the list must hold
                // only that type or the cast throws.
                for (int i=0;i<value.Behaviors.Count;i++) {
                    InstrumentBehaviorMeta behavior_meta = (InstrumentBehaviorMeta)value.Behaviors[i];
                    GameObject prefab = null;
                
                    // Types not listed here leave prefab null, and that behavior is skipped
                    // without creating an item.
                    switch (behavior_meta.Type) {
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_0:
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_90:
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_180:
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_270:
                            prefab = Instrument_Behavior_Dpad_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DRUMSTICK:
                            prefab = Instrument_Behavior_Drumstick_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_KNOB:
                            prefab = Instrument_Behavior_Knob_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_ONE_TWO:
                            prefab = Instrument_Behavior_One_Two_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_PLUS_MINUS:
                            prefab = Instrument_Behavior_Plus_Minus_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_PUSH_BUTTONS:
                            prefab = Instrument_Behavior_Push_Buttons_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_GYRO_POINTER:
                            prefab = Instrument_Behavior_Gyro_Pointer_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_LINEAR_ACCELEROMETER:
                            prefab = Instrument_Behavior_Accelerometer_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_POINTER:
                            prefab = Instrument_Behavior_Pointer_Prefab;
                            break;
                        case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_CUSTOM_WIIMOTE:
                            prefab = Instrument_Behavior_Custom_Wiimote_Prefab;
                            break;
                    }
                
                    InstrumentBehavior behavior = null;
                    if (prefab != null) {
                        behavior = (InstrumentBehavior)CreateItem(prefab);
                        // A null result from CreateItem is logged and the behavior is not
                        // recorded.
                        if (behavior == null) {
                            Debug.LogError("Instrument Behavior Prefab not set up properly");
                        } else {
                            // The set is emptied with the list above, so it holds this role's
                            // behaviors only.
                            behaviors.Add(behavior);
                            behavior.Actor = behavior_meta.Actor;
                            // The custom description is copied only when both the created
                            // component and the description are the custom kinds; otherwise it is
                            // left unset.
                            if (behavior is InstrumentBehaviorCustom && behavior_meta is InstrumentCustomBehaviorMeta) {
                                ((InstrumentBehaviorCustom)behavior).CustomBehavior = ((InstrumentCustomBehaviorMeta)behavior_meta).Behavior;
                            }
                            // The behavior gets the remote current at this moment; later remote
                            // changes reach it through the remote setter.
                            behavior.remote = _remote;
                            behavior.role = value;
                            behavior.handler = _handler;
                        }
                    }
                
                    if (behavior != null) {
                        // This second pass over the type gives D-pad behaviors their rotation.
                        // Each cast succeeds only if the D-pad prefab carries an
                        // InstrumentBehaviorDPad.
                        switch (behavior_meta.Type) {
                            case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_0:
                                InstrumentBehaviorDPad dpad_b_0 = (InstrumentBehaviorDPad)behavior;
                                dpad_b_0.Rotation = InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate0;
                                break;
                            case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_90:
                                InstrumentBehaviorDPad dpad_b_90 = (InstrumentBehaviorDPad)behavior;
                                dpad_b_90.Rotation = InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate90;
                                break;
                            case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_180:
                                InstrumentBehaviorDPad dpad_b_180 = (InstrumentBehaviorDPad)behavior;
                                dpad_b_180.Rotation = InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate180;
                                break;
                            case InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_270:
                                InstrumentBehaviorDPad dpad_b_270 = (InstrumentBehaviorDPad)behavior;
                                dpad_b_270.Rotation = InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate270;
                                break;
                        }
                    }
                }
            } else {
                // role was set to null, reload scene might have happened, clear the instruments
                _handler.Clear();
            }
        }
    }

    // sync the handler down to all the behaviors (IE when it changes in RoleManager)
    public InstrumentEventRoleHandlerImplementation handler
    {
        set {
            // Setting the handler also gives it the current role, which may be null, before
            // handing it to every existing behavior.
            _handler = value;
            _handler.role = _role;
            foreach (InstrumentBehavior behavior in behaviors) {
                behavior.handler = _handler;
            }
        }
    }

    // sync the wii remote down to all the behaviors (IE when it changes/appears in RoleManager)
    public WiiRemote remote
    {
        get {
            return _remote;
        }
        set {
            // Null is accepted; behaviors then hold no remote, and Update treats the slot as
            // disconnected.
            _remote = value;
            foreach (InstrumentBehavior behavior in behaviors) {
                behavior.remote = _remote;
            }
        }
    }
	
    public void Update() {
		if (_remote != null) {
            _remote.UpdateStates(); // Update the wiimote data - must happen before behaviors try to check values
        }
        
        // connection checking
        if (_remote == null || !_remote.Connected) {
            if (previously_connected && _handler != null) {
                _handler.FireDisconnectInstrument();
            }    
            previously_connected = false;
        } else {
            if (!previously_connected && _handler != null) {
                _handler.FireConnectInstrument();
            }
            previously_connected = true;
        }
    }

}
