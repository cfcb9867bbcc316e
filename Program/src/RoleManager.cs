/*
 * Assigns roles, event handlers and Wii remotes to a fixed array of InstrumentRole lists. Once the
 * engine exists, it subscribes to scene-unload and role-list notifications. A role list fills the
 * lists in order and gives each one the handler stored for that role's name. A scene unload clears
 * the roles and the stored handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SelraRex;

public class RoleManager : MonoBehaviour, RoleManagerInterface {
	
	protected Engine engine;
	protected SceneManager sceneManager;
    public InstrumentRole[] roleGUIs;

    /// <summary>
    /// One handler per role name, created on first request and reused until a scene unloads.
    /// </summary>
    protected Dictionary<string,InstrumentEventRoleHandlerImplementation> _handlers = new Dictionary<string,InstrumentEventRoleHandlerImplementation>();
	
	void Start() {
        engine = null;
	}
	
	void Update() { // needed until all of the game objects of the engine get created
		// Runs each frame until the engine exists, then registers both notifications once.
		if (engine == null) {
			engine = (Engine)EngineInstance.engine;
			if (engine == null) {
				return;
			}
			sceneManager = (SceneManager)engine.sceneManager;
            sceneManager.registerPersistentNotification("SceneUnloadingEvent",SceneUnloading);
            sceneManager.registerPersistentNotification("RoleListUpdatedEvent",RoleListUpdated);
		}
	}

    public void SceneUnloading(Notification n) {
        foreach(InstrumentRole roleGUI in roleGUIs) {
            // clear handlers
            _handlers.Clear();
            roleGUI.role = null;
        }
    }

    public void RoleListUpdated(Notification n) {
        RoleListEvent re = (RoleListEvent)n;
        ArrayList roles = re.Roles;

        for (int i=0;i<roles.Count;i++) {
            InstrumentRoleMeta meta = (InstrumentRoleMeta)roles[i];
            // Roles past the number of lists are ignored; for example, five roles with four lists
            // leave the fifth unassigned.
            if (i < roleGUIs.Length) {
                InstrumentRole roleGUI = roleGUIs[i];
                roleGUI.role = meta;
                // The handler setter runs after the role setter and replaces the handler the new
                // behaviors were given.
                roleGUI.handler = FetchHandlerImplementation(meta.Name);
            }
        }
    }
	
	// RoleManagerInterface methods
	public void AddWiiRemote(WiiRemote remote) {
        foreach(InstrumentRole roleGUI in roleGUIs) {
            // A remote goes to the first list without one, in array order.
            if (roleGUI.remote == null) {
                roleGUI.remote = remote;
                return;
            }
        }
        Debug.Log("Not enough slots for as many Wii Remotes as are connected!");
	}

    public InstrumentEventRoleHandler FetchHandler(string role_id) {
        return FetchHandlerImplementation(role_id);
    }

    public InstrumentEventRoleHandlerImplementation FetchHandlerImplementation(string role_id) {
        if (!_handlers.ContainsKey(role_id)) {
            _handlers.Add(role_id,new InstrumentEventRoleHandlerImplementation());
        }
        return _handlers[role_id];
    }
}
