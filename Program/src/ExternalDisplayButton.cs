/*
 * Controls a viewer window on a second display. It works only in the macOS editor or player, where
 * DalleliaViewerController is called, and does nothing on other platforms. Each frame Update
 * compares its flag with the viewer's state and shows the matching on or off button. EnableDisplay
 * picks a display from the count the controller reports, opens the window there and logs the
 * outcome. DisableDisplay closes the window if it is open.
 */
using UnityEngine;

public class ExternalDisplayButton : MonoBehaviour {

	
	public UIButton turnOnButton;
	public UIButton turnOffButton;
	
	/// <summary>
	/// Initialized from the viewer state on macOS, where the viewer plugin is; Update flips it
	/// whenever the viewer's state differs, then swaps which button is visible.
	/// </summary>
	public bool isShowing = (Application.platform == RuntimePlatform.OSXEditor ||
		Application.platform == RuntimePlatform.OSXPlayer) && DalleliaViewerController.isShowing();
	
	// Update is called once per frame
	public void Update () {
	
        // Every controller call sits behind this platform check, so on other platforms the flag
        // and the buttons never change.
        if (Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            if (isShowing != DalleliaViewerController.isShowing())
            {
                // Flipping instead of copying works because the states differ inside this branch.
                isShowing = !isShowing;
            
                if (!isShowing)
                {
                    // The button about to be shown takes the other button's control state, so the
                    // visual state carries across the swap.
                    turnOnButton.SetControlState( turnOffButton.controlState);
                    turnOnButton.Hide( false);
                    turnOffButton.Hide( true);
                }
                else
                {
                    turnOffButton.SetControlState(turnOnButton.controlState);
                    turnOnButton.Hide(true);
                    turnOffButton.Hide(false);
                }
            }
        }
	}
	
	void DisableDisplay()
	{
        if (Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // Closes the window only when it is showing and otherwise just logs.
            if (DalleliaViewerController.isShowing() == true)
            {
                Debug.Log("Closing second display.");
                DalleliaViewerController.cleanupWindow();
            }
            else
            {
                Debug.Log("Display already closed.");
            }
        }
		return;
	}
	
	void EnableDisplay()
	{
        if (Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {

            if (DalleliaViewerController.isShowing() == false)
            {

                // displayID stays 0 unless getDisplayInfo succeeds, and a value of 0 means no
                // window is opened.
                uint displayID = 0;
                int width = 0;
                int height = 0;
                int refreshRate = 0;
                int bitDepth = 0;


                // With more than one display, display 2 is queried. With exactly one, display 1 is
                // used, so the window can still open on the only screen.
                if (DalleliaViewerController.getNumberOfDisplays() > 1)
                {
                    if (DalleliaViewerController.getDisplayInfo(2, out displayID, out width,
                        out height, out refreshRate, out bitDepth) == false)
                    {
                        Debug.Log("Second monitor detected.");
                        // A failed lookup sets displayID back to 0 so that no window opens with
                        // whatever the out parameter returned.
                        displayID = 0;
                    }
                }
                else if (DalleliaViewerController.getNumberOfDisplays() == 1)
                {
                    if (DalleliaViewerController.getDisplayInfo(1, out displayID, out width,
                        out height, out refreshRate, out bitDepth) == false)
                    {
                        Debug.Log("Only one monitor detected.");
                        displayID = 0;
                    }
                }
                else
                {
                    Debug.Log("No monitors detected.");
                }

                if (displayID != 0)
                {
                    Debug.Log("Attempting to open second display.");
                    DalleliaViewerController.initializeWindow(displayID);
                    // The state is read again right after initializeWindow to report whether it
                    // opened. Update swaps the buttons when it sees the change.
                    if (DalleliaViewerController.isShowing() == true)
                    {
                        Debug.Log("Display showing!");
                    }
                    else
                    {
                        Debug.Log("Display could not be opened.");
                    }
                }
            }
            else
            {
                Debug.Log("Display already open.");
            }
        }
        return;
    }
}
