/*
 * Swaps which of two buttons is visible and slides a bistate panel in or out; the button about to
 * be shown is first reset to its normal state.
 */
using UnityEngine;

public class ExpandCollapseButton : MonoBehaviour {

	public UIBistateInteractivePanel panel;
	public UIButton expandedButton;
	public UIButton collapsedButton;

	public void Expand() {
		collapsedButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		
		expandedButton.Hide(true);
		collapsedButton.Hide(false);
		
		panel.BringIn();
	}
	public void Collapse() {
		expandedButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		
		expandedButton.Hide(false);
		collapsedButton.Hide(true);
		
		panel.Dismiss();
	}
}
