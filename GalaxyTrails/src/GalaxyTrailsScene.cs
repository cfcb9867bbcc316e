/*
 * Defines a visual scene that exposes its settings as configuration parameters, writes changed
 * values back to materials, the global time scale and a blur component, declares the instrument
 * roles that drive it, and fits the camera's field of view to the aspect ratio. The Parameters
 * getter reads live values each time it is called, so the list reflects the current scene state.
 * parameterChanged is the write path that takes one of those parameters back by name and applies
 * it. Camera orbit parameters and two role names come from the orbit and particle components, so
 * those references must be assigned before either getter runs.
 */
using System;
using UnityEngine;
using System.Collections;
using SelraRex;

public class GalaxyTrailsScene : DalleliaScene
{
    protected const string BACKGROUND_COLOR = "Background Color";
    protected const string CAMERA_POSITION = "Camera Position";
    protected const string TRAIL_COLOR = "Trail Color";
    protected const string PLAY_SPEED = "Play Speed";
    /// <summary>
    /// Limits handed to the play-speed slider for Time.timeScale; the minimum is above zero, so the
    /// slowest setting nearly stops motion without reaching a zero time scale.
    /// </summary>
    protected const float TIME_SCALE_MIN = 0.001f;
    protected const float TIME_SCALE_MAX = 5.0f;
    protected const string BLUR_AMOUNT = "Blur Amount";
    /// <summary>
    /// Blur slider range; parameterChanged treats anything at or under float.Epsilon as off and
    /// maps values up to this maximum into four iteration bands.
    /// </summary>
    protected const float BLUR_MIN = 0.0f;
    protected const float BLUR_MAX = 1.1f;

    protected const string TRAIL_COUNT = "Trail Count";
    protected const string TRAIL_SPREAD = "Trail Spread";
    protected const float TRAIL_COUNT_MIN = 1f;
    protected const float TRAIL_COUNT_MAX = 95f;
    protected const float TRAIL_SPREAD_MIN = 0f;
    protected const float TRAIL_SPREAD_MAX = 100f;

    public BlurEffect blur;
    public Renderer backgroundMaterialRenderer;

    public TrailRenderer trailMaterialRenderer;
    public CameraOrbit orbit;
    public ExpressiveParticles exprParticles;
    
    /// <summary>
    /// Icons indexed 0 through 6 by the Roles getter, so the array needs at least seven entries.
    /// </summary>
    public Texture2D[] RoleActors;
    
    public override string Name
    {
        get
        {
            return "Galaxy Trails";
        }
    }

    public override string Description
    {
        get
        {
            return "Abstract trails pulse in a group to the beat while particles float up into the air and a camera orbits around the 3D scene.";
        }
    }

    public override ArrayList Parameters
    {
        get
        {
            // Built fresh on every read from live values, so callers get the current colors, time
            // scale and blur spread rather than fixed defaults.
            ArrayList parameters = new ArrayList();

            ColorConfigurationParameter backgroundColorParam = new ColorConfigurationParameter(BACKGROUND_COLOR, 
                this.backgroundMaterialRenderer.sharedMaterial.GetColor("_Color"));
            backgroundColorParam.description = "The color in the background behind the scene elements.";
            parameters.Add(backgroundColorParam);
            
            backgroundColorParam = new ColorConfigurationParameter(TRAIL_COLOR, this.trailMaterialRenderer.sharedMaterial.GetColor("_TintColor"));
            backgroundColorParam.description = "The color applied to all trails.";
            parameters.Add(backgroundColorParam);

            // Seeded from the global time scale, which parameterChanged also writes, so the slider
            // starts at the current playback speed.
            FloatRangeConfigurationParameter playSpeedParam = new FloatRangeConfigurationParameter(PLAY_SPEED, Time.timeScale);
            playSpeedParam.description = "Playing speed, with 1 being 20%.";
            playSpeedParam.lessText = "Paused";
            playSpeedParam.moreText = "Fast";
            
            playSpeedParam.minimum = TIME_SCALE_MIN;
            playSpeedParam.maximum = TIME_SCALE_MAX;
            parameters.Add(playSpeedParam);
            
            FloatRangeConfigurationParameter blurAmountParam = new FloatRangeConfigurationParameter(BLUR_AMOUNT, this.blur.blurSpread);
            blurAmountParam.description = "The amount the rendered scene image is blurred.";
            blurAmountParam.lessText = "Not blurred";
            blurAmountParam.moreText = "Very blurred";
            
            blurAmountParam.minimum = BLUR_MIN;
            blurAmountParam.maximum = BLUR_MAX;
            parameters.Add(blurAmountParam);

            //Add the parameters used to configure the camera orbit.
            foreach (ConfigurationParameter cParm in orbit.positionConfigurationParameters)
            {
                parameters.Add(cParm);
            }

            return parameters;
        }
    }

    public override void parameterChanged(ConfigurationParameter parameter)
    {
        // Each branch matches by name and checks the boxed value's type with as, so a value of the
        // wrong type is skipped instead of failing on the cast.
        if (parameter.name.Equals(BACKGROUND_COLOR) && parameter.value as Color? != null)
        {
            //Parse background color.
            Color newBackgroundColor = (Color)parameter.value;
            // Setting the color on sharedMaterial changes every renderer that uses this material,
            // not only this one.
            backgroundMaterialRenderer.sharedMaterial.SetColor("_Color", newBackgroundColor);
        }
        
        if (parameter.name.Equals(TRAIL_COLOR) && parameter.value as Color? != null)
        {
            //Parse trail color.
            Color newColor = (Color)parameter.value;
            trailMaterialRenderer.sharedMaterial.SetColor("_TintColor", newColor);
        }
        
        if (parameter.name.Equals(PLAY_SPEED) && parameter.value as float? != null)
        {
            //Parse rendering speed.
            Time.timeScale = (float)parameter.value;
        }
        
        if (parameter.name.Equals(BLUR_AMOUNT) && parameter.value as float? != null)
        {
            //Parse blur amount.
            float newBlurFactor = (float)parameter.value;
            
            // Values at or below float.Epsilon switch blur off and zero its settings, and a value
            // above it re-enables a disabled blur; if blur is already off and the value is zero,
            // nothing changes.
            if (blur.enabled == true && newBlurFactor <= float.Epsilon)
            {
                blur.blurSpread = 0;
                blur.iterations = 0;
                blur.enabled = false;
            }
            else if (blur.enabled == false && newBlurFactor > float.Epsilon)
            {
                blur.enabled = true;
            }

            // Iteration count grows with spread across bands: 0.5 gives 2 iterations, 0.8 gives 3,
            // 1.0 gives 4 and 1.1 gives 5. Zero or negative values match no band and keep the
            // zeroes set above.
            if (newBlurFactor > float.Epsilon && newBlurFactor <= 0.7f)
            {
                blur.blurSpread = newBlurFactor;
                blur.iterations = 2;
            }
            else if (newBlurFactor > 0.7f && newBlurFactor <= 0.95f)
            {
                blur.blurSpread = newBlurFactor;
                blur.iterations = 3;
            }
            else if (newBlurFactor > 0.95f && newBlurFactor <= 1.03f)
            {
                blur.blurSpread = newBlurFactor;
                blur.iterations = 4;
            }
            else if (newBlurFactor > 1.03f)
            {
                blur.blurSpread = newBlurFactor;
                blur.iterations = 5;
            }
        }
    }
    
    public override ArrayList Roles
    {
        get
        {
            // Four roles are built on each read; the orbit and particle role names are taken from
            // those components.
            ArrayList roles = new ArrayList();
            
            InstrumentRoleMeta rhythm1RoleMeta = new InstrumentRoleMeta("Rhythm Role 1");
            // Role 1 pairs actor 6 with the gyro pointer and reuses actor 0 for both drumstick and
            // push buttons.
            rhythm1RoleMeta.AddBehavior(RoleActors[6], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_GYRO_POINTER);
            rhythm1RoleMeta.AddBehavior(RoleActors[0], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DRUMSTICK);
            rhythm1RoleMeta.AddBehavior(RoleActors[0], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_PUSH_BUTTONS);
            roles.Add(rhythm1RoleMeta);
            
            InstrumentRoleMeta rhythm2RoleMeta = new InstrumentRoleMeta("Rhythm Role 2");
            rhythm2RoleMeta.AddBehavior(RoleActors[5], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DRUMSTICK);
            rhythm2RoleMeta.AddBehavior(RoleActors[1], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_PUSH_BUTTONS);
            roles.Add(rhythm2RoleMeta);

            InstrumentRoleMeta orbitRoleMeta = new InstrumentRoleMeta(orbit.CAMERA_ORBIT_ROLE);
            orbitRoleMeta.AddBehavior(RoleActors[2], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DPAD_0);
            orbitRoleMeta.AddBehavior(RoleActors[3], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_PLUS_MINUS);
            roles.Add(orbitRoleMeta);

            InstrumentRoleMeta exprParticleRoleMeta = new InstrumentRoleMeta(exprParticles.EXPRESSIVE_PARTICLE_ROLE);
            exprParticleRoleMeta.AddBehavior(RoleActors[4], InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_DRUMSTICK);
            roles.Add(exprParticleRoleMeta);

            return roles;
        }
    }

    public override void resolutionChanged (ResolutionType screenResolution, ResolutionType resolution, int numberOfScreensWide)
    {
        // The base handler runs first, and only then is the vertical field of view chosen from the
        // camera's aspect.
        base.resolutionChanged (screenResolution, resolution, numberOfScreensWide);

        //Switch camera FOV based on aspect ratio
        if (sceneCamera.aspect > 4.5f)
        {
            // Wider aspects get a narrower vertical field of view: an aspect of 4.0 falls in the
            // second band and gets 43, while 16:9 (about 1.78) falls through to 60.
            sceneCamera.fieldOfView = 33;
        }
        else if (sceneCamera.aspect <= 4.5f && sceneCamera.aspect > 3.6f)
        {
            sceneCamera.fieldOfView = 43;
        }
        else if (sceneCamera.aspect <= 3.6f && sceneCamera.aspect > 2.3f)
        {
            sceneCamera.fieldOfView = 50;
        }
        else
        {
            sceneCamera.fieldOfView = 60;
        }
    }
}
