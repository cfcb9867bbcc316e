/*
 * Pans the camera in x and y toward a target position kept inside X_MIN..X_MAX and Y_MIN..Y_MAX,
 * leaving z alone. D-pad events from the role named by CAMERA_ROLE move the target and then
 * publish the new coordinates through the scene manager. Configuration-change notifications set
 * the coordinates directly. LateUpdate clamps the target and eases the transform toward it with
 * SmoothDamp. The positionConfigurationParameters getter must run before any D-pad publish,
 * because it creates the parameter objects those updates pass.
 */
using UnityEngine;
using SelraRex;
using System.Collections;

public class CameraPan : MonoBehaviour {


    public string CAMERA_ROLE = "Camera Pan Role";
    public float X_MIN;
    public float X_MAX;
    public float Y_MIN;
    public float Y_MAX;
    
    public Vector3 defaultPos;
	
    public float transitionTime = 0.2f;

    protected string CAMERA_PAN_POSITION_X = "Camera Pan Position X";
    protected string CAMERA_PAN_POSITION_Y = "Camera Pan Position Y";

    private Transform myTransform;
    private Vector3 targetPos;
    private Vector3 posVel;

    public float cameraMoveSpeed = 0.03f;

	// Use this for initialization
	void Start() {

        myTransform = transform;
        targetPos = defaultPos;
        myTransform.position = targetPos;
		
        EngineInterface engine = EngineInstance.engine;
        if (engine != null)
        {
            RoleManagerInterface roleManagerInterface = engine.roleManager;
            InstrumentEventRoleHandler instRole = roleManagerInterface.FetchHandler(CAMERA_ROLE);

            instRole.OnContinuous.Add(CameraInstrumentUpdate);
            instRole.OnDisconnect.Add(CameraInstrumentDisconnect);
        }
    }

	protected ArrayList _positionConfigurationParameters;
	/// <summary>
	/// Built once, on first access: the two hidden parameters start at defaultPos, and the
	/// notification handler is registered only then, so notifications reach this script only after
	/// something reads this property.
	/// </summary>
	public ArrayList positionConfigurationParameters {
		get {
			if (_positionConfigurationParameters == null) {
				_positionConfigurationParameters = new ArrayList();
				
				_cameraPositionXConfigurationParameter = new HiddenFloatConfigurationParameter(CAMERA_PAN_POSITION_X, defaultPos.x);
				_positionConfigurationParameters.Add(_cameraPositionXConfigurationParameter);
				
				_cameraPositionYConfigurationParameter = new HiddenFloatConfigurationParameter(CAMERA_PAN_POSITION_Y, defaultPos.y);
				_positionConfigurationParameters.Add(_cameraPositionYConfigurationParameter);
			
				EngineInstance.engine.sceneManager.registerNotification(
		            "ConfigurationParameterChangedEvent", 
		            parameterChangedNotification);
			}
			return _positionConfigurationParameters;
		}
	}
	
	protected HiddenFloatConfigurationParameter _cameraPositionXConfigurationParameter;
	protected HiddenFloatConfigurationParameter _cameraPositionYConfigurationParameter;
	
	/// <summary>
	/// Every notification received is cast to ConfigurationParameterChangeEvent. Only the two pan
	/// names are acted on, and their value must be a boxed float for the unboxing casts to succeed.
	/// </summary>
	public void parameterChangedNotification(Notification n) {
		ConfigurationParameterChangeEvent cpce = (ConfigurationParameterChangeEvent)n;
		if (cpce.parameter.name.Equals(CAMERA_PAN_POSITION_X)) {
			targetPos.x = (float)cpce.parameter.value;
		} else if (cpce.parameter.name.Equals(CAMERA_PAN_POSITION_Y)) {
			targetPos.y = (float)cpce.parameter.value;
		}
	}
	
    void CameraInstrumentUpdate(InstrumentEvent e) {
        if (e is InstrumentBehaviorDPadEvent) {
            InstrumentBehaviorDPadEvent iee = (InstrumentBehaviorDPadEvent)e;
  
            bool changedX = false;
            bool changedY = false;
            // Left wins over Right when both are held, and Up wins over Down below.
            if (iee.Left) {
                // Time.deltaTime already includes timeScale, so dividing by it keeps pan speed
                // independent of play speed. At 60 fps the factor is 1 for any timeScale: with
                // timeScale 0.5, (1/120)*60/0.5 = 1, so the target moves cameraMoveSpeed per
                // event.
                targetPos.x -= cameraMoveSpeed * (Time.deltaTime * 60f / Time.timeScale);
                targetPos.x = Mathf.Clamp(targetPos.x, X_MIN, X_MAX);
                changedX = true;
            } else if (iee.Right) {
                targetPos.x += cameraMoveSpeed * (Time.deltaTime * 60f / Time.timeScale);
                targetPos.x = Mathf.Clamp(targetPos.x, X_MIN, X_MAX);
                changedX = true;
            }

            if (iee.Up) {
                targetPos.y += cameraMoveSpeed * (Time.deltaTime * 60f / Time.timeScale);
                targetPos.y = Mathf.Clamp(targetPos.y, Y_MIN, Y_MAX);
                changedY = true;
            } 
			else if (iee.Down) {
                targetPos.y -= cameraMoveSpeed * (Time.deltaTime * 60f / Time.timeScale);
                targetPos.y = Mathf.Clamp(targetPos.y, Y_MIN, Y_MAX);
                changedY = true;
            }
            
            if (EngineInstance.engine != null) {
				if (changedX) {
                    EngineInstance.engine.sceneManager.updateConfigurationParameter(
                        _cameraPositionXConfigurationParameter, targetPos.x);
				}
				if (changedY) {
                    EngineInstance.engine.sceneManager.updateConfigurationParameter(
                        _cameraPositionYConfigurationParameter, targetPos.y);
				}
			}

        }
    }
    public void CameraInstrumentDisconnect(InstrumentEvent e) {
		Debug.Log ("A camera instrument disconnected: " + e.InstrumentRole.Name);
    }
    // Update is called once per frame
    void LateUpdate() {
        // Clamped again here because values arriving through notifications are not range-checked.
        targetPos.x = Mathf.Clamp(targetPos.x, X_MIN, X_MAX);
        targetPos.y = Mathf.Clamp(targetPos.y, Y_MIN, Y_MAX);
        // Copying the current z makes SmoothDamp move only x and y.
        targetPos.z = myTransform.position.z;

        if (myTransform.position == targetPos) {
            return;
        }
        // posVel carries the smoothing velocity between frames, so the camera settles in roughly
        // transitionTime seconds.
        Vector3 newPos = Vector3.SmoothDamp(myTransform.position, targetPos, ref posVel, transitionTime);
        myTransform.position = newPos;
    }
}
