using UnityEngine;
using System;
using SelraRex;

/// <summary>
/// Builds the scene from a prefab bundle by index: each slot in GameObjects and GenericObjects has
/// a fixed role, so the bundle's order must match these indices.
/// </summary>
public class SonarAmplitudesLoader : DalleliaSceneLoaderInterface {
	public SonarAmplitudesLoader() {
	}

	// Loads prefab bundles into the scene.
	public void LoadFromAssetBundlePrefab(GameObject[] GameObjects, UnityEngine.Object[] GenericObjects) {
		Debug.Log("Loading Scene Sonar Amplitudes Internally");
		// GameObjects needs at least 24 entries (indices 0 to 23) and GenericObjects at least 10
		// (0 to 9). A shorter array throws IndexOutOfRangeException, and an entry of the wrong
		// type makes the casts below throw InvalidCastException.
		SonarAmplitudesScene sonarScene = GameObjects[0].AddComponent<SonarAmplitudesScene>();
		CameraZoomOrtho cameraZoom = GameObjects[14].AddComponent<CameraZoomOrtho>();
		CameraPan cameraPan = GameObjects[15].AddComponent<CameraPan>();
		BlurEffect blureffect = GameObjects[16].AddComponent<BlurEffect>();
		BeatScript bScript2 = GameObjects[17].AddComponent<BeatScript>();
		BeatScript bScript = GameObjects[18].AddComponent<BeatScript>();
		BeatScript bScript_down2 = GameObjects[19].AddComponent<BeatScript>();
		BeatScript bScript_down = GameObjects[20].AddComponent<BeatScript>();
		RotationScript rotEffect2 = GameObjects[21].AddComponent<RotationScript>();
		RotationScript rotEffect = GameObjects[22].AddComponent<RotationScript>();
		RotationScript rotEffect5 = GameObjects[23].AddComponent<RotationScript>();

		// snapshots and snapshot_labels are set as parallel arrays, one texture paired with one
		// label at the same index.
		sonarScene.snapshots = new Texture2D[1];
		sonarScene.snapshots[0] = (Texture2D)GenericObjects[0];
		sonarScene.snapshot_labels = new string[1];
		sonarScene.snapshot_labels[0] = "Shot 1";
		// These lookups only read components already on the bundle objects. If one is missing,
		// GetComponent returns null and that null is stored in the field.
		sonarScene.sceneCamera = GameObjects[1].GetComponent<Camera>();
		sonarScene.isDemoScene = true;
		sonarScene.isBetaScene = false;
		sonarScene.Version = 1.0f;
		sonarScene.sensitivity = 0.5f;
		sonarScene.blur = GameObjects[2].GetComponent<BlurEffect>();
		sonarScene.whispsMaterialRenderer = GameObjects[3].GetComponent<Renderer>();
		sonarScene.backBeatMaterialRenderer = GameObjects[4].GetComponent<Renderer>();
		sonarScene.blurParticleMaterialRenderer = GameObjects[5].GetComponent<Renderer>();
		sonarScene.glowiesParticleAnimator = GameObjects[6].GetComponent<ParticleAnimator>();
		sonarScene.glowiesParticleAnimator2 = GameObjects[7].GetComponent<ParticleAnimator>();
		// The three BeatScripts read here come from indices 8 to 10, not from the four BeatScripts
		// added above on indices 17 to 20.
		sonarScene.frontBeat = GameObjects[8].GetComponent<BeatScript>();
		sonarScene.front2Beat = GameObjects[9].GetComponent<BeatScript>();
		sonarScene.backBeat = GameObjects[10].GetComponent<BeatScript>();
		sonarScene.cameraPan = GameObjects[11].GetComponent<CameraPan>();
		sonarScene.cameraZoom = GameObjects[12].GetComponent<CameraZoomOrtho>();
		// The four role textures come from GenericObjects 1 to 4, in that order.
		sonarScene.RoleActors = new Texture2D[4];
		sonarScene.RoleActors[0] = (Texture2D)GenericObjects[1];
		sonarScene.RoleActors[1] = (Texture2D)GenericObjects[2];
		sonarScene.RoleActors[2] = (Texture2D)GenericObjects[3];
		sonarScene.RoleActors[3] = (Texture2D)GenericObjects[4];

		sonarScene.snapshots = new Texture2D[1];
		sonarScene.snapshots[0] = (Texture2D)GenericObjects[5];
		sonarScene.snapshot_labels = new string[1];
		sonarScene.snapshot_labels[0] = "Shot 1";
		sonarScene.sceneCamera = GameObjects[13].GetComponent<Camera>();
		sonarScene.isDemoScene = true;
		sonarScene.isBetaScene = false;
		sonarScene.Version = 1.0f;
		// The default zoom of 10 lies inside the ZOOM_MIN to ZOOM_MAX range of 4 to 20.
		cameraZoom.defaultZoom = 10.0f;
		cameraZoom.transitionTime = 0.5f;
		cameraZoom.ZOOM_MIN = 4.0f;
		cameraZoom.ZOOM_MAX = 20.0f;
		cameraZoom.cameraZoomSpeed = 0.01f;
		cameraZoom.CAMERA_ROLE = "Camera Pan and Zoom Role";
		// The default position is centred in x and y, inside the pan limits of plus or minus 28 on
		// x and plus or minus 30 on y.
		cameraPan.defaultPos = new Vector3(0.0f, 0.0f, -21.283f);
		cameraPan.transitionTime = 0.5f;
		cameraPan.X_MIN = -28.0f;
		cameraPan.X_MAX = 28.0f;
		cameraPan.Y_MIN = -30.0f;
		cameraPan.Y_MAX = 30.0f;
		cameraPan.cameraMoveSpeed = 0.03f;
		cameraPan.CAMERA_ROLE = "Camera Pan and Zoom Role";
		// Zero iterations and zero spread set the added blur to no strength.
		blureffect.iterations = 0;
		blureffect.blurSpread = 0.0f;
		// The four added BeatScripts split into two with downBeat true (bScript2, bScript) and two
		// with false (bScript_down2, bScript_down). Each side has one for "Rhythm 1 Role" and one
		// for "Rhythm 2 Role", and each takes a flash material from GenericObjects 6 to 9.
		bScript2.downBeat = true;
		bScript2.flashMaterial = (Material)GenericObjects[6];
		bScript2.flashIntensity = 1.0f;
		bScript2.flashRandomColor = true;
		bScript2.flashRandomOffset = false;
		bScript2.flashing = false;
		bScript2.RHYTHM_ROLE = "Rhythm 2 Role";
		bScript.downBeat = true;
		bScript.flashMaterial = (Material)GenericObjects[7];
		bScript.flashIntensity = 0.75f;
		bScript.flashRandomColor = true;
		bScript.flashRandomOffset = true;
		bScript.flashing = false;
		bScript.RHYTHM_ROLE = "Rhythm 1 Role";
		bScript_down2.downBeat = false;
		bScript_down2.flashMaterial = (Material)GenericObjects[8];
		bScript_down2.flashIntensity = 1.0f;
		bScript_down2.flashRandomColor = true;
		bScript_down2.flashRandomOffset = true;
		bScript_down2.flashing = false;
		bScript_down2.RHYTHM_ROLE = "Rhythm 2 Role";
		bScript_down.downBeat = false;
		bScript_down.flashMaterial = (Material)GenericObjects[9];
		bScript_down.flashIntensity = 2.0f;
		bScript_down.flashRandomColor = false;
		bScript_down.flashRandomOffset = true;
		bScript_down.flashing = false;
		bScript_down.RHYTHM_ROLE = "Rhythm 1 Role";
		// All three rotations spin in local space about the y axis only. rotEffect2 turns at +0.5,
		// opposite in direction to rotEffect (-0.2) and rotEffect5 (-2.0).
		rotEffect2.worldSpace = false;
		rotEffect2.angularVel = new Vector3(0.0f, 0.5f, 0.0f);
		rotEffect.worldSpace = false;
		rotEffect.angularVel = new Vector3(0.0f, -0.2f, 0.0f);
		rotEffect5.worldSpace = false;
		rotEffect5.angularVel = new Vector3(0.0f, -2.0f, 0.0f);
	}

}
