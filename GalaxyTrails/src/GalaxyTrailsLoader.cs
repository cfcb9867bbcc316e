/*
 * Attaches the Galaxy Trails scene's behaviour scripts to objects from an asset bundle prefab and
 * fills in their fields by hand. The caller passes two arrays in a fixed order: scene objects in
 * GameObjects, and textures, shaders and a spawn source in GenericObjects.
 * LoadFromAssetBundlePrefab first adds every component, then sets each one's values and links.
 * Some of those links are looked up with GetComponent on other array entries.
 */
using UnityEngine;

using SelraRex;

#pragma warning disable 0168

/// <summary>
/// Holds no state of its own; all the work happens in LoadFromAssetBundlePrefab.
/// </summary>
public class GalaxyTrailsLoader : DalleliaSceneLoaderInterface
{
	public GalaxyTrailsLoader()
	{
	}

	
	/// <summary>
	/// Depends entirely on array positions: GameObjects needs at least 22 entries and
	/// GenericObjects at least 21, or indexing throws. Each explicit cast such as (Texture2D) or
	/// (Shader) throws InvalidCastException if the entry at that index has another type. A
	/// GetComponent lookup on an object without that component yields null without error.
	/// </summary>
	public void LoadFromAssetBundlePrefab(GameObject[] GameObjects, Object[] GenericObjects)
	{
		Debug.Log ("Loading Scene Galaxy Trails Internally");

		// All components are added before any field is set, so a later GetComponent on the same
		// object can find one added here. Unity runs Awake during AddComponent on an active
		// object, so that code sees default field values.
		GalaxyTrailsScene component0 = GameObjects[0].AddComponent<GalaxyTrailsScene>();
		GameObjectSpawnManager component8 = GameObjects[8].AddComponent<GameObjectSpawnManager>();
		Simplex component9 = GameObjects[9].AddComponent<Simplex>();
		GalaxyTrails component10 = GameObjects[10].AddComponent<GalaxyTrails>();
		ExpressiveParticles component13 = GameObjects[13].AddComponent<ExpressiveParticles>();
		NoiseAnimation component14 = GameObjects[14].AddComponent<NoiseAnimation>();
		GyroPointer component16 = GameObjects[16].AddComponent<GyroPointer>();
		VignettingCS component17 = GameObjects[17].AddComponent<VignettingCS>();
		BloomAndFlaresCS component18 = GameObjects[18].AddComponent<BloomAndFlaresCS>();
		CameraOrbit component19 = GameObjects[19].AddComponent<CameraOrbit>();
		BlurEffect component21 = GameObjects[21].AddComponent<BlurEffect>();

		component0.snapshots = new Texture2D[1];
		component0.snapshots[0] = (Texture2D)GenericObjects[0];
		component0.snapshot_labels = new string[]{"Galaxy"};
		component0.sceneCamera = (Camera)GameObjects[1].GetComponent(typeof(Camera));
		component0.isDemoScene = true;
		component0.isBetaScene = false;
		component0.Version = 1f;
		component0.blur = (BlurEffect)GameObjects[2].GetComponent(typeof(BlurEffect));
		component0.backgroundMaterialRenderer = (Renderer)GameObjects[3].GetComponent(typeof(Renderer));
		component0.trailMaterialRenderer = (TrailRenderer)GameObjects[4].GetComponent(typeof(TrailRenderer));
		component0.orbit = (CameraOrbit)GameObjects[5].GetComponent(typeof(CameraOrbit));
		component0.exprParticles = (ExpressiveParticles)GameObjects[6].GetComponent(typeof(ExpressiveParticles));
		// RoleActors takes seven textures, from GenericObjects indices 1 through 7 in that order.
		component0.RoleActors = new Texture2D[]{(Texture2D)GenericObjects[1], (Texture2D)GenericObjects[2], (Texture2D)GenericObjects[3], (Texture2D)GenericObjects[4], (Texture2D)GenericObjects[5], (Texture2D)GenericObjects[6], (Texture2D)GenericObjects[7]};
		// This block reassigns fields already set above, and the later assignment wins. The
		// snapshot becomes GenericObjects[8] instead of [0], and sceneCamera comes from
		// GameObjects[7] instead of [1].
		component0.snapshots = new Texture2D[1];
		component0.snapshots[0] = (Texture2D)GenericObjects[8];
		component0.snapshot_labels = new string[1];
		component0.snapshot_labels[0] = "Galaxy";
		component0.sceneCamera = (Camera)GameObjects[7].GetComponent(typeof(Camera));
		component0.isDemoScene = true;
		component0.isBetaScene = false;
		component0.Version = 1f;

		// Spawns 65 copies of GenericObjects[9], with bounds spanning -1 to 1 on each axis.
		component8.sourceObject = (GameObject)GenericObjects[9];
		component8.objectCount = 65;
		component8.spawnBoundsMin = new Vector3(-1f, -1f, -1f);
		component8.spawnBoundsMax = new Vector3(1f, 1f, 1f);
		component8.spawnAtSourcePoint = true;
		component8.respawnOnObjectCountChange = false;
		component8.shouldParentToSourceParent = true;

		// The speed fields all start at 2. Size and targetSize start at 0, while newSize equals
		// the initMinSize of 0.5.
		component10.sensitivity = 0.33f;
		component10.initSpeed = 2f;
		component10.speed = 2f;
		component10.targetSpeed = 2f;
		component10.newSpeed = 2f;
		component10.initMinSize = 0.5f;
		component10.initMaxSize = 2f;
		component10.size = 0f;
		component10.targetSize = 0f;
		component10.newSize = 0.5f;
		component10.spread = 50f;
		component10.orbit = (CameraOrbit)GameObjects[11].GetComponent(typeof(CameraOrbit));
		component10.pointer = (GyroPointer)GameObjects[12].GetComponent(typeof(GyroPointer));

		component13.EXPRESSIVE_PARTICLE_ROLE = "Expressive Particles Role";

		component14.ocataves = 3f;
		component14.persistence = 0.6f;
		component14.scale = 0.02f;
		component14.loBound = -7f;
		component14.hiBound = 7f;
		// GetComponent(typeof(Transform)) always finds one here, since every GameObject has a
		// Transform.
		component14.trailMover = (Transform)GameObjects[15].GetComponent(typeof(Transform));
		component14.damping = 0.1f;
		component14.movementMode = NoiseAnimation.MovementMode.REFLECTED;

		component16.moveSpeed = 0.4f;
		component16.damping = 0.1f;
		component16.isDrawnToCenter = true;
		component16.viewCenterOffset = new Vector2(0f, 0f);
		component16.gravityVelocityOffset = new Vector3(0f, 0f, 0f);
		component16.distanceFromCamera = 10f;
		component16.xFlip = 1;
		component16.yFlip = 1;
		// Role strings are plain literals, so they must match exactly wherever roles are compared.
		component16.GYRO_POINTER_ROLE = "Rhythm Role 1";

		component17.vignetteIntensity = 2f;
		component17.chromaticAberrationIntensity = 3f;
		component17.blurVignette = 0.3f;
		// The vignette component takes three shaders from GenericObjects 10 to 12; the bloom
		// component below takes eight more from 13 to 20.
		component17.vignetteShader = (Shader)GenericObjects[10];
		component17.separableBlurShader = (Shader)GenericObjects[11];
		component17.chromAberrationShader = (Shader)GenericObjects[12];

		component18.tweakMode = BloomAndFlaresCS.TweakMode.Advanced;
		component18.bloomThisTag = string.Empty;
		component18.sepBlurSpread = 1.5f;
		component18.useSrcAlphaAsMask = 0.5f;
		component18.bloomIntensity = 0.7000002f;
		component18.bloomThreshhold = 0.250303f;
		component18.bloomBlurIterations = 3;
		component18.lensflares = true;
		component18.hollywoodFlareBlurIterations = 4;
		component18.lensflareMode = BloomAndFlaresCS.LensflareStyle.Combined;
		component18.hollyStretchWidth = 2f;
		component18.lensflareIntensity = 0.5100003f;
		component18.lensflareThreshhold = 0.162121f;
		component18.flareColorA = new Color(0.4f, 0.4f, 0.8f, 0.7490196f);
		component18.flareColorB = new Color(0.4f, 0.8f, 0.8f, 0.75f);
		component18.flareColorC = new Color(0.8f, 0.4f, 0.8f, 0.75f);
		component18.flareColorD = new Color(1f, 0.6509804f, 0.0f, 0.7490196f);
		component18.blurWidth = 1f;
		component18.addAlphaHackShader = (Shader)GenericObjects[13];
		component18.lensFlareShader = (Shader)GenericObjects[14];
		component18.vignetteShader = (Shader)GenericObjects[15];
		component18.separableBlurShader = (Shader)GenericObjects[16];
		component18.addBrightStuffOneOneShader = (Shader)GenericObjects[17];
		component18.hollywoodFlareBlurShader = (Shader)GenericObjects[18];
		component18.hollywoodFlareStretchShader = (Shader)GenericObjects[19];
		component18.brightPassFilterShader = (Shader)GenericObjects[20];

		// Orbits the Transform of GameObjects[20], starting at distance 10, which lies inside the
		// clampDistance range of -2 to 18; keyboard input is off.
		component19.target = (Transform)GameObjects[20].GetComponent(typeof(Transform));
		component19.isKeyboardEnabled = false;
		component19.distance = 10f;
		component19.shouldClampDistance = true;
		component19.clampDistance = new Vector2(-2f, 18f);
		component19.xSpeed = 0.45f;
		component19.ySpeed = 0.35f;
		component19.zSpeed = 0.7f;
		component19.damping = 0.03f;
		// Vertical angle limits run from -15 to 80. Of the three clamp ranges, only clampY is
		// switched on by its flag; the zero ranges for X and Z pair with flags set to false.
		component19.yMinLimit = -15f;
		component19.yMaxLimit = 80f;
		component19.shouldClampX = false;
		component19.shouldClampY = true;
		component19.shouldClampZ = false;
		component19.clampX = new Vector2(0f, 0f);
		component19.clampY = new Vector2(-5f, 40f);
		component19.clampZ = new Vector2(0f, 0f);
		component19.shouldFollowTerrain = false;
		component19.terrainHeightOffset = 0f;
		component19.CAMERA_ORBIT_ROLE = "Camera Orbit Role";

		// Uses two blur iterations with a spread of 0.
		component21.iterations = 2;
		component21.blurSpread = 0f;
	}
}
