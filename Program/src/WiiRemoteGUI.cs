/*
 * Groups the Bluetooth, battery and remote indicators of one Wii remote and drives them together
 * through Hidden, Connected, Active and Battery. All three start hidden.
 */
using UnityEngine;

public class WiiRemoteGUI : MonoBehaviour {

    public BluetoothIndicator _bluetoothGUI;
    public WiiRemoteBattery _batteryGUI;
    public WiiRemoteIndicator _remoteGUI;
  
    public void Start() {
        Hidden = true;
    }
  
  	
    public bool Hidden {
        set {
            if (value) {
                _bluetoothGUI.Hidden = true;
                _batteryGUI.Hidden = true;
                _remoteGUI.Hidden = true;
            } else {
                _bluetoothGUI.Hidden = false;
                _batteryGUI.Hidden = false;
                _remoteGUI.Hidden = false;
            }
        }
    }
  
    /// <summary>
    /// Disconnecting hides the battery but only marks the remote indicator inactive, leaving it
    /// visible unless Hidden was set.
    /// </summary>
    public bool Connected {
        set {
            if (value) {
                _bluetoothGUI.Connected = true;
                _batteryGUI.Hidden = false;
                _remoteGUI.Hidden = false;
            } else {
                _bluetoothGUI.Connected = false;
                _batteryGUI.Hidden = true;
                _remoteGUI.Active = false;
            }
        }
    }

    /// <summary>
    /// Both Active values mark Bluetooth connected and show the battery; only the remote
    /// indicator's animation differs.
    /// </summary>
    public bool Active {
        set {
            if (value) {
                _bluetoothGUI.Connected = true;
                _batteryGUI.Hidden = false;
                _remoteGUI.Active = true;
            } else {
                _bluetoothGUI.Connected = true;
                _batteryGUI.Hidden = false;
                _remoteGUI.Active = false;
            }
        }
    }
	
    /// <summary>
    /// Passes the charge straight to the battery sprite, which rounds it and maps it to an
    /// animation.
    /// </summary>
    public float Battery {
        set {
            _batteryGUI.level = value;
        }
    }
}
