/*
 * Builds and keeps the on-screen list of a scene's configuration parameters, and keeps their
 * values in step with the overrides saved in the library. Update polls each frame until the engine
 * instance exists. It then registers persistent notification handlers with the scene manager and
 * caches the library. A scene-changed notification records the current scene. A parameter-list
 * notification rebuilds the GUI rows, one prefab per parameter kind, or files the parameter in a
 * hidden list. Change notifications write the serialized value to the library under the current
 * scene's name. These handlers depend on _currentScene, which scene unloading clears along with
 * both lists.
 */
using UnityEngine;
using SelraRex;

public class ConfigurationArea : MonoBehaviour {
	public GameObject floatRangePrefab;
	public GameObject angleRangePrefab;
	public GameObject colorPrefab;
	public GameObject boolPrefab;
	public GameObject[] enumPrefabs;
	public GameObject stringPrefab;
	public UIScrollList parameterList;
	
	protected Engine engine;
	protected SceneManager manager;
	protected Library library;
	
	/// <summary>
	/// Set by SceneChanged and cleared by SceneUnloading; its Name keys every library read and
	/// write in this class.
	/// </summary>
	private SceneInterface _currentScene;

	/// <summary>
	/// Parameters that get no GUI row; their values are changed here directly and announced through
	/// PushChangedHiddenParameter.
	/// </summary>
	protected System.Collections.Generic.List<ConfigurationParameter> hiddenParameterList = 
	new System.Collections.Generic.List<ConfigurationParameter>();
	
	protected void Start() {
		engine = null;
		library = null;
	}
	
	protected void Update() {	
		// The engine may not exist in the first frames, so this retries each frame. Once engine is
		// non-null the registration block never runs again.
		if (null == engine) {
			engine = (Engine)EngineInstance.engine;
			if (null == engine) {
				return;
			}
			
			manager = (SceneManager)engine.sceneManager;
			manager.registerPersistentNotification("SceneChangedEvent",new NotificationHandlerDelegate(SceneChanged));
			manager.registerPersistentNotification("ParameterListUpdatedEvent",new NotificationHandlerDelegate(ParametersUpdated));
			manager.registerPersistentNotification("SceneUnloadingEvent",new NotificationHandlerDelegate(SceneUnloading));
			manager.registerPersistentNotification("ConfigurationParameterChangedEvent", 
				new NotificationHandlerDelegate(ParameterUpdated));
			manager.registerPersistentNotification("ConfigurationParameterUpdatedEvent", 
				new NotificationHandlerDelegate(ParameterUpdatedViaScene));
				
			library = engine.library;
		}
	}
	
	public void SceneUnloading(Notification n) {
		if (null != parameterList) {
			while (parameterList.Count > 0) {
				parameterList.RemoveItem(0,true);
			}
		}

		hiddenParameterList.Clear();

		_currentScene = null;
	}
	
	public void SceneChanged(Notification n) {
		SceneChangedEvent o = (SceneChangedEvent)n;
		_currentScene = o.scene;
	}
	
	public void ParameterUpdated(Notification n) {
		// This updates w/the library.
		ConfigurationParameterChangeEvent o = (ConfigurationParameterChangeEvent)n;
		ConfigurationParameter p = o.parameter;
		// Stores the serialized form under the current scene name and the parameter name, so
		// ParametersUpdated can restore it the next time the list is built.
		library.SetConfigurationParameter(_currentScene.Name, p.name, p.serialized);
	}

	/// <summary>
	/// Fires a ConfigurationParameterChangedEvent, which ParameterUpdated receives and writes to
	/// the library.
	/// </summary>
	public void PushChangedHiddenParameter(ConfigurationParameter parameter) {
		manager.fireNotification("ConfigurationParameterChangedEvent", 
			new ConfigurationParameterChangeEvent(parameter));
	}
	
	public void ParameterUpdatedViaScene(Notification n) {
		// This updates w/the scene.
		ConfigurationParameterUpdateEvent o = (ConfigurationParameterUpdateEvent)n;

		// Visible rows are searched first; the first row whose isParameter matches takes the new
		// value, and the search stops there.
		for (int i=0;i<parameterList.Count;++i) {
			ConfigurationParameterGUI v = (ConfigurationParameterGUI)parameterList.GetItem(i);
			if (v.isParameter(o.parameter)) {
				v.SetValue(o.value);

				// update library.
				library.SetConfigurationParameter(_currentScene.Name,o.parameter.name,o.parameter.serialized);
				return;
			}
		}

		foreach (ConfigurationParameter p in hiddenParameterList) {
			// Hidden parameters are matched by reference, not by name.
			if (p == o.parameter) {
				p.value = o.value;
				library.SetConfigurationParameter(_currentScene.Name,o.parameter.name,o.parameter.serialized);
				return;
			}
		}

		Debug.LogWarning("Parameter Updated via scene but not found '" + o.parameter + "'");
	}

	public void ParametersUpdated(Notification n) {
		ConfigurationParameterListEvent o = (ConfigurationParameterListEvent)n;
		
		// next, clear all data
		while (parameterList.Count > 0) {
			parameterList.RemoveItem(0,true);
		}
		
		hiddenParameterList.Clear();
		
		// Loop through the list of parameters and create buttons and stuff.
		foreach (ConfigurationParameter p in o.parameters) {
			bool defaultAvailable = false;

			// This handles overrides saved in the library.
			string serialized = library.GetConfigurationParameter(_currentScene.Name,p.name);
			if (null != serialized) {
				p.serialized = serialized;

				defaultAvailable = true;
			}

			// Handle hidden vars.
			if (p is HiddenFloatConfigurationParameter || 
				p is HiddenIntegerConfigurationParameter ||
				p is HiddenStringConfigurationParameter) {
					hiddenParameterList.Add(p);

					if (false != defaultAvailable) {
						PushChangedHiddenParameter(p);
					}
			}
			else if (p is FloatRangeConfigurationParameter) {
				FloatRangeGUI v = (FloatRangeGUI)parameterList.CreateItem(floatRangePrefab,"");
				v.parameter = (FloatRangeConfigurationParameter)p;
				v.manager = manager;
				v.library = library;
				v.scroller = parameterList;

				if (false != defaultAvailable) {
					v.PushChangedParameter();
				}
			}
			else if (p is AngleConfigurationParameter) {
				// Angles reuse the float range GUI through a new range parameter with the angle's
				// name and value, fixed to 0..360; the row is given this new object, not p.
				FloatRangeConfigurationParameter angleParameter = new FloatRangeConfigurationParameter(p.name,p.value);
				angleParameter.minimum = 0.0f;
				angleParameter.maximum = 360.0f;
				
				FloatRangeGUI v = (FloatRangeGUI)parameterList.CreateItem(floatRangePrefab,"");
				v.parameter = angleParameter;
				v.manager = manager;
				v.library = library;
				v.scroller = parameterList;

				if (false != defaultAvailable) {
					v.PushChangedParameter();
				}
			}
			else if (p is ColorConfigurationParameter) {
				ColorPickerGUI v = (ColorPickerGUI)parameterList.CreateItem(colorPrefab,"");
				v.parameter = (ColorConfigurationParameter)p;
				v.manager = manager;
				v.library = library;
				v.scroller = parameterList;

				if (false != defaultAvailable) {
					v.PushChangedParameter();
				}
			}
			else if (p is BoolConfigurationParameter) {
				BoolGUIComponent v = 
					(BoolGUIComponent)parameterList.CreateItem(boolPrefab,"");
				v.parameter = (BoolConfigurationParameter)p;
				v.manager = manager;
				v.library = library;
				
				if (false != defaultAvailable) {
					v.PushChangedParameter();
				}
			}
			else if (p is EnumConfigurationParameter) {
				EnumConfigurationParameter eParam = (EnumConfigurationParameter)p;

				// At most we only need eParam.choices number of buttons.
				GameObject bestPrefab = null;

				// Prefer the smallest one big enough for your needs...
				for (int c=eParam.choices.Count;c<enumPrefabs.Length;++c) {
					if (null != enumPrefabs[c]) {
						bestPrefab = enumPrefabs[c];
						break;
					}
				}

				// Prefer the biggest next...
				if (null == bestPrefab) {
					// If no slot at or above the choice count is filled, search downward from
					// min(count, length)-1. Example: 3 choices, 3 slots, only index 1 filled: c
					// starts at 2 and picks 1. The loop stops before index 0.
					for (int c=Mathf.Min(eParam.choices.Count,enumPrefabs.Length)-1;c>0;--c) {
						if (null != enumPrefabs[c]) {
							bestPrefab = enumPrefabs[c];
							break;
						}
					}
				}

				// If you have no prefabs (disaster) skip the parameter.
				if (null != bestPrefab) {
					EnumGUIComponent v = (EnumGUIComponent)parameterList.CreateItem(bestPrefab,"");
					v.parameter = eParam;
					v.manager = manager;
					v.library = library;

					if (false != defaultAvailable) {
						v.PushChangedParameter();
					}
				}
			}
			else if (p is StringConfigurationParameter) {
				StringGUI v = 
					(StringGUI)parameterList.CreateItem(stringPrefab,"");
				v.parameter = (StringConfigurationParameter)p;
				v.manager = manager;
				v.library = library;
				v.scroller = parameterList;

				if (false != defaultAvailable) {
					v.PushChangedParameter();
				}
			}
			else {
				// Hide everything else.
				hiddenParameterList.Add(p);

				if (false != defaultAvailable) {
					PushChangedHiddenParameter(p);
				}
			}
		}
	}
	
	/// <summary>
	/// Each row restores its own default through ResetToDefault.
	/// </summary>
	protected void ResetParametersForList(UIScrollList list) {
		for (int i=0;i<list.Count;++i) {
			ConfigurationParameterGUI v = 
			(ConfigurationParameterGUI)list.GetItem(i);
			v.ResetToDefault();
		}
	}
	
	/// <summary>
	/// Hidden parameters have no row, so each one is reset here and announced, and ParameterUpdated
	/// then stores it in the library.
	/// </summary>
	public void ResetParameters() {
		ResetParametersForList(parameterList);

		foreach (ConfigurationParameter p in hiddenParameterList) {
			p.value = p.defaultValue;

			PushChangedHiddenParameter(p);
		}
	}
}
