/*
 * Exposes this scene's adjustable settings and instrument roles to the engine, and applies setting
 * changes to the camera, materials, particle animators, blur effect and BeatScript instances.
 * Parameters builds a new list on every read, taking each default from live scene state, and
 * appends the zoom and pan parameters owned by the camera scripts. parameterChanged matches an
 * incoming parameter by name and value type, copies new colors while keeping each target's
 * existing alpha, and forwards intensities to the beat scripts. Roles describes two rhythm roles
 * and one camera role, with icons taken from RoleActors.
 */
using UnityEngine;
using SelraRex;
using System.Collections;

public class SonarAmplitudesScene : DalleliaScene {

	public float sensitivity = .33f;

	protected const string BACKGROUND_COLOR = "Background Color";
	protected const string WHISPS_COLOR = "Organic Whisps Color";
	
	private float frontBeatIntensity = 1.0f;
	protected const string FRONT_BEAT_INTENSITY = "Front Beat Intensity";
	
	/// <summary>
	/// Set to three quarters of frontBeatIntensity whenever that changes; the starting 1.0 gives
	/// 0.75.
	/// </summary>
	private float front2BeatIntensity = 0.75f; //is set based on frontBeatIntensity
	
	private float backBeatIntensity = 2.0f;
	protected const string BACK_BEAT_INTENSITY = "Back Beat Intensity";
	
	protected const string BACK_BEAT_COLOR = "Back Beat Color";
    protected const string BLUR_PARTICLE_COLOR = "Blurred Particles Color";
    protected const string GLOWIES_COLOR = "Controlled Explosions Color";
    protected const string GLOWIES_COLOR_2 = "Random Explosion Color";

    protected const string BLUR_AMOUNT = "Blur Amount";
    protected const float BLUR_MIN = 0.0f;
    protected const float BLUR_MAX = 1.1f;
    protected const string PLAY_SPEED = "Play Speed";
    protected const float TIME_SCALE_MIN = 0.001f;
    protected const float TIME_SCALE_MAX = 5.0f;

    protected const float FBI_MIN = 0.01f;
    protected const float FBI_MAX = 2.0f;

    protected const float BBI_MIN = 0.01f;
    protected const float BBI_MAX = 2.5f;
	
	public BlurEffect blur;
	public Renderer whispsMaterialRenderer;
	public Renderer backBeatMaterialRenderer;
	public Renderer blurParticleMaterialRenderer;
	public ParticleAnimator glowiesParticleAnimator;
	public ParticleAnimator glowiesParticleAnimator2;
	public BeatScript frontBeat;
	public BeatScript front2Beat;
	public BeatScript backBeat;
	public CameraPan cameraPan;
	public CameraZoomOrtho cameraZoom;
	
	/// <summary>
	/// Roles indexes this from 0 to 3, so it needs at least four textures.
	/// </summary>
	public Texture2D[] RoleActors;
	
	public override string Name { get {
		return "Sonar Amplitudes";
	}}
	 
	public override string Description { get {
		return "Sonar-like sound effects are generated on the 'front' and " +
			"'back' beats in front of a soothing ambient background.";
	}}
	
	/// <summary>
	/// Nothing here is cached, so each read creates new color and range objects; only the camera
	/// parameters are the same objects on every read.
	/// </summary>
	public override ArrayList Parameters { get {
		
		ArrayList list = new ArrayList();
		
		ColorConfigurationParameter bgc = new ColorConfigurationParameter(BACKGROUND_COLOR, sceneCamera.backgroundColor);
		
		bgc.description = "The color behind the ribbons.";
		list.Add(bgc);
		
		// sharedMaterial is the material shared by all renderers that use it, so reading and later
		// writing its _TintColor affects each of them.
		ColorConfigurationParameter whispsc = new ColorConfigurationParameter(WHISPS_COLOR, whispsMaterialRenderer.sharedMaterial.GetColor("_TintColor"));
		whispsc.description = "The color of the bright ribbon.";
		list.Add(whispsc);
	
		FloatRangeConfigurationParameter fbi = new FloatRangeConfigurationParameter(FRONT_BEAT_INTENSITY, frontBeatIntensity);
		fbi.description = "Intensity of the front beat flash.";
		fbi.lessText = "Dim";
		fbi.moreText = "Bright";
		fbi.minimum = FBI_MIN;
		fbi.maximum = FBI_MAX;
		list.Add(fbi);
		
		FloatRangeConfigurationParameter bbi = new FloatRangeConfigurationParameter(BACK_BEAT_INTENSITY, backBeatIntensity);
		bbi.description = "Intensity of the back beat flash.";
		bbi.lessText = "Dim";
		bbi.moreText = "Bright";
		bbi.minimum = BBI_MIN;
		bbi.maximum = BBI_MAX;
		list.Add(bbi);
		
		ColorConfigurationParameter bb = new ColorConfigurationParameter
			(BACK_BEAT_COLOR, backBeatMaterialRenderer.sharedMaterial.GetColor("_TintColor"));
		bb.description = "The color of the back beat flash.";
		list.Add(bb);

        ColorConfigurationParameter bold = new ColorConfigurationParameter
        (BLUR_PARTICLE_COLOR, blurParticleMaterialRenderer.sharedMaterial.GetColor("_TintColor"));
        bold.description = "The color of the small blurred particles that move toward the center of the screen.";
        list.Add(bold);

        // Defaults to the current Time.timeScale, so the slider reflects the speed already set.
        FloatRangeConfigurationParameter fbtts = new FloatRangeConfigurationParameter(PLAY_SPEED, Time.timeScale);
        fbtts.description = "Playing speed, with 1 being 100%.";
        fbtts.lessText = "Paused";
        fbtts.moreText = "Fast";
        fbtts.minimum = TIME_SCALE_MIN;
        fbtts.maximum = TIME_SCALE_MAX;
        list.Add(fbtts);

        FloatRangeConfigurationParameter blf = new FloatRangeConfigurationParameter(BLUR_AMOUNT, blur.blurSpread);
        blf.description = "The amount the rendered scene image is blurred.";
        blf.lessText = "Not blurred";
        blf.moreText = "Very blurred";
        blf.minimum = BLUR_MIN;
        blf.maximum = BLUR_MAX;
        list.Add(blf);

        // The first entry seeds the controlled-explosion color and the third entry seeds the
        // random one, so glowiesParticleAnimator2 needs at least three colors. On change, every
        // entry is recolored.
        ColorConfigurationParameter gcp = new ColorConfigurationParameter(GLOWIES_COLOR, glowiesParticleAnimator.colorAnimation[0]);
        gcp.description = "The color of the small explosions that show on the sides of the screen.";
        list.Add(gcp);

        ColorConfigurationParameter gcp2 = new ColorConfigurationParameter(GLOWIES_COLOR_2, glowiesParticleAnimator2.colorAnimation[2]);
        gcp2.description = "The color of the small explosions that show on the sides of the screen.";
        list.Add(gcp2);

		// Reading these camera properties also creates their parameter objects and registers the
		// cameras' notification handlers, which the cameras need before they can publish
		// instrument moves.
		list.Add(cameraZoom.zoomLevelConfigurationParameter);
		foreach (ConfigurationParameter cp in cameraPan.positionConfigurationParameters) {
			list.Add(cp);
		}
		
		
		return list;
		
	}}
	
	public override void parameterChanged(ConfigurationParameter parameter) {
		if (parameter.name.Equals(BACKGROUND_COLOR) && parameter.value is Color) {
			Color c = (Color) parameter.value;
			// Only RGB comes from the picker; the current alpha is kept, as in the color branches
			// below.
			c.a = sceneCamera.backgroundColor.a;
			sceneCamera.backgroundColor = c;
		}
		if (parameter.name.Equals(WHISPS_COLOR) && parameter.value is Color) {
			Color c = (Color)parameter.value;
			c.a = whispsMaterialRenderer.sharedMaterial.GetColor("_TintColor").a;
			whispsMaterialRenderer.sharedMaterial.SetColor("_TintColor", c);
		}
		if (parameter.name.Equals(FRONT_BEAT_INTENSITY) && parameter.value is float) {
			frontBeatIntensity = (float)parameter.value;
			// Example: a front intensity of 2.0 gives front2 an intensity of 1.5.
			front2BeatIntensity = frontBeatIntensity * 3f/4f;
			frontBeat.flashIntensity = frontBeatIntensity;
			front2Beat.flashIntensity = front2BeatIntensity;
		}
		if (parameter.name.Equals(BACK_BEAT_INTENSITY) && parameter.value is float) {
			backBeatIntensity = (float)parameter.value;
			backBeat.flashIntensity = backBeatIntensity;
		}
		if (parameter.name.Equals(BACK_BEAT_COLOR) && parameter.value is Color) {
			Color c = (Color)parameter.value;
			c.a = backBeatMaterialRenderer.sharedMaterial.GetColor("_TintColor").a;
			backBeatMaterialRenderer.sharedMaterial.SetColor("_TintColor", c);
		}
        if (parameter.name.Equals(BLUR_PARTICLE_COLOR) && parameter.value is Color)
        {
            Color c = (Color)parameter.value;
            c.a = blurParticleMaterialRenderer.sharedMaterial.GetColor("_TintColor").a;
            blurParticleMaterialRenderer.sharedMaterial.SetColor("_TintColor", c);
        }
        if (parameter.name.Equals(GLOWIES_COLOR) && parameter.value is Color)
        {
            Color[] cs = glowiesParticleAnimator.colorAnimation;
            // Each entry takes the new RGB but keeps its own alpha, so any alpha change across the
            // animation is preserved; the edited array is then assigned back.
            for (int i = 0; i < cs.Length; i++)
            {
                Color c = (Color)parameter.value;
                c.a = cs[i].a;
                cs[i] = c;
            }
            glowiesParticleAnimator.colorAnimation = cs;
        }
        if (parameter.name.Equals(GLOWIES_COLOR_2) && parameter.value is Color)
        {
            Color[] cs = glowiesParticleAnimator2.colorAnimation;
            for (int i = 0; i < cs.Length; i++)
            {
                Color c = (Color)parameter.value;
                c.a = cs[i].a;
                cs[i] = c;
            }
            glowiesParticleAnimator2.colorAnimation = cs;
        }
        if (parameter.name.Equals(PLAY_SPEED) && parameter.value is float)
        {
            // This also scales Time.deltaTime for every script. The camera scripts divide it back
            // out, while BeatScript's decay and RotationScript's spin follow it.
            Time.timeScale = (float)parameter.value;
        }
        if (parameter.name.Equals(BLUR_AMOUNT) && parameter.value is float)
        {
            float v = (float)parameter.value;

            // At zero or below, the effect is switched off with spread and iterations zeroed. None
            // of the tiers below match then, so both stay zero.
            if (blur.enabled && v <= float.Epsilon)
            {
                blur.blurSpread = 0;
                blur.iterations = 0;
                blur.enabled = false;
            }
            else if (!blur.enabled && v > float.Epsilon)
            {
                blur.enabled = true;
            }

            // Higher spreads get more blur iterations: for example, 0.5 uses 2, 0.8 uses 3, 1.0
            // uses 4 and 1.1 uses 5.
            if (v > float.Epsilon && v <= 0.7f)
            {
                blur.blurSpread = v;
                blur.iterations = 2;
            }
            else if (v > 0.7f && v <= 0.95f)
            {
                blur.blurSpread = v;
                blur.iterations = 3;
            }
            else if (v > 0.95f && v <= 1.03f)
            {
                blur.blurSpread = v;
                blur.iterations = 4;
            }
            else if (v > 1.03f)
            {
                blur.blurSpread = v;
                blur.iterations = 5;
            }
        }
    }

    public override ArrayList Roles { get {
		ArrayList list = new ArrayList();
				
		// Role names come from the scripts' own fields, the same strings their Start methods pass
		// to FetchHandler. front2Beat's role uses RoleActors[0] and frontBeat's uses
		// RoleActors[1].
		InstrumentRoleMeta a = new InstrumentRoleMeta(front2Beat.RHYTHM_ROLE);
		a.AddBehavior(RoleActors[0], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_PUSH_BUTTONS);
		a.AddBehavior(RoleActors[0], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DRUMSTICK);
		list.Add(a);
		
		InstrumentRoleMeta b = new InstrumentRoleMeta(frontBeat.RHYTHM_ROLE);
		b.AddBehavior(RoleActors[1], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_PUSH_BUTTONS);
		b.AddBehavior(RoleActors[1], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DRUMSTICK);
		list.Add(b);
		
		InstrumentRoleMeta c = new InstrumentRoleMeta(cameraPan.CAMERA_ROLE);
		// The camera role offers both D-pad and plus/minus behaviors, each with its own icon.
		c.AddBehavior(RoleActors[2], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_0);
		c.AddBehavior(RoleActors[3], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_PLUS_MINUS);
		list.Add(c);
		
		return list;
			
	}}
	
	public override void loadShot(Snapshot shot) {
		if (shot.id == "Shot 1") {
		}
	}
}
