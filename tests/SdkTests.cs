/*
 * Checks the scene-side library on its own, without screens: configuration parameters writing and
 * reading their text form, default handling, shots, scene bundles and notification dispatch. The
 * assembly attribute makes xUnit run all tests one at a time, because they share one running
 * engine and its state.
 */
using System.Collections.Generic;
using System.Linq;
using SelraRex;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SdkTests
{
	/// <summary>
	/// For each kind, one parameter's serialized text is copied into a second parameter with a
	/// different default, and both must then hold equal values and equal text. Null placements are
	/// allowed as defaults.
	/// </summary>
	[Fact]
	public void EachParameterTypeReadsBackWhatItWrote()
	{
		PositionRotationAndScale placement = new PositionRotationAndScale {
			Position = new Vector3(1.5f, -2f, 3f), Rotation = Quaternion.Euler(10f, 20f, 30f), Scale = new Vector3(1f, 2f, 3f) };
		ConfigurationParameter[,] pairs = {
			{ new StringConfigurationParameter("s", "text"), new StringConfigurationParameter("s", "") },
			{ new HiddenStringConfigurationParameter("h", "hidden"), new HiddenStringConfigurationParameter("h", "") },
			{ new BoolConfigurationParameter("b", true), new BoolConfigurationParameter("b", false) },
			{ new FloatRangeConfigurationParameter("f", 0.25f), new FloatRangeConfigurationParameter("f", 0f) },
			{ new HiddenFloatConfigurationParameter("hf", -4.5f), new HiddenFloatConfigurationParameter("hf", 0f) },
			{ new AngleConfigurationParameter("a", 270f), new AngleConfigurationParameter("a", 0f) },
			{ new HiddenIntegerConfigurationParameter("i", 42), new HiddenIntegerConfigurationParameter("i", 0) },
			{ new EnumConfigurationParameter("e", "second"), new EnumConfigurationParameter("e", "first") },
			{ new ColorConfigurationParameter("c", new Color(0.25f, 0.5f, 0.75f)), new ColorConfigurationParameter("c", new Color(0f, 0f, 0f)) },
			{ new PositionConfigurationParameter("p", placement), new PositionConfigurationParameter("p", null) },
			{ new CameraPositionConfigurationParameter("cp", placement), new CameraPositionConfigurationParameter("cp", null) },
		};
		for (int i = 0; i < pairs.GetLength(0); i++)
		{
			pairs[i, 1].serialized = pairs[i, 0].serialized;
			Assert.Equal(pairs[i, 0].value, pairs[i, 1].value);
			Assert.Equal(pairs[i, 0].serialized, pairs[i, 1].serialized);
		}
		PositionRotationAndScale read = (PositionRotationAndScale)pairs[10, 1].value;
		// Rotations are compared as text, which rounds the components, so small float error from
		// the round trip does not fail the test.
		Assert.Equal(placement.Rotation.ToString(), read.Rotation.ToString());
		Assert.Equal("CameraPosition", pairs[10, 1].type);
	}

	/// <summary>
	/// Text that does not parse leaves a number's value unchanged. The integer parameter also
	/// rejects "2.5" rather than rounding it, so it stays 7.
	/// </summary>
	[Fact]
	public void NumbersKeepTheirValueWhenTextDoesNotParse()
	{
		ConfigurationParameter[] numbers = {
			new FloatRangeConfigurationParameter("f", 0.5f), new HiddenFloatConfigurationParameter("hf", 0.5f),
			new AngleConfigurationParameter("a", 0.5f), new HiddenIntegerConfigurationParameter("i", 7) };
		foreach (ConfigurationParameter p in numbers)
		{
			object before = p.value;
			p.serialized = "not a number";
			Assert.Equal(before, p.value);
		}
		numbers[3].serialized = "2.5";
		Assert.Equal(7, numbers[3].value);
	}

	[Fact]
	public void BoolTakesOnlyTheExactTrue()
	{
		BoolConfigurationParameter b = new BoolConfigurationParameter("b", false);
		b.serialized = "true";
		Assert.True(b.isTrue());
		foreach (string text in new[] { "True", "1", "yes" })
		{
			b.serialized = text;
			Assert.True(b.isFalse());
			Assert.Equal("false", b.serialized);
		}
	}

	[Fact]
	public void ColorIsJsonOfRedGreenBlueAndComesBackOpaque()
	{
		ColorConfigurationParameter c = new ColorConfigurationParameter("c", new Color(1f, 0.5f, 0f, 0.2f));
		Assert.Equal("{\"red\":1.0,\"green\":0.5,\"blue\":0.0}", c.serialized);
		c.serialized = "{\"red\":0.0,\"green\":1.0,\"blue\":0.5}";
		Assert.Equal(new Color(0f, 1f, 0.5f, 1f), c.value);
		Assert.ThrowsAny<System.Exception>(() => c.serialized = "{\"red\":0.0}");
	}

	[Fact]
	public void PositionFromATransformTakesItsLocalValues()
	{
		GameObject parent = Host.Asset("parent");
		parent.transform.localPosition = new Vector3(100f, 0f, 0f);
		GameObject child = new GameObject("child");
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(1f, 2f, 3f);
		child.transform.localScale = new Vector3(2f, 2f, 2f);
		PositionConfigurationParameter p = new PositionConfigurationParameter("p", child.transform);
		PositionRotationAndScale placement = (PositionRotationAndScale)p.value;
		Assert.Equal(new Vector3(1f, 2f, 3f), placement.Position);
		Assert.Equal(new Vector3(2f, 2f, 2f), placement.Scale);
		Assert.Equal(p.value, p.defaultValue);
		Object.DestroyImmediate(parent);
	}

	[Fact]
	public void ShotsWithoutALabelAreUntitled()
	{
		DalleliaScene scene = Host.Asset("scene").AddComponent<DalleliaScene>();
		scene.snapshots = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		scene.snapshot_labels = new[] { "first", "second" };
		Assert.Equal(new[] { "first", "second", "untitled" }, scene.Shots.Cast<Snapshot>().Select(s => s.id));
		Assert.Same(scene.snapshots[2], ((Snapshot)scene.Shots[2]).image);
	}

	[Fact]
	public void ABundleWithoutItsAssemblyOrLoaderLoadsNothing()
	{
		DalleliaSceneBundle bundle = Host.Asset("bundle").AddComponent<DalleliaSceneBundle>();
		Assert.Contains("No Assembly was packaged", App.Log(bundle.InitializeFromAssetBundle));
		bundle.AssemblyBytes = Bundles.SonarAmplitudes().GetComponent<DalleliaSceneBundle>().AssemblyBytes;
		bundle.LoaderTypeName = "NoSuchLoader";
		Assert.Contains("Could not find NoSuchLoader type inside of Assembly!", App.Log(bundle.InitializeFromAssetBundle));
	}

	[Fact]
	public void NotificationsReachTheirHandlersPersistentOnesFirst()
	{
		NotificationProducer producer = new NotificationProducer();
		List<string> calls = new List<string>();
		NotificationHandlerDelegate first = n => calls.Add("first");
		NotificationHandlerDelegate second = n => calls.Add("second");
		producer.registerNotification("type", first);
		producer.registerNotification("type", second);
		producer.registerPersistentNotification("type", n => calls.Add("persistent"));
		producer.fireNotification("type", new Notification());
		Assert.Equal(new[] { "persistent", "first", "second" }, calls);

		calls.Clear();
		producer.unregisterNotification("type", first);
		producer.fireNotification("type", new Notification());
		Assert.Equal(new[] { "persistent", "second" }, calls);

		calls.Clear();
		producer.resetNonPersistentNotifications();
		producer.fireNotification("type", new Notification());
		producer.fireNotification("nobody registered this", new Notification());
		Assert.Equal(new[] { "persistent" }, calls);
	}
}
