/*
 * Orbits the camera around target. Input events change two angles and a distance, and LateUpdate
 * each frame sets the rotation from the angles at once while easing the position toward the
 * matching orbit point. Each input that moves the camera also sends the resulting placement to the
 * scene manager as the Camera Position parameter. A change notification for that parameter puts
 * the camera at the saved placement and derives the angles and distance from it. The parameter and
 * its change listener are both created on the first read of positionConfigurationParameters.
 */
using UnityEngine;
using SelraRex;
using System.Collections;

/// <summary>
/// Keeps the camera orbiting a target at a distance. A d-pad turns the orbit and plus/minus moves
/// the camera in and out; the camera eases toward its place on the orbit, and the place is kept in
/// the hidden "Camera Position" parameter.
/// </summary>
public class CameraOrbit : MonoBehaviour {

    /// <summary>
    /// Role name looked up with the role manager in Start; this camera's input handlers are
    /// registered under it.
    /// </summary>
    public string CAMERA_ORBIT_ROLE = "Camera Orbit Role";
    public Transform target;
    public float distance = 10f;

    /// <summary>
    /// Amounts per input step: xSpeed and ySpeed in degrees of turn and height, zSpeed in world
    /// units of distance.
    /// </summary>
    public float xSpeed = 0.45f;
    public float ySpeed = 0.35f;
    public float zSpeed = 0.7f;
    public float damping = 0.03f;

    public float yMinLimit = -15f;
    public float yMaxLimit = 80f;

    /// <summary>
    /// When set, clampDistance.x and .y are the least and greatest distance, applied after each
    /// plus/minus event.
    /// </summary>
    public bool shouldClampDistance;
    public Vector2 clampDistance;
    /// <summary>
    /// Per-axis world bounds applied to the orbit point in OrbitPosition, with the minimum in .x
    /// and the maximum in .y.
    /// </summary>
    public bool shouldClampX;
    public bool shouldClampY;
    public bool shouldClampZ;
    public Vector2 clampX;
    public Vector2 clampY;
    public Vector2 clampZ;

    public bool isKeyboardEnabled;
    public bool shouldFollowTerrain;
    public float terrainHeightOffset;

    protected string CAMERA_POSITION = "Camera Position";

    // Turn around the target's up axis and height above it, in degrees.
    private float x;
    private float y;
    private Vector3 posVel;

    void Start() {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        // eulerAngles.x runs from 0 to 360, so values above 180 are made negative before clamping:
        // 350 becomes -10 and stays, while 200 becomes -160 and clamps to yMinLimit.
        y = Mathf.Clamp(angles.x > 180f ? angles.x - 360f : angles.x, yMinLimit, yMaxLimit);

        EngineInterface engine = EngineInstance.engine;
        if (engine != null)
        {
            InstrumentEventRoleHandler instRole = engine.roleManager.FetchHandler(CAMERA_ORBIT_ROLE);
            instRole.OnContinuous.Add(CameraInstrumentUpdate);
            instRole.OnDisconnect.Add(CameraInstrumentDisconnect);
        }
    }

    protected ArrayList _positionConfigurationParameters;
    public ArrayList positionConfigurationParameters {
        get {
            // Seeded from the camera as it stands; the change listener is registered only here.
            if (_positionConfigurationParameters == null) {
                _positionConfigurationParameters = new ArrayList();
                _cameraPositionConfigurationParameter = new CameraPositionConfigurationParameter(CAMERA_POSITION, transform);
                _positionConfigurationParameters.Add(_cameraPositionConfigurationParameter);

                EngineInstance.engine.sceneManager.registerNotification(
                    "ConfigurationParameterChangedEvent",
                    parameterChangedNotification);
            }
            return _positionConfigurationParameters;
        }
    }

    /// <summary>
    /// Null until positionConfigurationParameters is first read; CameraInstrumentUpdate passes it
    /// to updateConfigurationParameter.
    /// </summary>
    protected CameraPositionConfigurationParameter _cameraPositionConfigurationParameter;

    // A saved position puts the camera back there, and the orbit carries on from it.
    public void parameterChangedNotification(Notification n) {
        // Every notification under this event name is cast to ConfigurationParameterChangeEvent,
        // and the name test skips other parameters.
        ConfigurationParameterChangeEvent cpce = (ConfigurationParameterChangeEvent)n;
        if (cpce.parameter.name.Equals(CAMERA_POSITION) && cpce.parameter.value is PositionRotationAndScale) {
            PositionRotationAndScale placement = (PositionRotationAndScale)cpce.parameter.value;
            transform.position = placement.Position;
            transform.rotation = placement.Rotation;
            // Angles are recovered as the inverse of OrbitPosition, so LateUpdate then holds the
            // camera at this spot: with distance 10 and offset.y 5, y is asin(0.5), which is 30
            // degrees. A zero offset keeps the old angles.
            Vector3 offset = placement.Position - target.position;
            distance = offset.magnitude;
            if (distance > 0f) {
                x = Mathf.Atan2(-offset.x, -offset.z) * Mathf.Rad2Deg;
                y = Mathf.Asin(offset.y / distance) * Mathf.Rad2Deg;
            }
        }
    }

    void CameraInstrumentUpdate(InstrumentEvent e) {
        // Steps are per 1/60 s of real time, whatever the play speed, as with the pan and zoom.
        float step = Time.deltaTime * 60f / Time.timeScale;
        bool moved = false;
        if (e is InstrumentBehaviorDPadEvent) {
            InstrumentBehaviorDPadEvent iee = (InstrumentBehaviorDPadEvent)e;
            // Left wins over Right, and Up over Down, when both are held; only the height is
            // clamped, and x is left unbounded, which Quaternion.Euler accepts.
            if (iee.Left) {
                x -= xSpeed * step;
                moved = true;
            } else if (iee.Right) {
                x += xSpeed * step;
                moved = true;
            }
            if (iee.Up) {
                y = Mathf.Clamp(y + ySpeed * step, yMinLimit, yMaxLimit);
                moved = true;
            } else if (iee.Down) {
                y = Mathf.Clamp(y - ySpeed * step, yMinLimit, yMaxLimit);
                moved = true;
            }
        }
        if (e is InstrumentBehaviorPlusMinusEvent) {
            InstrumentBehaviorPlusMinusEvent iee = (InstrumentBehaviorPlusMinusEvent)e;
            if (iee.Plus) {
                distance -= zSpeed * step;
                moved = true;
            } else if (iee.Minus) {
                distance += zSpeed * step;
                moved = true;
            }
            if (shouldClampDistance) {
                distance = Mathf.Clamp(distance, clampDistance.x, clampDistance.y);
            }
        }

        // Only real movement is published. The placement uses the same Euler order and
        // OrbitPosition as LateUpdate, so the stored position is where the camera is heading.
        if (moved && EngineInstance.engine != null) {
            PositionRotationAndScale placement = new PositionRotationAndScale();
            placement.Rotation = Quaternion.Euler(y, x, 0f);
            placement.Position = OrbitPosition(placement.Rotation);
            placement.Scale = transform.localScale;
            EngineInstance.engine.sceneManager.updateConfigurationParameter(
                _cameraPositionConfigurationParameter, placement);
        }
    }

    public void CameraInstrumentDisconnect(InstrumentEvent e) {
        Debug.Log ("A camera instrument disconnected: " + e.InstrumentRole.Name);
    }

    /// <summary>
    /// rotation times (0, 0, -distance) puts the camera behind the target along its own view
    /// direction, so it faces the target: at x 0, y 0, distance 10 and a target at the origin, the
    /// point is (0, 0, -10). Axis clamps come afterwards and can move it off that sphere.
    /// </summary>
    Vector3 OrbitPosition(Quaternion rotation) {
        Vector3 pos = target.position + rotation * new Vector3(0f, 0f, -distance);
        if (shouldClampX) pos.x = Mathf.Clamp(pos.x, clampX.x, clampX.y);
        if (shouldClampY) pos.y = Mathf.Clamp(pos.y, clampY.x, clampY.y);
        if (shouldClampZ) pos.z = Mathf.Clamp(pos.z, clampZ.x, clampZ.y);
        return pos;
    }

    void LateUpdate() {
        if (!target) {
            return;
        }
        // Rotation is set at once while position eases; posVel carries SmoothDamp's velocity from
        // one frame to the next.
        Quaternion rotation = Quaternion.Euler(y, x, 0f);
        transform.rotation = rotation;
        transform.position = Vector3.SmoothDamp(transform.position, OrbitPosition(rotation), ref posVel, damping);
    }
}
