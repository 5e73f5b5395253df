// The host's part of the game: builds its scenes in code, starts at "loadscene" and plays a level through, printing what the player sees.
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The parent is set before the position. transform.position is the world position, so the
	/// object ends at the given world point wherever its parent stands. With no position given, it
	/// lands at the origin.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null, Vector3 position = default)
	{
		var g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = position;
		return g;
	}

	/// <summary>
	/// EngineHost.Tap delivers OnPress only to an object with an enabled collider, so the box
	/// collider is what lets any object built here be tapped while it and its parents are active.
	/// </summary>
	static T Button<T>(string name, GameObject parent = null) where T : Component
	{
		var g = Obj(name, parent);
		g.AddComponent<BoxCollider>();
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// The panel starts inactive. Scenes pass it to their buttons as loadPanel, and only the
	/// loading scene switches its own panel on. The bar child carries the slider that zagr receives
	/// as missionLoadingProgressBar.
	/// </summary>
	static GameObject LoadPanel(GameObject parent = null)
	{
		var panel = Obj("loadPanel", parent);
		panel.AddComponent<zagr>().missionLoadingProgressBar = Obj("bar", panel).AddComponent<UISlider>();
		panel.SetActive(false);
		return panel;
	}

	/// <summary>
	/// Returns the same button, so a single expression can both create the button with
	/// Button&lt;T&gt; and link it.
	/// </summary>
	static T Link<T>(T button, string levelName, GameObject loadPanel) where T : LoadLevelAssync
	{
		button.levelName = levelName;
		button.loadPanel = loadPanel;
		return button;
	}

	/// <summary>
	/// EngineHost reports entry only for overlapping box colliders where one of the two is a
	/// trigger. The size therefore decides where a car counts as crossing: 10 by 4 by 1 is a thin
	/// gate across the track.
	/// </summary>
	static BoxCollider Trigger(GameObject g, Vector3 size)
	{
		var box = g.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
		return box;
	}

	/// <summary>
	/// The condition is checked before each frame, so a state that is already reached costs no
	/// frame. t grows by FrameTime (0.02) per frame whatever the time scale is, so the default
	/// limit of 30 gives up with a TimeoutException after about 1500 frames.
	/// </summary>
	static void Until(Func<bool> done, float limit = 30f)
	{
		for (float t = 0; !done(); t += EngineHost.FrameTime)
		{
			if (t > limit) throw new TimeoutException("the game did not get there");
			EngineHost.Frame();
		}
	}

	/// <summary>
	/// EngineHost.Tap refuses a missing object, an inactive object, or one without an enabled
	/// collider. Throwing here stops the run at the step that failed, not at a later and more
	/// confusing one.
	/// </summary>
	static void Tap(string name) { if (!EngineHost.Tap(GameObject.Find(name))) throw new InvalidOperationException(name + " cannot be tapped"); }

	static void Main()
	{
		// Reset also deletes all prefs, so every run starts as a first launch with no money, cars
		// or opened levels stored.
		EngineHost.Reset();
		// Prefabs are registered before any scene loads, so Resources.Load finds them from the
		// first scene's scripts onward.
		RegisterPrefabs();
		RegisterScenes();

		EngineHost.LoadScene("loadscene");
		// A load requested during a frame is carried out at that frame's end, which is when
		// loadedLevelName changes.
		Until(() => Application.loadedLevelName == "menu");
		// Awake and OnEnable ran while the new scene was built, but Start waits for the next
		// frame. This extra frame lets the scene's Start methods run before anything is read or
		// tapped; the same holds after each scene change below.
		EngineHost.Frame();
		Console.WriteLine("Loaded: " + Application.loadedLevelName);
		// A key that was never set reads as 0, so any nonzero value here was stored by the menu's
		// scripts during start-up.
		Console.WriteLine("First launch: $" + ObscuredPrefs.GetInt("PlayerMoney") + ", RP " + ObscuredPrefs.GetInt("PlayerRP"));

		Tap("ButtonGarage");
		Until(() => Application.loadedLevelName == "garage");
		EngineHost.Frame();
		// OnDragFinished, called from Start, centres Item1. With car 1 not yet owned, the cost
		// label reads "$ 10000   RP 0", because car1costRP is left at 0.
		var strip = UnityEngine.Object.FindObjectOfType<UICenterOnChild>();
		Console.WriteLine("Garage: centred " + strip.closestName + ", " + GameObject.Find("carCost").GetComponent<UILabel>().text);
		Tap("ButtonBuyCar");
		// ButtonYES belongs to the UIRootSURE prefab, so it can only be found once the previous
		// tap has put a copy of that prefab in the scene.
		Tap("ButtonYES");
		Console.WriteLine("Bought car 1: " + GameObject.Find("LabelMONEY").GetComponent<UILabel>().text + " left");
		// Advance(1.1f) runs 55 frames of 0.02 s each before the garage is left.
		EngineHost.Advance(1.1f);

		Tap("ButtonBack");
		Until(() => Application.loadedLevelName == "menu");
		EngineHost.Frame();
		Tap("ButtonPlay");
		Until(() => Application.loadedLevelName == "levels");
		EngineHost.Frame();
		PrintMap();

		Tap("level1");
		Until(() => Application.loadedLevelName == "level1");
		EngineHost.Frame();
		// "1" is the startGaragePress button. The frame after the tap lets whatever the tap set up
		// run Start before the Player-tagged car is looked up.
		Tap("1");
		EngineHost.Frame();
		var car = GameObject.FindGameObjectWithTag("Player");
		// The PlayerCar1 prefab starts with canControl false, so this line shows whether anything
		// has given control before the lights.
		Console.WriteLine("Picked car 1: " + car.name + " at the start, control " + car.GetComponent<RCC_CarControllerV3>().canControl);
		var light = GameObject.Find("svetofor").GetComponent<UISprite>();
		// The run waits for the svetofor sprite's fillAmount to reach 1, which the next print
		// treats as green.
		Until(() => light.fillAmount >= 1f);
		Console.WriteLine("Lights green: control " + car.GetComponent<RCC_CarControllerV3>().canControl + ", clock " + GameObject.Find("timer").GetComponent<UILabel>().text);

		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 15);
		var check = UnityEngine.Object.FindObjectOfType<checkCollider>();
		Until(() => check.checkeded);
		Console.WriteLine("Checkpoint passed");
		// Instantiation adds "(Clone)" to the root's name, so the end-of-level screen is found
		// under that name.
		Until(() => GameObject.Find("UIRootEndLevel(Clone)") != null);
		Console.WriteLine("Finished: level2 unlocked " + (PlayerPrefs.GetInt("OpeneDlevel2") == 1));
		// The copy's scripts got Awake when the copy was made, but their Start runs in this frame,
		// before the result labels are read.
		EngineHost.Frame();
		Console.WriteLine("Results: " + GameObject.Find("LabelMoney").GetComponent<UILabel>().text + ", RP " + GameObject.Find("LabelPlusRP").GetComponent<UILabel>().text
			+ "; totals $" + ObscuredPrefs.GetInt("PlayerMoney") + ", RP " + ObscuredPrefs.GetInt("PlayerRP"));

		Tap("ButtonLevels");
		Until(() => Application.loadedLevelName == "levels");
		EngineHost.Frame();
		PrintMap();
	}

	/// <summary>
	/// Find gives null for a level object that is not in the scene, and this line then throws.
	/// </summary>
	static void PrintMap()
	{
		foreach (var level in new[] { "level1", "level2" })
			Console.WriteLine("Map: " + level + (GameObject.Find(level).GetComponent<LevelEnter>().can ? " open" : " locked"));
	}

	/// <summary>
	/// Prefab contents stay out of the scene: their scripts get no Awake or Start until a copy is
	/// instantiated.
	/// </summary>
	static void RegisterPrefabs()
	{
		EngineHost.Prefab("UIRootSURE", root =>
		{
			var window = Obj("window", root);
			window.AddComponent<TweenScale>();
			// Both buttons point ButtonZ at the same window. In a copy, each reference is
			// redirected to the copy's own window.
			Button<ButtonSure>("ButtonYES", window).ButtonZ = window;
			Button<ButtonSure>("ButtonNO", window).ButtonZ = window;
		});
		EngineHost.Prefab("PlayerCar1", car =>
		{
			car.AddComponent<Rigidbody>().mass = 1500;
			car.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
			var controller = car.AddComponent<RCC_CarControllerV3>();
			controller.canControl = false;
			// Indices 0 to 3 are front left, front right, rear left and rear right, matching the
			// four assignments below.
			var wheels = new RCC_WheelCollider[4];
			for (int i = 0; i < 4; i++)
			{
				wheels[i] = Obj("Wheel" + i, car).AddComponent<RCC_WheelCollider>();
				wheels[i].wheelCollider = wheels[i].gameObject.AddComponent<WheelCollider>();
			}
			controller.FrontLeftWheelCollider = wheels[0]; controller.FrontRightWheelCollider = wheels[1];
			controller.RearLeftWheelCollider = wheels[2]; controller.RearRightWheelCollider = wheels[3];
			car.AddComponent<UpdateUpgrade>().carNumber = 1;
		});
		EngineHost.Prefab("UIRootEndLevel", root =>
		{
			var money = Obj("LabelMoney", root).AddComponent<UILabel>();
			// finishMoneyRP sits on LabelMoney, next to the label that Main reads the money result
			// from.
			var results = money.gameObject.AddComponent<finishMoneyRP>();
			results.labelRP = Obj("LabelPlusRP", root).AddComponent<UILabel>();
			results.TotalMoney = Obj("TotalMoney", root).AddComponent<UILabel>();
			results.TotalRP = Obj("TotalRP", root).AddComponent<UILabel>();
			// The end screen carries its own load panel, so its ButtonLevels does not rely on any
			// object of the level scene.
			Link(Button<LoadLevelAssync>("ButtonLevels", Obj("buttons", root)), "levels", LoadPanel(root));
		});
	}

	/// <summary>
	/// Each builder runs inside EngineHost.Build, so every script's Awake and OnEnable wait until
	/// the whole scene exists and its fields are wired. Build indices follow this order: loadscene
	/// 0, menu 1, garage 2, levels 3, level1 4.
	/// </summary>
	static void RegisterScenes()
	{
		EngineHost.RegisterScene("loadscene", () => LoadPanel().SetActive(true));
		EngineHost.RegisterScene("menu", () =>
		{
			Obj("Manager").AddComponent<menuMamag>();
			var panel = LoadPanel();
			var group = Obj("MenuButtons");
			Link(Button<LoadLevelAssync>("ButtonPlay", group), "levels", panel);
			Link(Button<LoadLevelAssync>("ButtonGarage", group), "garage", panel);
		});
		EngineHost.RegisterScene("garage", () =>
		{
			var scroll = Obj("Scroll View").AddComponent<UIPanel>();
			var strip = Obj("Grid", scroll.gameObject, "GameManager").AddComponent<UICenterOnChild>();
			// Items sit 400 apart along x with Item1 at 0. The clip centre is at the origin, so
			// Item1 is the nearest item.
			for (int i = 1; i <= 10; i++) Obj("Item" + i, strip.gameObject, null, new Vector3(400 * (i - 1), 0, 0));
			// Only ten items exist, so the upper bound is lowered from the default Item12.
			strip.maximumItem = "Item10";
			// Only car 1 gets a price; every other car's money and RP costs stay at 0.
			strip.car1cost = 10000;
			strip.Zamok = Obj("Zamok");
			strip.ButtonBuy = Obj("ButtonBuy");
			// The buy button is a child of ButtonBuy, which ShowCentredCar hides for an owned car.
			// A tap on it then fails.
			Button<ButtonSure>("ButtonBuyCar", strip.ButtonBuy).COC = strip;
			strip.UpgradeButtons = new[] { Obj("ButtonPLUSENGINE"), Obj("ButtonPLUSGEARBOX") };
			strip.LabelTotalMoney = Obj("LabelMONEY");
			strip.LabelTotalMoney.AddComponent<UILabel>();
			// CarUpgradeBuyed sends RefreshLabel to both label objects, so each needs a receiver
			// beside its label.
			strip.LabelTotalMoney.AddComponent<GarageMoneyRP>();
			strip.LabelTotalRP = Obj("LabelRP");
			strip.LabelTotalRP.AddComponent<UILabel>();
			strip.LabelTotalRP.AddComponent<GarageMoneyRP>();
			strip.carCostLabel = Obj("carCost").AddComponent<UILabel>();
			// ShowCentredCar plays the cost label's UITweener in both of its branches. TweenScale
			// is a UITweener, and without it GetComponent would give null there.
			strip.carCostLabel.gameObject.AddComponent<TweenScale>();
			Link(Button<LoadLevelAssync>("ButtonBack", Obj("GarageButtons")), "menu", LoadPanel());
		});
		EngineHost.RegisterScene("levels", () =>
		{
			var panel = LoadPanel();
			var click = Obj("click");
			click.AddComponent<AudioSource>();
			var map = Obj("PanelLevels");
			// panelLevels has seventeen separate fields, panelLevels1 to panelLevels17, which are
			// filled through reflection. GetField finds only public instance fields, so a name
			// that is missing or not public gives null, and SetValue then throws.
			var groups = new GameObject[17];
			for (int i = 0; i < 17; i++) groups[i] = Obj("PanelLevels" + (i + 1), map);
			var opener = map.AddComponent<panelLevels>();
			for (int i = 0; i < 17; i++) typeof(panelLevels).GetField("panelLevels" + (i + 1)).SetValue(opener, groups[i]);
			foreach (var name in new[] { "level1", "level2" })
			{
				var level = Button<LevelEnter>(name, groups[0]);
				level.loadPanel = panel;
				level.soundBman = click;
			}
			// Find works here although the builder has not finished: the objects already exist,
			// only their Awake is deferred.
			Obj("zamok", GameObject.Find("level2")).AddComponent<disableZamok>();
		});
		EngineHost.RegisterScene("level1", () =>
		{
			Obj("SpawnPoint", null, "SpawnPoint");
			var manager = Obj("GameManager", null, "GameManager").AddComponent<GameManager>();
			manager.seconds = 30; manager.MoneyForLevel = 5000; manager.RPForLevel = 20; manager.canStartNow = false;
			Obj("PlayerCamera", null, "PlayerCamera").AddComponent<RCC_Camera>();
			Obj("TempCamera", null, "TempCamera");
			var grid = Obj("grid", Obj("panel", Obj("UIRootGarage")));
			var pick = Button<startGaragePress>("1", grid);
			pick.backGR = pick.gameObject.AddComponent<UISprite>();
			var lights = Obj("lights").AddComponent<lev19svetoforTimer>();
			lights.gameObject.AddComponent<AudioSource>();
			lights.gameObject.AddComponent<UISprite>();
			lights.svetofor = Obj("svetofor", lights.gameObject);
			lights.svetofor.AddComponent<UISprite>();
			lights.timer = Obj("timer").AddComponent<UILabel>();
			// The checkpoint gate stands at z 20, halfway to the finish gate at z 40.
			Trigger(Obj("check", null, "checkCheckpoint", new Vector3(0, 0, 20)), new Vector3(10, 4, 1)).gameObject.AddComponent<checkCollider>();
			var finish = Trigger(Obj("FinishCollider", null, null, new Vector3(0, 0, 40)), new Vector3(10, 4, 1)).gameObject;
			finish.AddComponent<AudioSource>();
			finish.AddComponent<FinishEnter>();
		});
	}
}
