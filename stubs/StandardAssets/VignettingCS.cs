// Stand-in for the engine's standard vignetting and chromatic aberration image effect: it keeps the
// settings a scene gives it and passes the camera image through unchanged.
using UnityEngine;

public class VignettingCS : PostEffectsBaseCS
{
	public float vignetteIntensity;
	public float chromaticAberrationIntensity;
	public float blurVignette;
	public Shader vignetteShader;
	public Shader separableBlurShader;
	public Shader chromAberrationShader;

	new void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		Graphics.Blit(source, destination);
	}
}
