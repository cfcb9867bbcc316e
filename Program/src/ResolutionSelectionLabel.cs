/*
 * Label like ResolutionResultLabel, but it shows screenResolution rather than resolution, both at
 * startup and on each ResolutionChangedEvent.
 */
using UnityEngine;
using SelraRex;

public class ResolutionSelectionLabel : SpriteText {
	
	void Start() {
        base.Start();
		Invoke("Initialize",0.01f);
	}
	
	public void Initialize() {
		Engine engine = (Engine)SelraRex.EngineInstance.engine;
		SceneManager sm = (SceneManager)engine.sceneManager;
        sm.registerPersistentNotification("ResolutionChangedEvent",ResolutionChanged);
        // The text uses the same width x height format that the selection list matches against,
        // e.g. "1280x720".
        this.Text = ""+engine.screenManager.screenResolution.width+"x"+engine.screenManager.screenResolution.height;
	}
	
	public void ResolutionChanged(Notification n) {
		ResolutionChangedEvent rce = (ResolutionChangedEvent)n;
        this.Text = ""+rce.screenResolution.width+"x"+rce.screenResolution.height;
	}
	
}
