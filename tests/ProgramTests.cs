/*
 * Drives the whole running program through its screens and checks what each action changes: output
 * sizing, saved preferences, quitting, the scene library, resolution and display choices,
 * parameter controls, the licence and remotes. Every test reaches the one engine through
 * App.Engine and casts its screen and scene managers to their concrete types. The tests share that
 * engine, its preferences file and its scene folder, so several of them put back what they change
 * (preference keys, the quit flag, the working directory, a licence file, remote assignments)
 * before they end.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelraRex;
using UnityEngine;
using Xunit;

public class ProgramTests
{
	/// <summary>
	/// The engine the program started with; the assertions on EngineInstance.engine check that no
	/// second engine was made.
	/// </summary>
	static Engine Engine { get { return App.Engine; } }
	static ScreenManager Screens { get { return (ScreenManager)Engine.screenManager; } }
	static SceneManager Scenes { get { return (SceneManager)Engine.sceneManager; } }

	/// <summary>
	/// At the start the output is 1024 by 768 on one screen, so the preview canvas is scaled to 10
	/// by 7.5, keeping the 768 / 1024 = 0.75 aspect ratio. A parameter set after that first frame
	/// is only written to the preferences file on the next save, which comes just after thirty
	/// seconds.
	/// </summary>
	[Fact]
	public void StartSizesTheOutputAndSavesPreferencesEveryThirtySeconds()
	{
		Assert.Same(Engine, EngineInstance.engine);
		Assert.Equal(1024, Screens.resolution.width);
		Assert.Equal(768, Screens.resolution.height);
		Assert.Equal(1, Screens.numberOfScreensWide);
		Assert.Equal(new Vector3(10f, 7.5f, 1f), Engine.livePreviewCanvas.transform.localScale);

		App.Frames(1);
		Engine.library.SetConfigurationParameter("Some Scene", "Some Parameter", "saved");
		// The key in the file joins the prefix, scene name and parameter name with escaped
		// backslashes; the value follows after a tab.
		string key = "ConfigurationParameter\\\\Some Scene\\\\Some Parameter";
		Assert.DoesNotContain(key, File.ReadAllText(Host.prefsFile));
		App.Seconds(30.1f);
		Assert.Contains(key + "\tsaved", File.ReadAllText(Host.prefsFile));
	}

	/// <summary>
	/// Building a second ScreenManager shows that its starting resolution comes from the saved
	/// preferences. Two screens wide at 1280 each gives a full width of 2 × 1280 = 2560, while one
	/// screen stays 720 high.
	/// </summary>
	[Fact]
	public void SavedPreferencesSizeTheOutput()
	{
		Assert.Same(Engine, EngineInstance.engine);
		PlayerPrefs.SetInt("Resolution/ScreenWidth", 1280);
		PlayerPrefs.SetInt("Resolution/ScreenHeight", 720);
		PlayerPrefs.SetInt("Resolution/NumberOfScreensWide", 2);
		ScreenManager screens = new ScreenManager();
		screens.SetMaterials(new Material(Shader.Find("view")), new Material(Shader.Find("camera")));
		screens.SetCanvasObject(Host.Asset("canvas"));
		screens.SetInitialResolution();
		Assert.Equal(2560, screens.resolution.width);
		Assert.Equal(720, screens.screenResolution.height);
		// Puts back the one-screen 1024 by 768 preferences so later tests start at the default
		// size.
		PlayerPrefs.SetInt("Resolution/ScreenWidth", 1024);
		PlayerPrefs.SetInt("Resolution/ScreenHeight", 768);
		PlayerPrefs.SetInt("Resolution/NumberOfScreensWide", 1);
	}

	/// <summary>
	/// The first quit request is cancelled. Before the program ends it saves the preferences and
	/// closes the external viewer, and the real quit follows within 0.3 seconds.
	/// </summary>
	[Fact]
	public void QuittingCancelsTheFirstQuitThenSavesCleansUpAndEnds()
	{
		Engine.library.SetConfigurationParameter("Quit Scene", "Quit Parameter", "on quit");
		App.Tap(App.Find<ExternalDisplayButton>().turnOnButton);
		Assert.True(DalleliaViewerController.isShowing());

		Application.Quit();
		Assert.False(Host.hasQuit);
		Assert.Contains("Quit Parameter\ton quit", File.ReadAllText(Host.prefsFile));
		Assert.False(DalleliaViewerController.isShowing());
		App.Seconds(0.3f);
		Assert.True(Host.hasQuit);

		// Resets the quit flag, the engine's allowQuiting field and remote discovery, and runs two
		// frames, so later tests start as they did before the quit.
		Host.hasQuit = false;
		App.Set(Engine, "allowQuiting", false);
		App.Find<WiiRemoteManager>().Discovery = true;
		App.Frames(2);
	}

	/// <summary>
	/// The library shows one tile per scene file, sorted here because tile order is not asserted.
	/// Tiles alternate between two prefabs starting with "Odd" at index 0, and each label shows the
	/// tile's scene name.
	/// </summary>
	[Fact]
	public void TheSceneLibraryListsItsSceneFilesOnAlternatingTiles()
	{
		ItemList list = App.Find<ItemList>();
		List<string> names = Enumerable.Range(0, list.Count).Select(i => (string)list.GetItem(i).Data).ToList();
		Assert.Equal(new[] { "Corrupt", "Gone", "Newer", "Old", "Truncated" }, names.OrderBy(n => n));
		for (int i = 0; i < list.Count; i++)
		{
			ListItem tile = (ListItem)list.GetItem(i);
			Assert.StartsWith(i % 2 == 0 ? "Scene Tile Odd" : "Scene Tile Even", tile.name);
			Assert.Equal(tile.Data, tile.iconLabel.spriteText.Text);
		}

		// The library looks for its scene folder relative to the working directory, so from the
		// temp folder it finds no scenes. The finally block puts the directory back because later
		// tests need the scene folder.
		string here = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(Path.GetTempPath());
		try
		{
			Assert.Empty(new Library().scenes);
		}
		finally
		{
			Directory.SetCurrentDirectory(here);
		}
	}

	/// <summary>
	/// Tapping a library tile fires the unloading notification once and then loads the empty level
	/// for about 1.5 seconds. Objects left from the old scene are destroyed, while the engine and
	/// the list survive. The corrupt file is then refused with a dialog, and its tile stays
	/// selected.
	/// </summary>
	[Fact]
	public void PickingALibrarySceneUnloadsAndRefusesItBehindTheSignatureCheck()
	{
		List<string> unloading = new List<string>();
		Scenes.registerPersistentNotification(SceneEvent.SceneUnloading, n => unloading.Add("unloading"));
		GameObject leftover = new GameObject("left over from a scene");
		ItemList list = App.Find<ItemList>();
		ListItem corrupt = App.LibraryTile("Corrupt");

		App.Tap(corrupt);
		Assert.Equal(new[] { "unloading" }, unloading);
		Assert.True(Scenes.sceneLoading);
		App.Seconds(1.5f);
		Assert.False(Scenes.sceneLoading);
		Assert.Equal("empty", Application.loadedLevelName);
		// A destroyed Unity object compares equal to null even though the reference is still held.
		Assert.True(leftover == null);
		Assert.True(Engine != null && list != null);
		Assert.Same(corrupt, list.SelectedItem);
		Assert.Contains("corrupt", App.Dialog.UILabel.Text);
		App.CloseDialog();
		Assert.Null(App.Dialog);
	}

	/// <summary>
	/// An old file is refused with only a log line. Newer, truncated, corrupt and missing files
	/// each get a dialog naming the reason, which must be closed before the next one.
	/// </summary>
	[Fact]
	public void TheLibraryRefusesOldNewTruncatedCorruptAndMissingFiles()
	{
		App.CloseDialog();
		Library library = Engine.library;
		Assert.Contains("old version", App.Log(() => Assert.Null(library.GetAssetBundle("Old"))));
		Assert.Null(App.Dialog);

		// Deleting Gone's file makes the library report that it cannot open it, rather than one of
		// the format errors.
		File.Delete(Path.Combine(App.Folder, "Scene Library", "Gone.dallelia"));
		var refusals = new Dictionary<string, string> {
			{ "Newer", "newer than this version" }, { "Truncated", "truncated" },
			{ "Corrupt", "corrupt" }, { "Gone", "can not open the file" } };
		foreach (KeyValuePair<string, string> refusal in refusals)
		{
			Assert.Null(library.GetAssetBundle(refusal.Key));
			Assert.Contains(refusal.Value, App.Dialog.UILabel.Text);
			App.CloseDialog();
		}
	}

	/// <summary>
	/// The resolution list holds nine rows: the first uses the odd prefab, the second the even one
	/// and the ninth its own last prefab. 1024x768 starts selected. After 640x480 is added the
	/// count is still nine, so that call adds no row.
	/// </summary>
	[Fact]
	public void ChoosingAnOutputResolutionSetsAndSavesIt()
	{
		ResolutionSelectionScrollList list = App.Find<ResolutionSelectionScrollList>();
		App.Seconds(0.1f);
		Assert.Equal(9, list.Count);
		string[] prefabs = Enumerable.Range(0, 9).Select(i => ((ResolutionSelectionOptionItem)list.GetItem(i)).name).ToArray();
		Assert.StartsWith("Resolution Odd", prefabs[0]);
		Assert.StartsWith("Resolution Even", prefabs[1]);
		Assert.StartsWith("Resolution Last", prefabs[8]);
		ResolutionSelectionOptionItem selected = (ResolutionSelectionOptionItem)list.SelectedItem;
		Assert.Equal("1024x768", selected.Label.Text);
		list.AddResolution("640x480");
		Assert.Equal(9, list.Count);

		// A camera that already carries a Syphon frame keeps it, and the frame follows the resolution.
		SyphonFrame frame = new GameObject("Camera With Syphon").AddComponent<Camera>().gameObject.AddComponent<SyphonFrame>();
		// While this camera is the current one, a resolution change also resizes its frame; it is
		// set back to null before saving.
		Screens.currentCamera = frame.GetComponent<Camera>();
		List<ResolutionType> fired = new List<ResolutionType>();
		Scenes.registerPersistentNotification(ResolutionChangedEvent.ResolutionChanged, n => fired.Add(((ResolutionChangedEvent)n).resolution));
		ResolutionSelectionOptionItem wide = Enumerable.Range(0, 9).Select(i => (ResolutionSelectionOptionItem)list.GetItem(i)).First(i => i.Label.Text == "1280x720");
		App.Tap(wide);
		Assert.Same(wide, list.SelectedItem);
		Assert.Equal(1280, fired.Single().width);
		Assert.Equal("1280x720", App.Find<ResolutionResultLabel>().Text);
		Assert.Equal("1280x720", App.Find<ResolutionSelectionLabel>().Text);
		// Choosing 1280x720 resizes the live view texture to 720 high and scales the preview
		// height to 10 × 720 / 1280 = 5.625.
		Assert.Equal(720, Engine.liveViewMaterial.GetTexture("_DalleliaRenderTex").height);
		Assert.Equal(10f * 720f / 1280f, Engine.livePreviewCanvas.transform.localScale.y, 4);
		Assert.Equal(1280, frame.syphonRT.width);
		Screens.currentCamera = null;
		Screens.Save();
		Assert.Contains("Resolution/ScreenWidth\t1280", File.ReadAllText(Host.prefsFile));

		// Tapping the row that started selected restores 1024x768 for the later tests.
		App.Tap(selected);
		Assert.Equal(768, Screens.resolution.height);
	}

	[Fact]
	public void ThePanelsShowWhenTheirButtonsArePressed()
	{
		ResolutionSelectionPanel resolution = App.Find<ResolutionSelectionPanel>();
		Assert.False(resolution.IsShowing);
		App.Tap(App.All<UIButton>(resolution.transform).First(b => b.methodToInvoke == "ShowSelection"));
		Assert.True(resolution.IsShowing);

		ExpandCollapseButton expand = App.Find<ExpandCollapseButton>();
		App.Tap(expand.expandedButton);
		Assert.True(expand.panel.IsShowing);
		Assert.True(expand.expandedButton.IsHidden());
		App.Tap(expand.collapsedButton);
		Assert.False(expand.panel.IsShowing);
		Assert.False(expand.expandedButton.IsHidden());
	}

	/// <summary>
	/// A scene that reports a fixed name. Its parameters list can be filled by the test, while
	/// Shots and Roles return a new empty list on each read.
	/// </summary>
	class Scene : SceneInterface
	{
		public ArrayList parameters = new ArrayList();
		public string Name { get { return "Test Scene"; } }
		public string Description { get { return ""; } }
		public ArrayList Parameters { get { return parameters; } }
		public ArrayList Shots { get { return new ArrayList(); } }
		public ArrayList Roles { get { return new ArrayList(); } }
	}

	/// <summary>
	/// Each parameter kind gets its own control, in the order the parameters were added. The hidden
	/// string gets none, so five parameters give four controls. The 90 degree angle shows as a
	/// slider at 90 / 360 = 0.25.
	/// </summary>
	[Fact]
	public void EachKindOfParameterGetsItsControl()
	{
		Scene scene = new Scene();
		EnumConfigurationParameter choice = new EnumConfigurationParameter("Choice", "one");
		foreach (string option in new[] { "one", "two", "three" }) choice.AddOption(option);
		BoolConfigurationParameter flag = new BoolConfigurationParameter("Flag", false);
		scene.parameters.AddRange(new ConfigurationParameter[] { flag, choice, new StringConfigurationParameter("Text", "words"),
			new AngleConfigurationParameter("Angle", 90f), new HiddenStringConfigurationParameter("Hidden", "kept") });
		Scenes.registerScene(scene);
		UIScrollList controls = App.Find<ConfigurationArea>().parameterList;
		Assert.Equal(4, controls.Count);
		Assert.Equal("words", ((StringGUI)controls.GetItem(2))._field.Text);
		Assert.Equal(0.25f, ((FloatRangeGUI)controls.GetItem(3))._slider.Value);

		BoolGUIComponent toggle = (BoolGUIComponent)controls.GetItem(0);
		// Tapping the off button turns the flag on, shows the on button and saves "true" under the
		// scene and parameter names.
		App.Tap(toggle.offButton);
		Assert.True(flag.isTrue());
		Assert.False(toggle.onButton.IsHidden());
		Assert.Equal("true", Engine.library.GetConfigurationParameter("Test Scene", "Flag"));

		EnumGUIComponent radio = (EnumGUIComponent)controls.GetItem(1);
		// The radio group has one more button than there are options, and that extra button has a
		// null choice.
		Assert.Equal(new[] { "one", "two", "three", null }, radio.enumRadioButtons.Select(b => b.Choice));
		App.Tap(radio.enumRadioButtons[1].OffButton);
		Assert.Equal("two", choice.choice);
		Assert.Equal(new[] { false, true, false, false }, radio.enumRadioButtons.Select(b => b.Selected));
		Assert.Equal("two", Engine.library.GetConfigurationParameter("Test Scene", "Choice"));
		// Picking a library scene clears the test scene's controls, as
		// PickingALibrarySceneUnloadsTheScene in SonarTests checks.
		App.PickLibraryScene("Old");
	}

	/// <summary>
	/// One of the three buttons is visible at a time. Tapping it moves to the next count: 1 → 2 → 3
	/// → 1. The output width is the count × 1024, giving 2048, then 3072, then back to 1024.
	/// </summary>
	[Fact]
	public void TheDisplaysButtonCyclesOneTwoThreeScreensWide()
	{
		NumberOfDisplaysButton button = App.Find<NumberOfDisplaysButton>();
		DualButton[] buttons = { button.OneDisplay, button.TwoDisplays, button.ThreeDisplays };
		foreach (int wide in new[] { 2, 3, 1 })
		{
			DualButton shown = buttons.Single(b => !b.IsHidden());
			App.Tap(shown);
			Assert.Equal(wide, Screens.numberOfScreensWide);
			Assert.Equal(wide * 1024, Screens.resolution.width);
			Assert.Same(buttons[wide - 1], buttons.Single(b => !b.IsHidden()));
		}
	}

	/// <summary>
	/// Two taps in a row on the live view toggle full screen. When a move comes between the two
	/// taps, they do not toggle it back, so the state still differs from the start.
	/// </summary>
	[Fact]
	public void TwoQuickTapsOnTheLiveViewToggleFullScreen()
	{
		UIButton view = App.Find<LiveView>()._button;
		bool before = Screen.fullScreen;
		App.Input(view, POINTER_INFO.INPUT_EVENT.MOVE);
		App.Input(view, POINTER_INFO.INPUT_EVENT.TAP);
		App.Input(view, POINTER_INFO.INPUT_EVENT.TAP);
		Assert.NotEqual(before, Screen.fullScreen);

		App.Input(view, POINTER_INFO.INPUT_EVENT.MOVE);
		App.Input(view, POINTER_INFO.INPUT_EVENT.TAP);
		App.Input(view, POINTER_INFO.INPUT_EVENT.MOVE);
		App.Input(view, POINTER_INFO.INPUT_EVENT.TAP);
		Assert.NotEqual(before, Screen.fullScreen);
	}

	/// <summary>
	/// Each tap takes one frame to open or close the viewer; afterwards only the button for the
	/// opposite action is visible.
	/// </summary>
	[Fact]
	public void TheExternalDisplayOpensAndClosesAndItsButtonsSwap()
	{
		ExternalDisplayButton external = App.Find<ExternalDisplayButton>();
		App.Tap(external.turnOnButton);
		App.Frames(1);
		Assert.True(DalleliaViewerController.isShowing());
		Assert.True(external.turnOnButton.IsHidden());
		Assert.False(external.turnOffButton.IsHidden());

		App.Tap(external.turnOffButton);
		App.Frames(1);
		Assert.False(DalleliaViewerController.isShowing());
		Assert.False(external.turnOnButton.IsHidden());
		Assert.True(external.turnOffButton.IsHidden());
	}

	/// <summary>
	/// The program starts unregistered, with its welcome as the first dialog and the register
	/// button shown.
	/// </summary>
	[Fact]
	public void TheLicenceStaysInForce()
	{
		Assert.StartsWith("Welcome to Dallelia", App.FirstDialog);
		Assert.False(Engine._licenseManager.isRegistered);
		Assert.False(App.Find<RegisterButton>().IsHidden());

		// A start that has not shown the welcome yet shows it; Activate goes on to the fingerprint
		// message, and Continue posts the activation request, which cannot connect from here.
		PlayerPrefs.SetString("Welcome Message", "Enabled");
		// With the welcome preference enabled, a new licence manager welcomes again. Activate
		// replaces that dialog with the fingerprint message. Continue then sends the request, and
		// the test waits up to 60 seconds for the failure dialog.
		LicenseManager license = NewLicenseManager();
		PopupDialogBox box = (PopupDialogBox)App.Get(license, "popupMessage");
		Assert.StartsWith("Welcome to Dallelia", box.UILabel.Text);
		App.Tap(box.UIButtonRight);
		Assert.True(box == null);
		box = (PopupDialogBox)App.Get(license, "popupMessage");
		Assert.Contains("fingerprint", box.UILabel.Text);
		App.Tap(box.UIButtonRight);
		Assert.Contains("WWW Error during Activation", App.Log(() => App.Until(() => App.Get(license, "popupMessage") != null, 60f)));
		box = (PopupDialogBox)App.Get(license, "popupMessage");
		Assert.StartsWith("Dallelia could not connect", box.UILabel.Text);
		App.Tap(box.UIButtonRight);
		Assert.Null(App.Get(license, "popupMessage"));
		Assert.False(license.isRegistered);

		// The register button begins activation too.
		App.CloseDialog();
		App.Tap(App.Find<RegisterButton>());
		Assert.Contains("fingerprint", App.Dialog.UILabel.Text);
		App.Tap(App.Dialog.UIButtonLeft);
		Assert.Null(App.Dialog);

		// The next start does not welcome again; a licence file that does not verify keeps demo mode.
		Assert.Null(App.Get(NewLicenseManager(), "popupMessage"));
		File.WriteAllText(Path.Combine(Host.dataPath, "License", "license.dat"),
			"<License><Fingerprint><SmartID>id</SmartID><MAC>00-11-22-33-44-55</MAC><MEM>1024</MEM><Activated>Enabled</Activated>" +
			"<Beta>Enabled</Beta><Serial>12345678</Serial></Fingerprint><Signature>" + System.Convert.ToBase64String(new byte[256]) +
			"</Signature></License>");
		Assert.Contains("Signature Not Valid", App.Log(() => license = NewLicenseManager()));
		Assert.False(license.isRegistered);
		Assert.False(license.canLoadBetaScenes);
		Assert.Null(App.Get(license, "popupMessage"));
		File.Delete(Path.Combine(Host.dataPath, "License", "license.dat"));
	}

	/// <summary>
	/// Adds a second licence manager on its own object and gives it the engine's dialog prefab so
	/// it can show popups. The one frame lets it run its start-up before the caller checks it.
	/// </summary>
	static LicenseManager NewLicenseManager()
	{
		LicenseManager license = new GameObject("another start").AddComponent<LicenseManager>();
		license.popDialogPrefab = Engine._licenseManager.popDialogPrefab;
		App.Frames(1);
		return license;
	}

	[Fact]
	public void ARemoteInTheFileIsFoundAssignedAndShown()
	{
		WiiRemoteManager manager = App.Find<WiiRemoteManager>();
		RoleManager roles = App.Find<RoleManager>();
		// A remote listed for App.Remotes is found within about two seconds, added to the pool and
		// placed on a role list. Its status slot sits at the same index as the remote's place in
		// the pool.
		App.Remotes("7 00:00:00:00:00:07 none 0 0 0 0 0 0 0.3");
		App.Seconds(2.1f);
		WiiRemote remote = WiiRemoteManager._WiiRemotePool.Single(r => r.MAC == 7);
		Assert.Contains(roles.roleGUIs, list => list.remote == remote);
		WiiRemoteGUI slot = manager._remoteGUIs[WiiRemoteManager._WiiRemotePool.IndexOf(remote)];
		Assert.Equal("Connected", slot._bluetoothGUI.GetCurAnim().name);
		Assert.Equal("Battery_60", slot._batteryGUI.GetCurAnim().name);
		Assert.False(slot._batteryGUI.IsHidden());

		// With no remotes listed, the remote counts as disconnected within a second: its slot
		// shows not connected and the battery is hidden.
		App.Remotes();
		App.Seconds(1.1f);
		Assert.False(remote.Connected);
		Assert.Equal("Not Connected", slot._bluetoothGUI.GetCurAnim().name);
		Assert.True(slot._batteryGUI.IsHidden());
		// Clears the role assignments so later tests start with free roles.
		foreach (InstrumentRole list in roles.roleGUIs) list.remote = null;
	}

	[Fact]
	public void RemoteStatesBecomeEventsByTheBehaviorsRules()
	{
		// A remote built after its line is listed reports a state change on its first update. The
		// d-pad reading depends on the rotation, so the same pressed direction reads as Down,
		// Left, Up and Right for the four rotations in enum order. Set copies the state, so
		// IsDifferent is false right after it.
		App.Remotes("5 00:00:00:00:00:05 Down 1.6 0 0 0 0 0 0.5");
		WiiRemote remote = new WiiRemote(5);
		App.Frames(1);
		Assert.True(remote.UpdateStates());
		var seen = new Dictionary<InstrumentBehaviorDPadRotation, string>();
		foreach (InstrumentBehaviorDPadRotation rotation in System.Enum.GetValues(typeof(InstrumentBehaviorDPadRotation)))
		{
			InstrumentBehaviorDPadEventImplementation dpad = new InstrumentBehaviorDPadEventImplementation(rotation);
			dpad.Rotation = rotation;
			Assert.True(dpad.IsDifferent(remote));
			dpad.Set(remote);
			Assert.False(dpad.IsDifferent(remote));
			seen[rotation] = dpad.Down ? "Down" : dpad.Left ? "Left" : dpad.Up ? "Up" : "Right";
		}
		Assert.Equal(new[] { "Down", "Left", "Up", "Right" }, seen.Values);

		// A drumstick is hit past a fifth of the acceleration's length of 0.33.
		InstrumentBehaviorDrumstickEventImplementation drumstick = new InstrumentBehaviorDrumstickEventImplementation();
		Assert.False(drumstick.IsDifferent(remote));
		App.Remotes("5 00:00:00:00:00:05 A 1.7 0 0 0 0 0 0.5");
		App.Frames(1);
		remote.UpdateStates();
		Assert.True(drumstick.IsDifferent(remote));
		drumstick.Set(remote);
		Assert.True(drumstick.Active);
		Assert.Equal(0.34f, drumstick.Magnitude, 4);
		InstrumentBehaviorPushButtonsEventImplementation push = new InstrumentBehaviorPushButtonsEventImplementation();
		push.Set(remote);
		Assert.True(push.Pushed);
		App.Remotes();
	}

	/// <summary>
	/// Discovery is on after start-up. Turning it off takes effect at once, while the buttons swap
	/// only about two seconds later, on the next check.
	/// </summary>
	[Fact]
	public void TheDiscoveryButtonsSwitchDiscoveryAndSwap()
	{
		DiscoveryButton discovery = App.Find<DiscoveryButton>();
		WiiRemoteManager manager = App.Find<WiiRemoteManager>();
		App.Seconds(2.1f);
		Assert.True(manager.Discovery);
		Assert.True(discovery.turnOnButton.IsHidden());
		App.Tap(discovery.turnOffButton);
		Assert.False(manager.Discovery);
		App.Seconds(2.1f);
		Assert.True(discovery.turnOffButton.IsHidden());
		Assert.False(discovery.turnOnButton.IsHidden());
		App.Tap(discovery.turnOnButton);
		Assert.True(manager.Discovery);
	}
}
