/*
 * Assembles the program's object tree in code and hands it to Host.Load. Build makes the engine
 * object, attaches each manager, panel and control as a named child, and fills the reference
 * fields that join them. Only then does it load the root. Helpers do the repeated work: Child and
 * Add make a named object holding one component, Button binds a control to a method named by a
 * string, and the template builders start from Host.Asset and give each template the child
 * sprites, labels and buttons its fields expect. Templates are built once and shared wherever they
 * are assigned.
 */
using UnityEngine;

/// <summary>
/// The start: builds in code the engine scene that created and wired the program's objects, then
/// loads it. Every object hangs under the engine's, which keeps them all across level loads.
/// </summary>
public static class MainScene
{
	/// <summary>
	/// Parenting ties the new object's transform to its parent's, so it moves with the parent; the
	/// name is only a label.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Each component gets its own object, and callers reach that object through the returned
	/// component's gameObject.
	/// </summary>
	static T Add<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	// A button that runs the named method of script when pressed.
	static T Button<T>(GameObject parent, string name, MonoBehaviour script, string method) where T : UIButton
	{
		// The binding is a string: on a tap, AutoSpriteControlBase.OnInput calls Invoke on the
		// script with this name, so a renamed method goes unnoticed until the button is pressed.
		T button = Add<T>(parent, name);
		button.scriptWithMethodToInvoke = script;
		button.methodToInvoke = method;
		return button;
	}

	static T Prefab<T>(string name) where T : Component
	{
		// Unlike Add, the object comes from Host.Asset and is not parented here.
		return Host.Asset(name).AddComponent<T>();
	}

	static IconLabel Label(GameObject parent)
	{
		IconLabel label = Add<IconLabel>(parent, "Label");
		label.spriteText = Add<SpriteText>(label.gameObject, "Text");
		label.spriteIcon = Add<PackedSprite>(label.gameObject, "Icon");
		return label;
	}

	static GameObject Behavior<T>() where T : InstrumentBehavior
	{
		// The name passed to Host.Asset is the type's name, for example InstrumentBehaviorDPad.
		T item = Prefab<T>(typeof(T).Name);
		item.actor = Add<SimpleSprite>(item.gameObject, "Actor");
		item.behavior = Add<PackedSprite>(item.gameObject, "Behavior");
		item.backdrop = Add<PackedSprite>(item.gameObject, "Backdrop");
		return item.gameObject;
	}

	static GameObject Popup()
	{
		PopupDialogBox box = Prefab<PopupDialogBox>("Popup Dialog");
		box.UILabel = Add<SpriteText>(box.gameObject, "Message");
		// The box is its own target: a tap on Left runs its onLeft, and a tap on Right runs its
		// onRight.
		box.UIButtonLeft = Button<DualButton>(box.gameObject, "Left", box, "onLeft");
		box.UIButtonRight = Button<DualButton>(box.gameObject, "Right", box, "onRight");
		return box.gameObject;
	}

	static GameObject SceneTile(string name)
	{
		ListItem tile = Prefab<ListItem>(name);
		tile.iconLabel = Label(tile.gameObject);
		return tile.gameObject;
	}

	static GameObject FrameTile()
	{
		FrameTile tile = Prefab<FrameTile>("Frame Tile");
		tile.image = Add<SimpleSprite>(tile.gameObject, "Image");
		// The active and inactive buttons both run TileSelected, so a tap reaches the tile
		// whichever of the two is tapped.
		tile.activeButton = Button<DualButton>(tile.gameObject, "Active", tile, "TileSelected");
		tile.inactiveButton = Button<DualButton>(tile.gameObject, "Inactive", tile, "TileSelected");
		return tile.gameObject;
	}

	static GameObject FloatRangePrefab()
	{
		FloatRangeGUI control = Prefab<FloatRangeGUI>("Float Range");
		control.label = Add<SpriteText>(control.gameObject, "Label");
		SliderWithPopupLabel slider = Add<SliderWithPopupLabel>(control.gameObject, "Slider");
		// UISlider maps a press to (local x + width / 2) / width, so with width 10 a press at
		// local x -5 gives 0, at 0 gives 0.5 and at 5 gives 1.
		slider.width = 10f;
		slider._labelBG = Add<HideablePackedSprite>(slider.gameObject, "Popup");
		slider._label = Add<HideableSpriteText>(slider.gameObject, "Popup Text");
		control._slider = slider;
		return control.gameObject;
	}

	static GameObject ColorPickerPrefab()
	{
		ColorPickerGUI control = Prefab<ColorPickerGUI>("Color Picker");
		control.label = Add<SpriteText>(control.gameObject, "Label");
		control._slider = Add<UISlider>(control.gameObject, "Hue");
		control._slider.width = 10f;
		control._quad = Add<ColorPickerQuad>(control.gameObject, "Quad");
		// Each quad draws with a new material made from a shader looked up by name, one material
		// for each template built.
		control._quad.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Color Picker Quad"));
		control._quad.cursor = Add<PackedSprite>(control._quad.gameObject, "Cursor");
		control._swatch = Add<ColorPickerSwatch>(control.gameObject, "Swatch");
		control._swatch.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Color Swatch"));
		control._listener = Add<UIButton>(control.gameObject, "Listener");
		// A 10 by 10 button spans from TopLeft (-5, 5) to BottomRight (5, -5) around its centre.
		control._listener.width = 10f;
		control._listener.height = 10f;
		return control.gameObject;
	}

	static GameObject BoolPrefab()
	{
		BoolGUIComponent control = Prefab<BoolGUIComponent>("Bool");
		control.label = Add<SpriteText>(control.gameObject, "Label");
		// The On button runs SetToFalse and the Off button runs SetToTrue, so each button switches
		// the value away from its own state.
		control.onButton = Button<DualButton>(control.gameObject, "On", control, "SetToFalse");
		control.offButton = Button<DualButton>(control.gameObject, "Off", control, "SetToTrue");
		return control.gameObject;
	}

	static GameObject EnumPrefab(int choices)
	{
		EnumGUIComponent control = Prefab<EnumGUIComponent>("Enum");
		control.label = control.Label = Add<SpriteText>(control.gameObject, "Label");
		control.enumRadioButtons = new EnumRadioButton[choices];
		for (int i = 0; i < choices; i++)
		{
			EnumRadioButton radio = Add<EnumRadioButton>(control.gameObject, "Choice " + (i + 1));
			// Group points each choice back to its control, and both of a choice's buttons run its
			// ButtonPress; choices are numbered from 1.
			radio.Group = control;
			radio.OnButton = Button<DualButton>(radio.gameObject, "On", radio, "ButtonPress");
			radio.OffButton = Button<DualButton>(radio.gameObject, "Off", radio, "ButtonPress");
			radio.Label = Add<SpriteText>(radio.gameObject, "Label");
			control.enumRadioButtons[i] = radio;
		}
		return control.gameObject;
	}

	static GameObject StringPrefab()
	{
		StringGUI control = Prefab<StringGUI>("String");
		control.label = Add<SpriteText>(control.gameObject, "Label");
		control._field = Add<UITextField>(control.gameObject, "Field");
		return control.gameObject;
	}

	static GameObject ResolutionItem(string name)
	{
		ResolutionSelectionOptionItem item = Prefab<ResolutionSelectionOptionItem>(name);
		item.Label = Add<SpriteText>(item.gameObject, "Label");
		return item.gameObject;
	}

	/// <summary>Builds the program's objects, loads them and returns the engine's object.</summary>
	public static GameObject Build()
	{
		// Every manager and panel below becomes a child of this object, except the templates made
		// through Prefab.
		GameObject root = Host.Asset("Engine");
		Engine engine = root.AddComponent<Engine>();
		engine.livePreviewCanvas = Child(root, "Live Preview Canvas");
		// A 10 by 7.5 scale gives the canvas a 4:3 shape.
		engine.livePreviewCanvas.transform.localScale = new Vector3(10f, 7.5f, 1f);
		engine.liveViewMaterial = new Material(Shader.Find("Live View"));
		engine.liveViewMaterial.SetTexture("_DalleliaRenderTex", null);
		engine.dalleliaCameraMaterial = new Material(Shader.Find("Dallelia Camera"));
		Add<Camera>(root, "Camera").gameObject.AddComponent<SyphonServer>();

		LicenseManager license = Add<LicenseManager>(root, "License Manager");
		// The license manager gets the popup template, and the engine keeps a reference to that
		// manager.
		license.popDialogPrefab = Popup();
		engine._licenseManager = license;

		RoleManager roles = Add<RoleManager>(root, "Role Manager");
		engine._roleManager = roles;
		// Order matters: the code below takes behaviors[9] as the custom template and maps indexes
		// 0 to 9 onto the role fields, so reordering this list would cross them.
		GameObject[] behaviors = {
			Behavior<InstrumentBehaviorDPad>(), Behavior<InstrumentBehaviorDrumstick>(), Behavior<InstrumentBehaviorKnob>(),
			Behavior<InstrumentBehaviorOneTwo>(), Behavior<InstrumentBehaviorPlusMinus>(), Behavior<InstrumentBehaviorPushButtons>(),
			Behavior<InstrumentBehaviorGyro>(), Behavior<InstrumentBehaviorAccel>(), Behavior<InstrumentBehaviorPointer>(),
			Behavior<InstrumentBehaviorCustom>() };
		// Only the custom template gets the extra Custom Behavior sprite.
		InstrumentBehaviorCustom custom = behaviors[9].GetComponent<InstrumentBehaviorCustom>();
		custom.customBehavior = Add<SimpleSprite>(custom.gameObject, "Custom Behavior");
		// All four roles share the same ten template objects rather than copies of them.
		roles.roleGUIs = new InstrumentRole[4];
		for (int i = 0; i < roles.roleGUIs.Length; i++)
		{
			InstrumentRole list = Add<InstrumentRole>(roles.gameObject, "Role " + (i + 1));
			list.Instrument_Behavior_Dpad_Prefab = behaviors[0];
			list.Instrument_Behavior_Drumstick_Prefab = behaviors[1];
			list.Instrument_Behavior_Knob_Prefab = behaviors[2];
			list.Instrument_Behavior_One_Two_Prefab = behaviors[3];
			list.Instrument_Behavior_Plus_Minus_Prefab = behaviors[4];
			list.Instrument_Behavior_Push_Buttons_Prefab = behaviors[5];
			list.Instrument_Behavior_Gyro_Pointer_Prefab = behaviors[6];
			list.Instrument_Behavior_Accelerometer_Prefab = behaviors[7];
			list.Instrument_Behavior_Pointer_Prefab = behaviors[8];
			list.Instrument_Behavior_Custom_Wiimote_Prefab = behaviors[9];
			roles.roleGUIs[i] = list;
		}

		WiiRemoteManager remotes = Add<WiiRemoteManager>(root, "Remote Manager");
		// The remote manager is handed the same role manager that the engine holds.
		remotes._roleManager = roles;
		// Four remote slots, each with its own Bluetooth, battery and remote indicators.
		remotes._remoteGUIs = new WiiRemoteGUI[4];
		for (int i = 0; i < remotes._remoteGUIs.Length; i++)
		{
			WiiRemoteGUI slot = Add<WiiRemoteGUI>(remotes.gameObject, "Remote " + (i + 1));
			slot._bluetoothGUI = Add<BluetoothIndicator>(slot.gameObject, "Bluetooth");
			slot._batteryGUI = Add<WiiRemoteBattery>(slot.gameObject, "Battery");
			slot._remoteGUI = Add<WiiRemoteIndicator>(slot.gameObject, "Remote");
			remotes._remoteGUIs[i] = slot;
		}
		DiscoveryButton discovery = Add<DiscoveryButton>(root, "Discovery");
		discovery.manager = remotes;
		discovery.turnOnButton = Button<UIButton>(discovery.gameObject, "Turn On", discovery, "EnableDiscovery");
		discovery.turnOffButton = Button<UIButton>(discovery.gameObject, "Turn Off", discovery, "DisableDiscovery");
		// Hidden controls ignore input in OnInput, so at start only Turn On responds.
		discovery.turnOffButton.Hide(true);

		ItemList library = Add<ItemList>(root, "Scene Library");
		// The odd and even tiles are separate templates, made by the same builder under different
		// names.
		library.tileOdd = SceneTile("Scene Tile Odd");
		library.tileEven = SceneTile("Scene Tile Even");

		SceneTimeline timeline = Add<SceneTimeline>(root, "Scene Timeline");
		timeline.label = Label(timeline.gameObject);
		timeline.tile = FrameTile();

		ConfigurationArea configuration = Add<ConfigurationArea>(root, "Configuration");
		configuration.floatRangePrefab = FloatRangePrefab();
		// Angle ranges reuse the float range template object.
		configuration.angleRangePrefab = configuration.floatRangePrefab;
		configuration.colorPrefab = ColorPickerPrefab();
		configuration.boolPrefab = BoolPrefab();
		// Only index 4 holds a template, one with four choices; the other entries stay null.
		configuration.enumPrefabs = new GameObject[] { null, null, null, null, EnumPrefab(4) };
		configuration.stringPrefab = StringPrefab();
		configuration.parameterList = Add<UIScrollList>(configuration.gameObject, "Parameters");
		// Reset is not stored anywhere; its method binding alone connects it to ResetParameters.
		Button<UIButton>(configuration.gameObject, "Reset", configuration, "ResetParameters");

		ResolutionSelectionPanel resolution = Add<ResolutionSelectionPanel>(root, "Resolution");
		resolution.Options = new string[] { "800x600", "1024x768", "1152x864", "1280x720", "1280x800", "1280x1024", "1440x900", "1600x1200", "1920x1080" };
		resolution.list = Add<ResolutionSelectionScrollList>(resolution.gameObject, "Options");
		resolution.list.prefabOdd = ResolutionItem("Resolution Odd");
		resolution.list.prefabEven = ResolutionItem("Resolution Even");
		// The last item has its own template besides the odd and even ones.
		resolution.list.prefabLast = ResolutionItem("Resolution Last");
		Button<UIButton>(resolution.gameObject, "Show", resolution, "ShowSelection");
		Add<ResolutionResultLabel>(root, "Output Resolution");
		Add<ResolutionSelectionLabel>(root, "Screen Resolution");

		NumberOfDisplaysButton displays = Add<NumberOfDisplaysButton>(root, "Number Of Displays");
		// Each display count has its own button and its own handler method.
		displays.OneDisplay = Button<DualButton>(displays.gameObject, "One", displays, "OneDisplayClicked");
		displays.TwoDisplays = Button<DualButton>(displays.gameObject, "Two", displays, "TwoDisplaysClicked");
		displays.ThreeDisplays = Button<DualButton>(displays.gameObject, "Three", displays, "ThreeDisplaysClicked");

		ExternalDisplayButton external = Add<ExternalDisplayButton>(root, "External Display");
		external.turnOnButton = Button<UIButton>(external.gameObject, "Turn On", external, "EnableDisplay");
		external.turnOffButton = Button<UIButton>(external.gameObject, "Turn Off", external, "DisableDisplay");
		// As with discovery, Turn Off starts hidden.
		external.turnOffButton.Hide(true);

		RegisterButton register = Add<RegisterButton>(root, "Register");
		// The component is bound as its own target directly, without Button, because it is the
		// control itself rather than a child of one.
		register.scriptWithMethodToInvoke = register;
		register.methodToInvoke = "Register";
		// The register control and the engine share a single license manager.
		register.licenseManager = license;

		LiveView live = Add<LiveView>(root, "Live View");
		// View, button and backdrop are separate children of the live view.
		live._view = Add<UIPanel>(live.gameObject, "View");
		live._button = Add<UIButton>(live.gameObject, "Button");
		live._backdrop = Add<PackedSprite>(live.gameObject, "Backdrop");

		ExpandCollapseButton expand = Add<ExpandCollapseButton>(root, "Expand Collapse");
		expand.panel = Add<UIBistateInteractivePanel>(expand.gameObject, "Panel");
		expand.expandedButton = Button<UIButton>(expand.gameObject, "Expand", expand, "Expand");
		expand.collapsedButton = Button<UIButton>(expand.gameObject, "Collapse", expand, "Collapse");
		// Collapse starts hidden, so of these two buttons only Expand responds.
		expand.collapsedButton.Hide(true);

		// Load runs only after every reference above has been set.
		Host.Load(root);
		return root;
	}
}
