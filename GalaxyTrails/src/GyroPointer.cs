using UnityEngine;
using SelraRex;

/// <summary>
/// Moves its object across the scene camera's view, distanceFromCamera in front of it, as the
/// remote turns: yaw moves it across and pitch moves it up. It eases toward its place, is drawn
/// back toward the view centre and returns there when the remote leaves.
/// </summary>
public class GyroPointer : MonoBehaviour {

    public string GYRO_POINTER_ROLE = "Gyro Pointer Role";
    public float moveSpeed = 0.4f;
    public float damping = 0.1f;
    public bool isDrawnToCenter = true;
    public Vector2 viewCenterOffset;
    public Vector3 gravityVelocityOffset;
    public float distanceFromCamera = 10f;
    public int xFlip = 1;
    public int yFlip = 1;

    // Place in the view: across, up and forward of the view centre.
    private Vector3 viewOffset;
    private Vector3 posVel;

    void Start() {
        viewOffset = viewCenterOffset;

        EngineInterface engine = EngineInstance.engine;
        if (engine != null)
        {
            InstrumentEventRoleHandler instRole = engine.roleManager.FetchHandler(GYRO_POINTER_ROLE);
            instRole.OnContinuous.Add(PointerInstrumentUpdate);
            instRole.OnDisconnect.Add(PointerInstrumentDisconnect);
        }
    }

    void PointerInstrumentUpdate(InstrumentEvent e) {
        if (e is InstrumentBehaviorGyroEvent) {
            AngularVelocityType av = ((InstrumentBehaviorGyroEvent)e).AngularVelocity;
            float step = moveSpeed * Time.deltaTime * 60f / Time.timeScale;
            viewOffset.x += av.Yaw * xFlip * step;
            viewOffset.y += av.Pitch * yFlip * step;
        }
    }

    void PointerInstrumentDisconnect(InstrumentEvent e) {
        Debug.Log("A pointer instrument disconnected: " + e.InstrumentRole.Name);
        viewOffset = viewCenterOffset;
    }

    void Update() {
        Camera cam = DalleliaCamera.sceneCamera;
        if (!cam) {
            return;
        }
        viewOffset += gravityVelocityOffset * Time.deltaTime;
        if (isDrawnToCenter) {
            viewOffset += ((Vector3)viewCenterOffset - viewOffset) * damping;
        }
        Transform view = cam.transform;
        Vector3 targetPos = view.position + view.forward * distanceFromCamera
            + view.right * viewOffset.x + view.up * viewOffset.y + view.forward * viewOffset.z;
        transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref posVel, damping);
    }
}
