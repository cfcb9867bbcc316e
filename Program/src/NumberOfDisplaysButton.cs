/*
 * Shows one of three buttons for how many displays the screen manager spans, and cycles that count
 * when the visible button is clicked. Update waits until the engine exists, reads the width once
 * and shows the matching button. Each click then sets the next count on the screen manager, going
 * 1 to 2 to 3 and back to 1, and shows the button for it.
 */
using UnityEngine;

public class NumberOfDisplaysButton : MonoBehaviour {

    public DualButton OneDisplay;
    public DualButton TwoDisplays;
    public DualButton ThreeDisplays;

    protected ScreenManager manager;
    protected int width;
    
    void Start() {
        // All three buttons stay hidden until Update finds the engine.
        OneDisplay.Hide2(true);    
        TwoDisplays.Hide2(true);
        ThreeDisplays.Hide2(true);
    }
	
    void Update() {
        if (manager == null) {
            Engine engine = (Engine)SelraRex.EngineInstance.engine;
            if (engine != null) {
                manager = ((ScreenManager)engine.screenManager);
                width = manager.numberOfScreensWide;
                UpdateButton(width,UIButton.CONTROL_STATE.NORMAL);
            }
        }
    }

    /// <summary>
    /// A width outside 1 to 3 hides all three buttons.
    /// </summary>
    void UpdateButton(int width, UIButton.CONTROL_STATE state) {
        if (width == 1) {
            OneDisplay.Hide2(false);
            OneDisplay.SetControlState(state);
            TwoDisplays.Hide2(true);
            ThreeDisplays.Hide2(true);
        } else if (width == 2) {
            OneDisplay.Hide2(true);
            TwoDisplays.Hide2(false);
            TwoDisplays.SetControlState(state);
            ThreeDisplays.Hide2(true);
        } else if (width == 3) {
            OneDisplay.Hide2(true);
            TwoDisplays.Hide2(true);
            ThreeDisplays.Hide2(false);
            ThreeDisplays.SetControlState(state);
        } else {
            OneDisplay.Hide2(true);
            TwoDisplays.Hide2(true);
            ThreeDisplays.Hide2(true);
        }
    }

    public void OneDisplayClicked() {
        // The clicked button's control state is passed on, so the newly shown button takes the
        // same state.
        manager.SetNumberOfScreensWide(2);
        UpdateButton(2,OneDisplay.controlState);
    }

    public void TwoDisplaysClicked() {
        manager.SetNumberOfScreensWide(3);
        UpdateButton(3,TwoDisplays.controlState);
    }

    public void ThreeDisplaysClicked() {
        manager.SetNumberOfScreensWide(1);
        UpdateButton(1,ThreeDisplays.controlState);
    }
}
