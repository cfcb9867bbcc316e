/*
 * Shows a Bluetooth status sprite, playing the "Connected" or "Not Connected" animation when the
 * connection state is assigned.
 */
using UnityEngine;

public class BluetoothIndicator : HideablePackedSprite {

    protected bool initialized = false;

    protected bool connected = false;
    public bool Connected
    {
        set {
            // The initialized flag makes the first assignment play an animation even when it
            // equals the default false.
            if (value != connected || !initialized) {
                initialized = true;

                connected = value;

                if (connected) {
                    PlayAnim("Connected");
                } else {
                    PlayAnim("Not Connected");
                }
            }
        }
    }
}
