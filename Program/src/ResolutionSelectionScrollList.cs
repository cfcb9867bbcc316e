/*
 * Scroll list of resolution options that keeps its selection matched to the screen manager's
 * screenResolution. Items are added by text, and each is wired so that a value change applies the
 * selected item's resolution to the screen manager. ResolutionChangedEvent notifications move the
 * selection back to the item whose label matches.
 */
using UnityEngine;
using SelraRex;

public class ResolutionSelectionScrollList : UIScrollList {

    /// <summary>
    /// Items beyond nine are ignored, and the ninth item always uses prefabLast.
    /// </summary>
    protected const int MAXIMUM_NUMBER_OF_ITEMS = 9;
    public GameObject prefabEven;
    public GameObject prefabOdd;
    public GameObject prefabLast;

    protected int numberOfItems;

    protected ScreenManager screenManager;

	void Start () {
        base.Start();
        Invoke("Initialize",0.01f);
	}

    protected void Initialize() {
        EngineInterface engine = EngineInstance.engine;
        
		SceneManager sm = (SceneManager)engine.sceneManager;
        sm.registerPersistentNotification("ResolutionChangedEvent",ResolutionChanged);
        SetResolutionSelection(engine.screenManager.screenResolution);
    }	
	
	public void ResolutionChanged(Notification n) {
		ResolutionChangedEvent rce = (ResolutionChangedEvent)n;
        SetResolutionSelection(rce.screenResolution);
	}
	
	protected void SetResolutionSelection(ResolutionType resolution) {
        string value = ""+resolution.width+"x"+resolution.height;
		foreach (IUIListObject item in items) {
			ResolutionSelectionOptionItem roItem = (ResolutionSelectionOptionItem)item;
			// Matching is by exact label text, e.g. "1920x1080"; if no item matches, the selection
			// is cleared.
			if (roItem.Label.Text == value) {
				if (SelectedItem != roItem)
					SelectedItem = roItem;
				return;
			}
		}
		SelectedItem = null;
	}

    public void AddResolution(string resolution) {
        if (numberOfItems < MAXIMUM_NUMBER_OF_ITEMS) {
            numberOfItems++;
            GameObject prefab = null;
            // The prefab is chosen by position: 1 odd, 2 even, 3 odd and so on up to 8 even, then
            // 9 last. The count rises even when the chosen prefab is null, which leaves that slot
            // without an item.
            if (numberOfItems == MAXIMUM_NUMBER_OF_ITEMS) {
                prefab = prefabLast;
            } else if (numberOfItems%2 == 0) {
                prefab = prefabEven;
            } else {
                prefab = prefabOdd;
            }
            if (prefab != null) {
                ResolutionSelectionOptionItem item = (ResolutionSelectionOptionItem)CreateItem(prefab);
                item.SetResolutionString(resolution);
                item.SetValueChangedDelegate(ResolutionChanged);
            }
        }
    }

    public void ResolutionChanged(IUIObject obj) {
        // The currently selected item is used, not the object passed in.
        ResolutionSelectionOptionItem roItem = (ResolutionSelectionOptionItem)SelectedItem;
        SetResolution(roItem); 
    }

    public void SetResolution(ResolutionSelectionOptionItem item) {
        // The screen manager is looked up on first use and then cached.
        if (screenManager == null) {
            Engine engine = (Engine)EngineInstance.engine;
            screenManager = (ScreenManager)engine.screenManager;
        }
        if (screenManager != null) {
            screenManager.SetScreenResolution(item.resolution);
        }
    }
}
