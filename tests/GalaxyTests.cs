using System.Collections.Generic;
using System.Linq;
using SelraRex;
using UnityEngine;
using Xunit;

public class GalaxyTests
{
	const string Scene = "Galaxy Trails";

	static Engine Engine { get { return App.Engine; } }
	static UIScrollList Controls { get { return App.Find<ConfigurationArea>().parameterList; } }

	static Component Part(DalleliaScene scene, string type, string name) { return Bundles.Part(scene, type, name); }

	[Fact]
	public void TheSceneRegistersAndSpawnsItsTrails()
	{
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		Assert.Equal(Scene, App.Find<SceneTimeline>().label.spriteText.Text);
		Transform mover = App.All<Transform>(scene.transform).First(t => t.name == "Trail Mover");
		Assert.Equal(66, mover.childCount);
		Assert.Equal(65, mover.Cast<Transform>().Count(t => t.name == "Trail(Clone)"));
	}

	[Fact]
	public void ControlsChangeTheMaterialsSpeedAndBlurAndAreSaved()
	{
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		Assert.Equal(4, Controls.Count);
		Renderer background = App.All<Renderer>(scene.transform).First(r => r.name == "Background");
		Renderer trail = App.All<Renderer>(scene.transform).First(r => r.name == "Trail");
		foreach (string parameter in new[] { "Background Color", "Trail Color" })
		{
			UIButton quad = App.Control<ColorPickerGUI>(parameter)._listener;
			App.Input(quad, POINTER_INFO.INPUT_EVENT.TAP, quad.transform.TransformPoint(new Vector3(quad.width / 2f, quad.height / 2f, 0f)));
			Assert.NotNull(Engine.library.GetConfigurationParameter(Scene, parameter));
		}
		Assert.Equal(new Color(1f, 0f, 0f, 1f), background.sharedMaterial.GetColor("_Color"));
		Assert.Equal(new Color(1f, 0f, 0f, 0.5f), trail.sharedMaterial.GetColor("_TintColor"));

		App.Slide(App.Control<FloatRangeGUI>("Play Speed")._slider, 0.4f);
		Assert.Equal(0.001f + 4.999f * 0.4f, Time.timeScale, 4);
		Time.timeScale = 1f;
		Component blur = scene.sceneCamera.GetComponent(scene.GetType().Assembly.GetType("BlurEffect"));
		App.Slide(App.Control<FloatRangeGUI>("Blur Amount")._slider, 0.8f / 1.1f);
		Assert.Equal(3, (int)App.Get(blur, "iterations"));
		Assert.Equal("0.8", Engine.library.GetConfigurationParameter(Scene, "Blur Amount"));
		App.Slide(App.Control<FloatRangeGUI>("Blur Amount")._slider, 0f);
		Assert.False(((Behaviour)blur).enabled);
	}

	[Fact]
	public void ASavedCameraPositionRestoresTheCamera()
	{
		PositionRotationAndScale saved = new PositionRotationAndScale {
			Rotation = Quaternion.Euler(20f, 45f, 0f), Scale = Vector3.one };
		saved.Position = saved.Rotation * new Vector3(0f, 0f, -12f);
		CameraPositionConfigurationParameter parameter = new CameraPositionConfigurationParameter("Camera Position", saved);
		Engine.library.SetConfigurationParameter(Scene, "Camera Position", parameter.serialized);
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		App.Seconds(1f);
		Assert.True((scene.sceneCamera.transform.position - saved.Position).magnitude < 0.01f);
		Assert.Equal(12f, Bundles.Float(Part(scene, "CameraOrbit", "Camera"), "distance"), 3);
		Engine.library.SetConfigurationParameter(Scene, "Camera Position", new CameraPositionConfigurationParameter("Camera Position",
			new PositionRotationAndScale { Position = new Vector3(0f, 0f, -10f), Rotation = Quaternion.identity, Scale = Vector3.one }).serialized);
	}

	[Fact]
	public void TheFieldOfViewFollowsTheNumberOfScreensWide()
	{
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		Assert.Equal(60f, scene.sceneCamera.fieldOfView);
		NumberOfDisplaysButton displays = App.Find<NumberOfDisplaysButton>();
		App.Tap(displays.OneDisplay);
		Assert.Equal(50f, scene.sceneCamera.fieldOfView);
		App.Tap(displays.TwoDisplays);
		Assert.Equal(43f, scene.sceneCamera.fieldOfView);
		App.Tap(displays.ThreeDisplays);
		Assert.Equal(60f, scene.sceneCamera.fieldOfView);
	}

	[Fact]
	public void RhythmRemotesGrowTheTrailsAndMoveTheirSpread()
	{
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		InstrumentRole[] lists = App.Find<RoleManager>().roleGUIs;
		Assert.Equal(new[] { "Rhythm Role 1", "Rhythm Role 2", "Camera Orbit Role", "Expressive Particles Role" },
			scene.Roles.Cast<InstrumentRoleMeta>().Select(r => r.Name));
		Assert.Equal(new[] { "InstrumentBehaviorGyro", "InstrumentBehaviorDrumstick", "InstrumentBehaviorPushButtons" },
			Enumerable.Range(0, lists[0].Count).Select(i => lists[0].GetItem(i).GetType().Name));
		Component trails = Part(scene, "GalaxyTrails", "Trails");

		// The still drumstick shrinks the trails in the same frames, so a push or a hit settles
		// below initMaxSize.
		App.Remotes("1 00:00:00:00:00:01 A 0 0 0 0 0 0 0.5");
		App.Assign(0, 1);
		App.Seconds(0.5f);
		Assert.InRange(Bundles.Float(trails, "targetSize"), 1.5f, 2f);
		App.Remotes("1 00:00:00:00:00:01 none 0 0 0 0 0 0 0.5");
		App.Seconds(0.5f);
		Assert.InRange(Bundles.Float(trails, "targetSize"), 0.5f, 0.51f);
		App.Remotes("1 00:00:00:00:00:01 none 3 0 0 0 0 0 0.5");
		App.Seconds(0.5f);
		Assert.InRange(Bundles.Float(trails, "targetSize"), 0.7f, 2f);
		Assert.InRange(Bundles.Float(trails, "size"), 0.7f, 2f);
		App.Remotes("1 00:00:00:00:00:01 none 0 0 0 0 0 0 0.5");
		App.Seconds(0.5f);
		Assert.InRange(Bundles.Float(trails, "targetSize"), 0.5f, 0.51f);

		App.Remotes("1 00:00:00:00:00:01 none 3 0 0 0 0 0 0.5");
		App.Assign(1, 1);
		App.Frames(10);
		Assert.InRange(Bundles.Float(trails, "spread"), 60f, 66f);
		App.Seconds(2f);
		Assert.Equal(150f, Bundles.Float(trails, "spread"));
		App.Remotes("1 00:00:00:00:00:01 none 0 0 0 0 0 0 0.5");
		App.Frames(3);
		Assert.InRange(Bundles.Float(trails, "spread"), 144f, 149f);
		App.Remotes("1 00:00:00:00:00:01 A 0 0 0 0 0 0 0.5");
		App.Frames(3);
		Assert.InRange(Bundles.Float(trails, "spread"), 144f, 150f);
		App.Remotes();
		App.Frames(2);
		Assert.Equal(100f, Bundles.Float(trails, "spread"));
		App.Release();
	}

	[Fact]
	public void TheOrbitRoleTurnsTheCameraAndMovesItInAndOut()
	{
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		Component orbit = Part(scene, "CameraOrbit", "Camera");
		Transform camera = scene.sceneCamera.transform;
		App.Seconds(1f);
		Vector3 start = camera.position;
		App.Remotes("1 00:00:00:00:00:01 Right 0 0 0 0 0 0 0.5");
		App.Assign(2, 1);
		App.Seconds(2f);
		Assert.True((camera.position - start).magnitude > 1f);
		Assert.Equal(Bundles.Float(orbit, "distance"), camera.position.magnitude, 1);
		Assert.Contains("position_x", Engine.library.GetConfigurationParameter(Scene, "Camera Position"));

		App.Remotes("1 00:00:00:00:00:01 Plus 0 0 0 0 0 0 0.5");
		App.Seconds(2f);
		Assert.Equal(-2f, Bundles.Float(orbit, "distance"));
		App.Remotes("1 00:00:00:00:00:01 Minus 0 0 0 0 0 0 0.5");
		App.Seconds(2f);
		Assert.Equal(18f, Bundles.Float(orbit, "distance"));
		App.Release();
	}

	[Fact]
	public void TheGyroPointerFollowsTheRemoteAndReturnsWhenItLeaves()
	{
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		Transform pointer = Part(scene, "GyroPointer", "Pointer").transform;
		Transform camera = scene.sceneCamera.transform;
		App.Remotes("1 00:00:00:00:00:01 none 0 0 0 0.5 0 1 0.5");
		App.Assign(0, 1);
		App.Seconds(1f);
		Vector3 seen = camera.InverseTransformPoint(pointer.position);
		Assert.True(seen.x > 1f && seen.y > 0.5f);
		Assert.Equal(10f, seen.z, 1);
		App.Remotes();
		App.Seconds(1f);
		seen = camera.InverseTransformPoint(pointer.position);
		Assert.Equal(0f, seen.x, 1);
		Assert.Equal(0f, seen.y, 1);
		App.Release();
	}

	[Fact]
	public void ExpressiveParticlesBurstOnAHitAndCalmOnRelease()
	{
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		GameObject particles = App.All<Transform>(scene.transform).First(t => t.name == "Expressive Particles").gameObject;
		ParticleAnimator animator = particles.GetComponent<ParticleAnimator>();
		Material tint = particles.GetComponent<ParticleRenderer>().material;
		App.Remotes("1 00:00:00:00:00:01 none 3 0 0 0 0 0 0.5");
		App.Assign(3, 1);
		App.Frames(3);
		Assert.Equal(new Vector3(0f, 10f, 0f), animator.force);
		Assert.Equal(new Vector3(8f, 8f, 8f), animator.rndForce);
		Assert.Equal(0.5f, tint.GetColor("_TintColor").a);
		App.Remotes("1 00:00:00:00:00:01 none 0 0 0 0 0 0 0.5");
		App.Frames(2);
		Assert.Equal(new Vector3(0f, 0.2f, 0f), animator.force);
		Assert.Equal(0.25f, tint.GetColor("_TintColor").a);
		App.Release();
	}

	[Fact]
	public void TheTrailMoverMovesEveryFrameWithinItsBounds()
	{
		DalleliaScene scene = Bundles.Load(Bundles.GalaxyTrails());
		Transform mover = App.All<Transform>(scene.transform).First(t => t.name == "Trail Mover");
		Vector3 last = mover.localPosition;
		for (int i = 0; i < 600; i++)
		{
			App.Frames(1);
			Vector3 now = mover.localPosition;
			Assert.NotEqual(last, now);
			foreach (float axis in new[] { now.x, now.y, now.z }) Assert.InRange(axis, -7f, 7f);
			last = now;
		}
	}
}
