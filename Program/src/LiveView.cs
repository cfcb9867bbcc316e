/*
 * Toggles full screen on a double tap: two taps less than 0.2 seconds apart, with no pointer move
 * or drag between them.
 */
using UnityEngine;

public class LiveView : MonoBehaviour
{
	public UIPanel _view;
	public UIButton _button;
	public PackedSprite _backdrop;
	
	protected float lastClick;
	
	protected void Awake() {
		_button.AddInputDelegate(buttonEvent);
	}
	
	public void buttonEvent(ref POINTER_INFO ptr) {
		switch (ptr.evt) {
			case POINTER_INFO.INPUT_EVENT.MOVE:
			case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
			case POINTER_INFO.INPUT_EVENT.DRAG:
				// Zero means no first tap is pending, so the next tap only records its time.
				lastClick = 0;
				
				break;
			
			case POINTER_INFO.INPUT_EVENT.TAP:
				if (lastClick == 0) {
					lastClick = Time.realtimeSinceStartup;
				}
				else {
					float diffClick = Time.realtimeSinceStartup - lastClick;
					if (diffClick < 0.2) {
						ToggleFullScreen();						
					}
					
					// The time is recorded even after a toggle, so a third quick tap toggles
					// again.
					lastClick = Time.realtimeSinceStartup;
				}

				break;
		}
	}
	
	public void ToggleFullScreen() {
		Screen.fullScreen = !Screen.fullScreen;
	}
}
