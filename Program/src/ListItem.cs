/*
 * Routes label text to the IconLabel, which hides its icon for empty text.
 */
using UnityEngine;

public class ListItem : UIListItem {
	public IconLabel iconLabel;

	new public string label {
		set {
			iconLabel.SetLabel(value);
		}
	}
}
