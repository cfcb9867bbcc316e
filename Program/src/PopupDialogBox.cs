/*
 * Two-button message dialog. Each button is set with a label and a callback, or hidden by passing
 * a null label. A button's click handler calls its stored callback with the dialog itself.
 */
using UnityEngine;
using System;

/// <summary>
/// Very simple dialog box for communicating serious messages to the user.
/// </summary>
public class PopupDialogBox : MonoBehaviour {
	public SpriteText UILabel;
	
	public DualButton UIButtonLeft;
	public DualButton UIButtonRight;
	
	public delegate void PopupDialogBoxDelegate(PopupDialogBox box);

	protected PopupDialogBoxDelegate leftDelegate;
	protected PopupDialogBoxDelegate rightDelegate;
	
	protected void OnEnable() {
	}

	public string message {
		set {
			UILabel.Text = value;
		}
	}
	
	public void setLeftButton(String label, PopupDialogBoxDelegate del) {
		// Only null hides the button and drops its callback; an empty string still shows it.
		if (null == label) {
			UIButtonLeft.Hide2(true);

			leftDelegate = null;
		}
		else {
			// The label is applied before unhiding, so the button appears with its new text.
			UIButtonLeft.Text = label;
			UIButtonLeft.Hide2(false);
	
			leftDelegate = del;
		}
	}
	
	public void setRightButton(String label, PopupDialogBoxDelegate del) {
		if (null == label) {
			UIButtonRight.Hide2(true);

			rightDelegate = null;
		}
		else {
			UIButtonRight.Text = label;
			UIButtonRight.Hide2(false);
	
			rightDelegate = del;
		}
	}
	
	/// <summary>
	/// Calls the callback stored by setLeftButton, passing this dialog to it.
	/// </summary>
	public void onLeft() {
		leftDelegate(this);
	}
	
	/// <summary>
	/// Calls the callback stored by setRightButton, passing this dialog to it.
	/// </summary>
	public void onRight() {
		rightDelegate(this);
	}
}
