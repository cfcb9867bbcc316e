// Stand-in for the engine's standard bloom and lens flares image effect: it keeps the settings a
// scene gives it and passes the camera image through unchanged.
using UnityEngine;

public class BloomAndFlaresCS : PostEffectsBaseCS
{
	public enum TweakMode { Basic, Advanced }
	public enum LensflareStyle { Ghosting, Combined }

	public TweakMode tweakMode;
	public string bloomThisTag;
	public float sepBlurSpread;
	public float useSrcAlphaAsMask;
	public float bloomIntensity;
	public float bloomThreshhold;
	public int bloomBlurIterations;
	public bool lensflares;
	public int hollywoodFlareBlurIterations;
	public LensflareStyle lensflareMode;
	public float hollyStretchWidth;
	public float lensflareIntensity;
	public float lensflareThreshhold;
	public Color flareColorA;
	public Color flareColorB;
	public Color flareColorC;
	public Color flareColorD;
	public float blurWidth;
	public Shader addAlphaHackShader;
	public Shader lensFlareShader;
	public Shader vignetteShader;
	public Shader separableBlurShader;
	public Shader addBrightStuffOneOneShader;
	public Shader hollywoodFlareBlurShader;
	public Shader hollywoodFlareStretchShader;
	public Shader brightPassFilterShader;

	new void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		Graphics.Blit(source, destination);
	}
}
