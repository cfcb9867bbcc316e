/*
 * Sprite that plays the "Active" or "Inactive" animation when the active state is assigned.
 */
using UnityEngine;

public class WiiRemoteIndicator : HideablePackedSprite {

    protected bool _initialized = false;

    protected bool _active = false;
    public bool Active {
        set {
            // _initialized makes the first assignment play an animation even when it equals the
            // default false.
            if (value != _active || !_initialized) {
                _initialized = true;

                _active = value;
                
                if (_active) {
                    PlayAnim("Active");
                } else {
                    PlayAnim("Inactive");
                }
            }
        }
    }
	
}
