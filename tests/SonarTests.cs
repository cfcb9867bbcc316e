/*
 * Loads the sample scene bundle into the running program and checks how the scene connects to it:
 * loading and registering, parameter controls and saved values, the reset button, blur bands,
 * shots, remote roles, the frame-sharing output and unloading. Most tests load a fresh copy
 * through Bundles.Load and reach the scene's own components by name and field. Values saved to the
 * library under the scene's name carry over between loads, so tests that change them set them
 * back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SelraRex;
using UnityEngine;
using Xunit;

public class SonarTests
{
	const string Scene = "Sonar Amplitudes";

	/// <summary>
	/// Reads the plugin's published-frame count, so a test can see frames being sent out.
	/// </summary>
	[DllImport("SyphonUnityPlugin")]
	static extern int syphonServerPublishedFrames();

	static Engine Engine { get { return App.Engine; } }
	static ScreenManager Screens { get { return (ScreenManager)Engine.screenManager; } }
	static SceneManager Scenes { get { return (SceneManager)Engine.sceneManager; } }
	static UIScrollList Controls { get { return App.Find<ConfigurationArea>().parameterList; } }
	/// <summary>
	/// The configuration area's button that calls ResetParameters.
	/// </summary>
	static UIButton ResetButton
	{
		get { return App.All<UIButton>(App.Find<ConfigurationArea>().transform).First(b => b.methodToInvoke == "ResetParameters"); }
	}

	/// <summary>
	/// The scene's assembly is loaded from bytes, so it has an empty Location. Once loaded, the
	/// scene becomes the active scene and names the timeline. Its camera becomes the current camera
	/// and renders to a texture 1024 wide, matching the output.
	/// </summary>
	[Fact]
	public void TheSceneLoadsFromItsAssemblyBytesAndRegistersItself()
	{
		DalleliaScene scene = Bundles.Load(Bundles.SonarAmplitudes());
		Assert.Equal("SonarAmplitudes", scene.GetType().Assembly.GetName().Name);
		Assert.Equal("", scene.GetType().Assembly.Location);
		Assert.Same(scene, Scenes.activeScene);
		Assert.Equal(Scene, App.Find<SceneTimeline>().label.spriteText.Text);
		Assert.Same(scene.sceneCamera, Screens.currentCamera);
		Assert.Equal("Camera", scene.sceneCamera.name);
		Assert.Equal(1024, scene.sceneCamera.targetTexture.width);
	}

	[Fact]
	public void ParametersShowAsControlsAndSavedValuesReachTheScene()
	{
		// Values saved before loading are applied to the scene. Ten parameters show as six colour
		// and four float controls; the three camera values are hidden parameters. Front Beat 2
		// gets 3/4 of the front intensity, so a saved 2 gives 1.5.
		Engine.library.SetConfigurationParameter(Scene, "Front Beat Intensity", "2");
		Engine.library.SetConfigurationParameter(Scene, "Camera Pan Position X", "-19");
		Engine.library.SetConfigurationParameter(Scene, "Camera Pan Position Y", "-21");
		Engine.library.SetConfigurationParameter(Scene, "Camera Zoom Level", "17");
		DalleliaScene scene = Bundles.Load(Bundles.SonarAmplitudes());
		Assert.Equal(10, Controls.Count);
		Assert.Equal(6, Enumerable.Range(0, 10).Count(i => Controls.GetItem(i) is ColorPickerGUI));
		Assert.Equal(4, Enumerable.Range(0, 10).Count(i => Controls.GetItem(i) is FloatRangeGUI));
		var hidden = (List<ConfigurationParameter>)App.Get(App.Find<ConfigurationArea>(), "hiddenParameterList");
		Assert.Equal(new[] { "Camera Zoom Level", "Camera Pan Position X", "Camera Pan Position Y" }, hidden.Select(p => p.name));

		Assert.Equal(2f, Bundles.Float(Bundles.Part(scene, "BeatScript", "Front Beat"), "flashIntensity"));
		Assert.Equal(1.5f, Bundles.Float(Bundles.Part(scene, "BeatScript", "Front Beat 2"), "flashIntensity"));

		// The camera eases to the saved pan and zoom; the reset button gives the default zoom and pan.
		App.Seconds(5f);
		Transform camera = scene.sceneCamera.transform;
		Assert.True((camera.position - new Vector3(-19f, -21f, -21.283f)).magnitude < 0.01f);
		Assert.Equal(17f, scene.sceneCamera.orthographicSize, 2);
		App.Tap(ResetButton);
		App.Seconds(5f);
		Assert.True((camera.position - new Vector3(0f, 0f, -21.283f)).magnitude < 0.01f);
		Assert.Equal(10f, scene.sceneCamera.orthographicSize, 2);
		Assert.Equal("10", Engine.library.GetConfigurationParameter(Scene, "Camera Zoom Level"));
		// Puts the front intensity back to its default so later loads start from 1.
		Engine.library.SetConfigurationParameter(Scene, "Front Beat Intensity", "1");
	}

	[Fact]
	public void MovingAControlChangesTheSceneAndIsSavedUnderItsName()
	{
		// A tap at the centre of the colour quad gives blue 0.5 with alpha 0.5. The chosen colour
		// is saved as JSON.
		DalleliaScene scene = Bundles.Load(Bundles.SonarAmplitudes());
		ColorPickerGUI background = App.Control<ColorPickerGUI>("Background Color");
		UIButton quad = background._listener;
		App.Input(quad, POINTER_INFO.INPUT_EVENT.TAP, quad.transform.TransformPoint(new Vector3(0f, 0f, 0f)));
		Color chosen = scene.sceneCamera.backgroundColor;
		Assert.Equal(0.5f, chosen.b, 3);
		Assert.Equal(0.5f, chosen.a);
		Assert.Contains("\"blue\":0.5", Engine.library.GetConfigurationParameter(Scene, "Background Color"));

		// The slider maps linearly onto 0.01 to 2, so 0.5 gives 0.01 + 1.99 × 0.5 = 1.005. Front
		// Beat 2 follows at 3/4 of that, 0.75375, and the float's text is saved.
		App.Slide(App.Control<FloatRangeGUI>("Front Beat Intensity")._slider, 0.5f);
		float front = Bundles.Float(Bundles.Part(scene, "BeatScript", "Front Beat"), "flashIntensity");
		Assert.Equal(0.01f + 1.99f * 0.5f, front, 4);
		Assert.Equal(front * 3f / 4f, Bundles.Float(Bundles.Part(scene, "BeatScript", "Front Beat 2"), "flashIntensity"), 4);
		Assert.Equal(front.ToString(), Engine.library.GetConfigurationParameter(Scene, "Front Beat Intensity"));

		// Play speed maps 0.001 to 5 onto the time scale: 0.2 gives 0.001 + 4.999 × 0.2 = 1.0008.
		App.Slide(App.Control<FloatRangeGUI>("Play Speed")._slider, 0.2f);
		Assert.Equal(0.001f + 4.999f * 0.2f, Time.timeScale, 4);

		// The reset button puts every parameter back to its default.
		App.Tap(ResetButton);
		Assert.Equal(1f, Time.timeScale, 4);
		Assert.Equal(1f, Bundles.Float(Bundles.Part(scene, "BeatScript", "Front Beat"), "flashIntensity"), 4);
		Assert.Equal(new Color(0f, 0f, 0.1f, 0.5f), scene.sceneCamera.backgroundColor);
	}

	[Fact]
	public void BlurAmountSwitchesTheBlurOffAtZeroAndSetsIterationsByBand()
	{
		DalleliaScene scene = Bundles.Load(Bundles.SonarAmplitudes());
		Component blur = scene.sceneCamera.GetComponent(scene.GetType().Assembly.GetType("BlurEffect"));
		UISlider slider = App.Control<FloatRangeGUI>("Blur Amount")._slider;
		var bands = new Dictionary<float, int> { { 0.5f, 2 }, { 0.8f, 3 }, { 1.0f, 4 }, { 1.1f, 5 } };
		foreach (KeyValuePair<float, int> band in bands)
		{
			App.Slide(slider, band.Key / 1.1f);
			Assert.True(((Behaviour)blur).enabled);
			Assert.Equal(band.Value, (int)App.Get(blur, "iterations"));
			Assert.Equal(band.Key, Bundles.Float(blur, "blurSpread"), 4);
		}
		App.Slide(slider, 0f);
		Assert.False(((Behaviour)blur).enabled);
		Assert.Equal(0, (int)App.Get(blur, "iterations"));
	}

	[Fact]
	public void TheShotTileLoadsTheShot()
	{
		DalleliaScene scene = Bundles.Load(Bundles.SonarAmplitudes());
		SceneTimeline timeline = App.Find<SceneTimeline>();
		Assert.Equal(1, timeline.Count);
		FrameTile tile = (FrameTile)timeline.GetItem(0);
		Assert.Equal("Shot 1", ((Snapshot)tile.Data).id);
		Assert.Same(scene.snapshots[0], tile.image.texture);
		List<string> loaded = new List<string>();
		Scenes.registerNotification(ShotEvent.LoadShot, n => loaded.Add(((ShotChangedEvent)n).shot.id));
		App.Tap(tile.inactiveButton);
		Assert.False(tile.activeButton.IsHidden());
		Assert.True(tile.inactiveButton.IsHidden());
		Assert.Equal(new[] { "Shot 1" }, loaded);
	}

	/// <summary>
	/// The scene defines three roles: the first rhythm role has push-button and drumstick
	/// behaviours, and the camera role has d-pad and plus-minus behaviours.
	/// </summary>
	[Fact]
	public void RemotesOnItsRolesDriveTheBeatsThePanAndTheZoom()
	{
		DalleliaScene scene = Bundles.Load(Bundles.SonarAmplitudes());
		InstrumentRole[] lists = App.Find<RoleManager>().roleGUIs;
		Assert.Equal(new[] { "Rhythm 1 Role", "Rhythm 2 Role", "Camera Pan and Zoom Role" }, scene.Roles.Cast<InstrumentRoleMeta>().Select(r => r.Name));
		Assert.Equal(new[] { "InstrumentBehaviorPushButtons", "InstrumentBehaviorDrumstick" },
			Enumerable.Range(0, lists[0].Count).Select(i => lists[0].GetItem(i).GetType().Name));
		Assert.Equal(new[] { "InstrumentBehaviorDPad", "InstrumentBehaviorPlusMinus" },
			Enumerable.Range(0, lists[2].Count).Select(i => lists[2].GetItem(i).GetType().Name));

		// A push on the first rhythm role flashes its down-beat script, the release its other one.
		List<string> events = new List<string>();
		InstrumentEventRoleHandler rhythm = Engine.roleManager.FetchHandler("Rhythm 1 Role");
		rhythm.OnConnect.Add(e => events.Add("connect " + e.InstrumentRole.Name));
		rhythm.OnDisconnect.Add(e => events.Add("disconnect " + e.InstrumentRole.Name));
		// This handler removes itself during its own call, so it is heard on the first connect
		// only.
		InstrumentEventDelegate first = null;
		first = e => { events.Add("first connect"); rhythm.OnConnect.Remove(first); };
		rhythm.OnConnect.Add(first);
		App.Remotes("1 00:00:00:00:00:01 A 0 0 0 0 0 0 0.5");
		App.Assign(0, 1);
		Material down = (Material)App.Get(Bundles.Part(scene, "BeatScript", "Front Beat 2"), "flashMaterial");
		Material up = (Material)App.Get(Bundles.Part(scene, "BeatScript", "Back Beat Flash"), "flashMaterial");
		// Holding A flashes the Front Beat 2 material. Releasing it flashes Back Beat Flash above
		// an alpha of 1.9. With no remotes listed, the disconnect arrives within two frames.
		Assert.True(App.Until(() => down.GetColor("_TintColor").a > 0.7f, 5f));
		Assert.Equal(new[] { "connect Rhythm 1 Role", "first connect" }, events);
		App.Remotes("1 00:00:00:00:00:01 none 0 0 0 0 0 0 0.5");
		Assert.True(App.Until(() => up.GetColor("_TintColor").a > 1.9f, 5f));
		App.Remotes();
		App.Frames(2);
		Assert.Equal(new[] { "connect Rhythm 1 Role", "first connect", "disconnect Rhythm 1 Role" }, events);

		// On the camera role the d-pad pans within the bounds, and plus and minus zoom within 4 to 20.
		App.Remotes("1 00:00:00:00:00:01 Right,Plus 0 0 0 0 0 0 0.5");
		// Holding Right and Plus for 20 seconds pins the pan target at x = 28, saves "28" and
		// zooms to the minimum of 4. Left and Minus then move x back below 28 within a second and
		// reach the maximum zoom of 20.
		App.Assign(2, 1);
		App.Seconds(20f);
		Component pan = Bundles.Part(scene, "CameraPan", "Camera");
		Assert.Equal(28f, ((Vector3)App.Get(pan, "targetPos")).x);
		Assert.Equal("28", Engine.library.GetConfigurationParameter(Scene, "Camera Pan Position X"));
		Assert.Equal(4f, scene.sceneCamera.orthographicSize, 2);
		App.Remotes("1 00:00:00:00:00:01 Left,Minus 0 0 0 0 0 0 0.5");
		App.Seconds(1f);
		Assert.True(((Vector3)App.Get(pan, "targetPos")).x < 28f);
		App.Seconds(31f);
		Assert.Equal(20f, scene.sceneCamera.orthographicSize, 2);
		App.Release();
	}

	[Fact]
	public void TheSceneCameraPublishesThroughSyphonAndFadesInAndOut()
	{
		DalleliaScene scene = Bundles.Load(Bundles.SonarAmplitudes());
		SyphonFrame syphon = scene.sceneCamera.GetComponent<SyphonFrame>();
		Assert.Equal(1024, syphon.syphonRT.width);
		Assert.Equal(768, syphon.syphonRT.height);
		int published = syphonServerPublishedFrames();
		Assert.True(App.Until(() => Engine.dalleliaCameraMaterial.GetColor("_Fade").r > 0.5f, 5f));
		Assert.True(syphonServerPublishedFrames() > published);

		App.Tap(App.LibraryTile("Old"));
		Assert.Equal(0f, syphon.fade);
		App.Seconds(1.5f);
	}

	[Fact]
	public void PickingALibrarySceneUnloadsTheScene()
	{
		DalleliaScene scene = Bundles.Load(Bundles.SonarAmplitudes());
		int heard = 0;
		Scenes.registerNotification(ResolutionChangedEvent.ResolutionChanged, n => heard++);
		App.PickLibraryScene("Old");
		Assert.True(scene == null);
		Assert.Equal(0, Controls.Count);
		Assert.Equal(0, App.Find<SceneTimeline>().Count);
		Assert.All(App.Find<RoleManager>().roleGUIs, list => { Assert.Equal(0, list.Count); Assert.Empty(list.behaviors); });
		Assert.Equal("", App.Find<SceneTimeline>().label.spriteText.Text);

		Screens.SetScreenResolution(Screens.screenResolution);
		Assert.Equal(0, heard);
	}
}
