/*
 * Sets the text label. A null or empty label hides the icon, and the icon is shown again once
 * non-empty text arrives.
 */
using UnityEngine;

public class IconLabel : MonoBehaviour {
	public SpriteText spriteText;
	public PackedSprite spriteIcon;
	
	public void SetLabel(string label) {
		if (null == label || label == string.Empty) {
			spriteText.Text = string.Empty;
			
			if (null != spriteIcon) {
				spriteIcon.Hide(true);
			}
		}
		else {
			spriteText.Text = label;
			
			if (null != spriteIcon && spriteIcon.IsHidden()) {
				spriteIcon.Hide(false);
			}
		}
	}
}
