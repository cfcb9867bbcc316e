/*
 * Timeline of snapshot thumbnails for the current scene. It waits in Update for the engine, then
 * registers for scene-change, shot-list and scene-unloading notifications. A shot list rebuilds
 * every tile, each unselected. Tapping a tile calls SelectedShotChanged, which selects only that
 * tile and has the scene manager load its snapshot. Unloading clears the tiles and label and fades
 * the screen manager out.
 */
using UnityEngine;
using System.Collections;
using SelraRex;

public class SceneTimeline : UIScrollList {
	public IconLabel label;
	public GameObject tile;
	
	protected Engine engine;
	protected SceneManager sceneManager;
	
	protected new void Start() {
		engine = null;
		
		base.Start();
		// The label stays empty until a scene-changed notification supplies the name.
		label.SetLabel(string.Empty);
	}
	
	protected void Update() {
		if (null == engine) {
			engine = (Engine)EngineInstance.engine;
			if (null == engine) {
				return;
			}
			
			sceneManager = (SceneManager)engine.sceneManager;
			
			sceneManager.registerPersistentNotification("SceneChangedEvent",new NotificationHandlerDelegate(SceneChanged));
			sceneManager.registerPersistentNotification("ShotListUpdatedEvent",new NotificationHandlerDelegate(SnapshotsUpdated));
			sceneManager.registerPersistentNotification("SceneUnloadingEvent",new NotificationHandlerDelegate(SceneUnloading));
		}
	}
	
	public void SceneChanged(Notification n) {
		SceneChangedEvent o = (SceneChangedEvent)n;
		SceneInterface s = o.scene;
		label.SetLabel(s.Name);
	}
	
	public void SceneUnloading(Notification n) {
		// Removing index 0 until Count reaches zero empties the list as the remaining items shift
		// down.
		while (Count > 0) {
			RemoveItem(0,true);
		}

		label.SetLabel(string.Empty);

		// Hide the thumbs.
		ScreenManager sm = (ScreenManager)engine.screenManager;
		sm.FadeOut();
	}
	
	public void SnapshotsUpdated(Notification n) {
		ShotListEvent o = (ShotListEvent)n;
		System.Collections.ArrayList shots = o.Snapshots;
		
		while (Count > 0) {
			RemoveItem(0,true);
		}
		
		foreach (Snapshot s in shots) {
			FrameTile v = (FrameTile)CreateItem(tile);
			v.Data = s;
			v.timeline = this;
			v.SetShot(s);
			// Each rebuilt tile starts unselected; none is selected until one is tapped.
			v.shotSelected = false;
			Vector3 pos = v.transform.localPosition;
			// Only the local x is reset to 0 after CreateItem places the tile; y and z are kept.
			pos.x = 0;
			v.transform.localPosition = pos;
		}
	}

	public void SelectedShotChanged(FrameTile selectedTile) {
		for (int i=0;i<Count;++i) {
			FrameTile tile = (FrameTile)GetItem(i);
			// Compared by reference, so exactly the tapped tile ends up selected.
			if (tile == selectedTile) {
				tile.shotSelected = true;
			}
			else {
				tile.shotSelected = false;
			}
		}

		// The tile's Data holds the Snapshot assigned in SnapshotsUpdated.
		sceneManager.LoadSnapshot((Snapshot)selectedTile.Data);
	}

}
