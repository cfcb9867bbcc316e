// Stand-in for the HSBColor helper script the colour picker uses: a hue, saturation and brightness
// colour (each 0 to 1) with conversion to and from the engine's Color.
using UnityEngine;

public struct HSBColor
{
	public float h;
	public float s;
	public float b;
	public float a;

	public HSBColor(float h, float s, float b, float a)
	{
		this.h = h;
		this.s = s;
		this.b = b;
		this.a = a;
	}

	public static HSBColor FromColor(Color color)
	{
		float max = Mathf.Max(color.r, Mathf.Max(color.g, color.b));
		float min = Mathf.Min(color.r, Mathf.Min(color.g, color.b));
		float chroma = max - min;
		float hue = 0f;
		if (chroma > 0f)
		{
			if (max == color.r) hue = (color.g - color.b) / chroma;
			else if (max == color.g) hue = (color.b - color.r) / chroma + 2f;
			else hue = (color.r - color.g) / chroma + 4f;
			hue /= 6f;
			if (hue < 0f) hue += 1f;
		}
		return new HSBColor(hue, max > 0f ? chroma / max : 0f, max, color.a);
	}

	public Color ToColor()
	{
		float sector = (h % 1f + 1f) % 1f * 6f;
		int i = Mathf.FloorToInt(sector);
		float f = sector - i;
		float p = b * (1f - s);
		float q = b * (1f - s * f);
		float t = b * (1f - s * (1f - f));
		switch (i % 6)
		{
			case 0: return new Color(b, t, p, a);
			case 1: return new Color(q, b, p, a);
			case 2: return new Color(p, b, t, a);
			case 3: return new Color(p, q, b, a);
			case 4: return new Color(t, p, b, a);
			default: return new Color(b, p, q, a);
		}
	}
}
