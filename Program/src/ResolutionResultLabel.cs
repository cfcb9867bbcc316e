/*
 * Label showing the screen manager's resolution as width x height, e.g. "1920x1080", refreshed on
 * each ResolutionChangedEvent notification.
 */
using UnityEngine;
using SelraRex;

public class ResolutionResultLabel : SpriteText {

	void Start() {
        base.Start();
		// Initialize runs 0.01 seconds later and casts the engine without a null check, so the
		// engine must exist by then.
		Invoke("Initialize",0.01f);
	}
	
	public void Initialize() {
		Engine engine = (Engine)SelraRex.EngineInstance.engine;
		SceneManager sm = (SceneManager)engine.sceneManager;
        sm.registerPersistentNotification("ResolutionChangedEvent",ResolutionChanged);
        this.Text = ""+engine.screenManager.resolution.width+"x"+engine.screenManager.resolution.height;
	}
	
	public void ResolutionChanged(Notification n) {
		ResolutionChangedEvent rce = (ResolutionChangedEvent)n;
        this.Text = ""+rce.resolution.width+"x"+rce.resolution.height;
	}
}
