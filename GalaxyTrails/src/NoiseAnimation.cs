using UnityEngine;

/// <summary>
/// Moves trailMover along a path of octave simplex noise over time. Each axis is kept within
/// loBound..hiBound by reflecting the path at the bounds, and the mover eases along it.
/// </summary>
public class NoiseAnimation : MonoBehaviour {

    public enum MovementMode { REFLECTED }

    public float ocataves = 3f;
    public float persistence = 0.6f;
    public float scale = 0.02f;
    public float loBound = -7f;
    public float hiBound = 7f;
    public Transform trailMover;
    public float damping = 0.1f;
    public MovementMode movementMode = MovementMode.REFLECTED;

    private Simplex simplex;
    private Vector3 posVel;

    void Start() {
        simplex = GetComponent<Simplex>();
    }

    // Octaves double in frequency and shrink by persistence; each axis reads its own row of noise.
    float OctaveNoise(float t, float row) {
        float sum = 0f;
        float amplitude = 1f;
        float frequency = 1f;
        for (int i = 0; i < ocataves; i++) {
            sum += amplitude * simplex.Noise(t * frequency, row);
            amplitude *= persistence;
            frequency *= 2f;
        }
        return sum;
    }

    // Folds v back and forth between lo and hi, as a path bouncing off both bounds.
    float Reflect(float v) {
        float span = hiBound - loBound;
        float m = (v - loBound) % (2f * span);
        if (m < 0f) {
            m += 2f * span;
        }
        return loBound + (m <= span ? m : 2f * span - m);
    }

    void Update() {
        if (!trailMover || !simplex) {
            return;
        }
        float t = Time.time * scale;
        float span = hiBound - loBound;
        Vector3 targetPos = new Vector3(
            Reflect(OctaveNoise(t, 0f) * span),
            Reflect(OctaveNoise(t, 17f) * span),
            Reflect(OctaveNoise(t, 31f) * span));
        trailMover.localPosition = Vector3.SmoothDamp(trailMover.localPosition, targetPos, ref posVel, damping);
    }
}
