using UnityEngine;

/// <summary>
/// Two-dimensional simplex noise: smooth values of about -1 to 1 over the plane, the same for the
/// same seed.
/// </summary>
public class Simplex : MonoBehaviour {

    public int seed;

    private int[] perm;

    static readonly float F2 = 0.5f * (Mathf.Sqrt(3f) - 1f);
    static readonly float G2 = (3f - Mathf.Sqrt(3f)) / 6f;
    static readonly int[,] gradients = { {1, 1}, {-1, 1}, {1, -1}, {-1, -1}, {1, 0}, {-1, 0}, {0, 1}, {0, -1} };

    // A shuffled 0..255, doubled so lookups need no wrapping.
    void Shuffle() {
        System.Random random = new System.Random(seed);
        perm = new int[512];
        for (int i = 0; i < 256; i++) {
            perm[i] = i;
        }
        for (int i = 255; i > 0; i--) {
            int j = random.Next(i + 1);
            int swap = perm[i];
            perm[i] = perm[j];
            perm[j] = swap;
        }
        for (int i = 0; i < 256; i++) {
            perm[i + 256] = perm[i];
        }
    }

    float Corner(int gi, float x, float y) {
        float t = 0.5f - x * x - y * y;
        if (t < 0f) {
            return 0f;
        }
        t *= t;
        return t * t * (gradients[gi, 0] * x + gradients[gi, 1] * y);
    }

    public float Noise(float x, float y) {
        if (perm == null) {
            Shuffle();
        }
        // Skew into the grid of triangles, find the cell and which triangle of it holds the point.
        float s = (x + y) * F2;
        int i = Mathf.FloorToInt(x + s);
        int j = Mathf.FloorToInt(y + s);
        float t = (i + j) * G2;
        float x0 = x - (i - t);
        float y0 = y - (j - t);
        int i1 = x0 > y0 ? 1 : 0;
        int j1 = 1 - i1;
        float x1 = x0 - i1 + G2;
        float y1 = y0 - j1 + G2;
        float x2 = x0 - 1f + 2f * G2;
        float y2 = y0 - 1f + 2f * G2;
        int ii = i & 255;
        int jj = j & 255;
        float n = Corner(perm[ii + perm[jj]] % 8, x0, y0)
            + Corner(perm[ii + i1 + perm[jj + j1]] % 8, x1, y1)
            + Corner(perm[ii + 1 + perm[jj + 1]] % 8, x2, y2);
        return 70f * n;
    }
}
