/*
 * Keeps a pair of on/off buttons in step with the remote manager's Discovery flag, polled once a
 * second on the macOS editor and player only. A new value is shown only after it has held for two
 * polls in a row, and the button being revealed takes over the hidden one's control state.
 */
using UnityEngine;

public class DiscoveryButton : MonoBehaviour {
	public UIButton turnOnButton;
	public UIButton turnOffButton;
	public WiiRemoteManager manager;
	
	protected bool showingDiscovery;
	protected bool previousMode;
	
	public void Start() {
		if (Application.platform == RuntimePlatform.OSXEditor ||
		    Application.platform == RuntimePlatform.OSXPlayer) {
			InvokeRepeating("UpdateDiscoveryMode", 1.0f, 1.0f);
		}
	}
	
	protected void UpdateDiscoveryMode() {
		bool m = manager.Discovery;
		
		// If the updating in discovery mode has changed locally and remotely, and local and remote differ
		if (m == previousMode && m != showingDiscovery) {
			showingDiscovery = m;
			if (showingDiscovery) {
				turnOffButton.SetControlState(turnOnButton.controlState);
				turnOnButton.Hide(true);
				turnOffButton.Hide(false);
			}
			else {
				// Sync new "on" state to "off"
				turnOnButton.SetControlState(turnOffButton.controlState);
				turnOnButton.Hide(false);
				turnOffButton.Hide(true);
			}
		}

		previousMode = m;
	}

	private void DisableDiscovery() {
		if (Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform == RuntimePlatform.OSXPlayer) {
			manager.Discovery = false;
		}
	}
	
	private void EnableDiscovery() {
		if (Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform == RuntimePlatform.OSXPlayer) {
			manager.Discovery = true;
		}
	}
}
