/*
 * Eases an orthographic camera's size toward a zoom value held inside ZOOM_MIN..ZOOM_MAX.
 * Plus/minus events from the role named by CAMERA_ROLE change the value and publish it through the
 * scene manager. Configuration-change notifications overwrite it, and LateUpdate smooths
 * orthographicSize toward it. The zoomLevelConfigurationParameter getter must have run before a
 * publish, since it creates the parameter object passed there and registers the notification
 * handler.
 */
using UnityEngine;
using SelraRex;

[RequireComponent(typeof(Camera))]
public class CameraZoomOrtho : MonoBehaviour {

    public string CAMERA_ROLE = "Camera Zoom Ortho Role";
    public float ZOOM_MIN = 1f;
    public float ZOOM_MAX = 20f;
    public float defaultZoom;

    public float transitionTime = 0.2f;

    protected string CAMERA_ZOOM_LEVEL_CONFIGURATION_PARAMETER = "Camera Zoom Level";

    private float zoom;
    private float zoomVel;

    public float cameraZoomSpeed = 0.03f;

	// Use this for initialization
	void Start() {

        zoom = defaultZoom;
        // The starting size is applied at once; only later changes are smoothed.
        camera.orthographicSize = zoom;

        EngineInterface engine = EngineInstance.engine;
        if (engine != null)
        {
            RoleManagerInterface roleManagerInterface = engine.roleManager;
            InstrumentEventRoleHandler instRole = roleManagerInterface.FetchHandler(CAMERA_ROLE);

            instRole.OnContinuous.Add(CameraInstrumentUpdate);
            instRole.OnDisconnect.Add(CameraInstrumentDisconnect);
        }
    }
	
	protected HiddenFloatConfigurationParameter _zoomLevelConfigurationParameter;
    public ConfigurationParameter zoomLevelConfigurationParameter
    {
        get
        {
            if (_zoomLevelConfigurationParameter == null)
            {
                _zoomLevelConfigurationParameter = new HiddenFloatConfigurationParameter(
                    CAMERA_ZOOM_LEVEL_CONFIGURATION_PARAMETER, zoom);
                EngineInstance.engine.sceneManager.registerNotification(
                    "ConfigurationParameterChangedEvent",
                    parameterChangedNotification);
            }
            return _zoomLevelConfigurationParameter;
        }
    }

    public void parameterChangedNotification(Notification n)
    {
        ConfigurationParameterChangeEvent cpce = (ConfigurationParameterChangeEvent)n;
        if (cpce.parameter.name.Equals(CAMERA_ZOOM_LEVEL_CONFIGURATION_PARAMETER))
        {
            // The value must be a boxed float for this cast to succeed; out-of-range values are
            // clamped rather than rejected.
            float z = (float)cpce.parameter.value;
            zoom = z;
            zoom = Mathf.Clamp(zoom, ZOOM_MIN, ZOOM_MAX);
        }
    }

    void CameraInstrumentUpdate(InstrumentEvent e) {
        if (e is InstrumentBehaviorPlusMinusEvent)
        {
            InstrumentBehaviorPlusMinusEvent iee = (InstrumentBehaviorPlusMinusEvent)e;
            if (iee.Plus)
            {
                // Plus shrinks orthographicSize, which shows less of the scene and so zooms in.
                // The step uses the same timeScale-independent factor as the pan script.
                zoom -= cameraZoomSpeed * (Time.deltaTime * 60f / Time.timeScale);
            }
            else if (iee.Minus)
            {
                zoom += cameraZoomSpeed * (Time.deltaTime * 60f / Time.timeScale);
            }
            zoom = Mathf.Clamp(zoom, ZOOM_MIN, ZOOM_MAX);

            if (EngineInstance.engine != null)
            {
                EngineInstance.engine.sceneManager.updateConfigurationParameter(
                    _zoomLevelConfigurationParameter, zoom);
            }

        }
    }
    public void CameraInstrumentDisconnect(InstrumentEvent e) {
		Debug.Log ("A camera instrument disconnected: " + e.InstrumentRole.Name);
    }
    // Update is called once per frame
    void LateUpdate() {
        if (camera.orthographicSize == zoom) {
            return;
        }
        // zoomVel keeps the smoothing velocity between frames.
        float newZoom = Mathf.SmoothDamp(camera.orthographicSize, zoom, ref zoomVel, transitionTime);
        camera.orthographicSize = newZoom;
    }
}
