/*
 * Fills the resolution list from Options at startup and slides into view when ShowSelection is
 * called.
 */
using UnityEngine;

public class ResolutionSelectionPanel : UIBistateInteractivePanel {

    public string[] Options;
    public ResolutionSelectionScrollList list;
	
	void Start () {
        base.Start();
        for (int i=0;i<Options.Length;i++) {
            list.AddResolution(Options[i]);
        }
	}

    public void ShowSelection() {
        BringIn();
    }
	
}
