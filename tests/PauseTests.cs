/*
 * Drives pause, menu, hint, settings, music and menu-camera components through EngineHost, which
 * registers scenes, loads them, steps frames and advances simulated time. Each test passes a build
 * callback to Scene and captures the objects it creates into locals from inside that callback. It
 * then taps buttons or presses keys and checks the scene graph, PlayerPrefs, Time.timeScale, the
 * Photon connection state or the loaded level name. Where a step removes objects or changes level,
 * the test runs an extra Frame before checking, because those changes show up only after a frame.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	static void Scene(string name, System.Action build)
	{
		// "menu" and "garage" are registered with no build callback, so buttons that load them
		// have a level to switch to, and the tests only compare Application.loadedLevelName.
		EngineHost.RegisterScene("menu");
		EngineHost.RegisterScene("garage");
		EngineHost.RegisterScene(name, build);
		EngineHost.LoadScene(name);
		// One frame after loading, so the first assertions see the scene after one update.
		EngineHost.Frame();
	}

	[Fact]
	public void ThePausePanelOpensClosesAndLeavesForTheMenu()
	{
		// Assigned inside the build callback, which runs during Scene, so it is set by the time
		// the test body continues.
		RCC_Camera camera = null;
		Scene("level1", () =>
		{
			Button<ButtonSettingsCar>("ButtonSettingsCar");
			Button<CameraChange>("CameraChange");
			camera = Obj("PlayerCamera").AddComponent<RCC_Camera>();
		});
		var settings = GameObject.Find("ButtonSettingsCar");
		// The same button toggles the panel. The first tap shows UISettingsCar at once and the
		// second removes it, but the removal only shows after a Frame.
		Tap(settings);
		Assert.NotNull(GameObject.Find("UISettingsCar"));
		Tap(settings);
		EngineHost.Frame();
		Assert.Null(GameObject.Find("UISettingsCar"));
		// Escape opens the same panel as the settings button, visible one frame after the key
		// press.
		Input.KeyDown(KeyCode.Escape);
		EngineHost.Frame();
		var panel = GameObject.Find("UISettingsCar");
		Assert.NotNull(panel);
		// The Continue and Menu buttons are created as children of the opened panel once it
		// exists, and a Frame lets them initialise before they are tapped.
		Button<CarPitsLowBtn>("ButtonContinue", panel);
		Button<CarPitsLowBtn>("ButtonMenu", panel);
		EngineHost.Frame();
		Tap(GameObject.Find("ButtonContinue"));
		EngineHost.Frame();
		Assert.Null(GameObject.Find("UISettingsCar"));

		Tap(GameObject.Find("CameraChange"));
		Assert.Equal(RCC_Camera.CameraMode.FPS, camera.cameraMode);
		// The second CameraChange tap comes after the RCC_Camera's object is destroyed and has no
		// assertion; it only has to complete without throwing.
		Object.Destroy(camera.gameObject);
		EngineHost.Frame();
		Tap(GameObject.Find("CameraChange"));

		// Connecting and slowing time first makes the Menu button's reset observable. After the
		// tap the test expects Disconnected and timeScale 1 at once, and the "menu" level one
		// frame later.
		PhotonNetwork.ConnectUsingSettings("v");
		Time.timeScale = 0.5f;
		var menu = Button<CarPitsLowBtn>("ButtonMenu");
		EngineHost.Frame();
		Tap(menu.gameObject);
		Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
		Assert.Equal(1f, Time.timeScale);
		EngineHost.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void SmallButtonsGoToTheGarageAndMenuQuitAndOpenOneNickname()
	{
		// The nickname prefab is tagged so the test can count instances: two taps on NickName must
		// leave exactly one tagged panel.
		EngineHost.Prefab("UIRootNickname", root => root.tag = "NickNamePanel");
		Scene("menu2", () =>
		{
			// The LoadLevelAssync button sits under "group" and targets "garage"; its load panel
			// carries a zagr driving a progress slider.
			var garage = Button<LoadLevelAssync>("ButtonGarage", Obj("group"));
			garage.levelName = "garage";
			garage.loadPanel = Obj("loadPanel");
			garage.loadPanel.AddComponent<zagr>().missionLoadingProgressBar = Obj("bar").AddComponent<UISlider>();
			Button<GoToGarage>("GoToGarage", Obj("panel", Obj("UIRootHint")));
			Button<NickNameBTN>("NickName");
			Button<ICQUIT>("ICQUIT");
			Obj("escape").AddComponent<escapeMenu>();
		});
		Tap(GameObject.Find("NickName"));
		Tap(GameObject.Find("NickName"));
		Assert.Single(GameObject.FindGameObjectsWithTag("NickNamePanel"));

		// GoToGarage lives under UIRootHint. After the tap and one frame the whole hint root is
		// gone, and "garage" becomes the loaded level only once 2.5 seconds of simulated time have
		// passed.
		Tap(GameObject.Find("GoToGarage"));
		EngineHost.Frame();
		Assert.Null(GameObject.Find("UIRootHint"));
		EngineHost.Advance(2.5f);
		Assert.Equal("garage", Application.loadedLevelName);

		// Reloads menu2 with only an ICQUIT button; tapping it switches to "menu" after one frame.
		Scene("menu2", () => Button<ICQUIT>("ICQUIT"));
		Tap(GameObject.Find("ICQUIT"));
		EngineHost.Frame();
		Assert.Equal("menu", Application.loadedLevelName);

		Scene("menu2", () => Obj("escape").AddComponent<escapeMenu>());
		// With ShowAdpressed set, Escape on escapeMenu requests quit and leaves ShowAdpressed at 0
		// and AdsTime at -100.
		PlayerPrefs.SetInt("ShowAdpressed", 1);
		Input.KeyDown(KeyCode.Escape);
		EngineHost.Frame();
		Assert.True(EngineHost.QuitRequested);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowAdpressed"));
		Assert.Equal(-100, PlayerPrefs.GetInt("AdsTime"));
	}

	[Fact]
	public void HintsStayOnlyWhileTheirTaggedObjectWaitsAndTheCountdownRestarts()
	{
		GameObject keep = null, noTag = null, started = null;
		UILabel label = null;
		GameManager manager = null;
		Scene("level1", () =>
		{
			// Tagged GameManager, so the first DestroyIfNoTag finds its tag in the scene and
			// survives, while the one asking for GameManagerRace finds none and is destroyed.
			manager = Obj("GameManager", null, "GameManager").AddComponent<GameManager>();
			manager.Tutorial = true;
			// The second scene below repeats this hint with canStartNow left at its field default
			// and no countdown, and there the hint is destroyed.
			manager.canStartNow = false;
			keep = Obj("hint");
			keep.AddComponent<DestroyIfNoTag>().Tag = "GameManager";
			noTag = Obj("hint2");
			noTag.AddComponent<DestroyIfNoTag>().Tag = "GameManagerRace";
			var c = Obj("count").AddComponent<CountDown>();
			c.myLabel = label = c.gameObject.AddComponent<UILabel>();
			// With myTimer 1.5 the label reads "1" after the first frame and "9" once the 1.5 s
			// have run out.
			c.myTimer = 1.5f;
		});
		EngineHost.Frame();
		Assert.True(keep);
		Assert.False(noTag);
		Assert.Equal("1", label.text);
		EngineHost.Advance(1.5f);
		Assert.Equal("9", label.text);

		Scene("level1", () =>
		{
			manager = Obj("GameManager", null, "GameManager").AddComponent<GameManager>();
			manager.Tutorial = true;
			started = Obj("hint");
			started.AddComponent<DestroyIfNoTag>().Tag = "GameManager";
		});
		EngineHost.Frame();
		Assert.False(started);

		// In level100 the hint is gone after Scene's single frame, even though an object tagged
		// GameManagerRace exists; that object carries no manager component.
		Scene("level100", () =>
		{
			Obj("GameManagerRace", null, "GameManagerRace");
			keep = Obj("hint");
			keep.AddComponent<DestroyIfNoTag>().Tag = "GameManagerRace";
		});
		Assert.False(keep);
	}

	[Fact]
	public void SettingsTogglesShowAndStoreTheirState()
	{
		// Set before load. TREE 1 makes NatureEnable hide the tree on load and makes TREEYES show
		// its Blue2 child, while VIBRO 1 makes VIBROYES show Blue1.
		PlayerPrefs.SetInt("TREE", 1);
		PlayerPrefs.SetInt("VIBRO", 1);
		var toggles = new System.Collections.Generic.Dictionary<string, PitstopControls>();
		GameObject tree = null, buttons = null, handbrake = null, lever = null;
		Scene("level1", () =>
		{
			tree = Obj("tree");
			tree.AddComponent<NatureEnable>();
			Obj("rain", null, "Rain");
			buttons = Obj("Buttons");
			var mobile = Obj("mobile").AddComponent<RCC_MobileButtons>();
			mobile.handbrakeButton = handbrake = Obj("handbrake", mobile.gameObject);
			lever = Obj("ruchnik");
			lever.AddComponent<EVP.ruchnik>();
			var panel = Obj("settings");
			// The panel starts inactive, and the test expects every indicator to be correct as
			// soon as the panel is switched on.
			panel.SetActive(false);
			foreach (var name in new[] { "TREEYES", "TREENO", "RAINYES", "RAINNO", "MUSICYES", "MUSICNO", "VIBROYES", "VIBRONO", "HANDYES", "HANDNO", "SHADOWYES", "SHADOWNO", "ACCELEROMETER", "BUTTONS" })
			{
				var t = Button<PitstopControls>(name, panel);
				// Each toggle gets child "on" as Blue1 and "off" as Blue2, and all of them share
				// the Buttons object that the steering toggles show or hide.
				t.Blue1 = Obj("on", t.gameObject); t.Blue2 = Obj("off", t.gameObject); t.Buttons = buttons;
				toggles[name] = t;
			}
		});
		Assert.False(tree.activeSelf);
		toggles["TREEYES"].transform.parent.gameObject.SetActive(true);
		Assert.True(toggles["TREEYES"].Blue2.activeSelf);
		Assert.True(toggles["VIBROYES"].Blue1.activeSelf);
		Assert.True(toggles["HANDYES"].Blue1.activeSelf);
		Assert.True(toggles["ACCELEROMETER"].Blue2.activeSelf);

		// Tapping TREEYES stores TREE 0 and shows the tree, so TREE 1 means hidden; TREENO and
		// TREEYES then hide and show the tree again.
		Tap(toggles["TREEYES"].gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("TREE"));
		Assert.True(toggles["TREEYES"].Blue1.activeSelf);
		Assert.True(tree.activeSelf);
		Tap(toggles["TREENO"].gameObject);
		Assert.False(tree.activeSelf);
		Tap(toggles["TREEYES"].gameObject);
		Assert.True(tree.activeSelf);
		// RAINNO destroys the Rain-tagged object (visible after a Frame) and stores RAIN 1. The
		// next three taps store MUS 1, VIBRO 0 and SHADOW 1, so 1 means off for RAIN, MUS and
		// SHADOW but on for VIBRO.
		Tap(toggles["RAINNO"].gameObject);
		EngineHost.Frame();
		Assert.Null(GameObject.Find("rain"));
		Assert.Equal(1, PlayerPrefs.GetInt("RAIN"));
		Tap(toggles["MUSICNO"].gameObject);
		Tap(toggles["VIBRONO"].gameObject);
		Tap(toggles["SHADOWNO"].gameObject);
		Assert.Equal(new[] { 1, 0, 1 }, new[] { PlayerPrefs.GetInt("MUS"), PlayerPrefs.GetInt("VIBRO"), PlayerPrefs.GetInt("SHADOW") });

		// HANDNO hides the mobile handbrake button. Re-enabling the ruchnik object then makes it
		// switch itself off again, and HANDYES brings the handbrake button back.
		Tap(toggles["HANDNO"].gameObject);
		Assert.False(handbrake.activeSelf);
		lever.SetActive(false);
		lever.SetActive(true);
		Assert.False(lever.activeSelf);
		Tap(toggles["HANDYES"].gameObject);
		Assert.True(handbrake.activeSelf);

		// ACCELEROMETER turns on accelerometer steering in RCC_Settings and hides Buttons; BUTTONS
		// reverses both.
		Tap(toggles["ACCELEROMETER"].gameObject);
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False(buttons.activeSelf);
		Tap(toggles["BUTTONS"].gameObject);
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.True(buttons.activeSelf);
	}

	[Fact]
	public void MusicFadesInUnlessItIsOff()
	{
		AudioSource music = null;
		UpDownVolume fade = null;
		Scene("menu2", () =>
		{
			music = Obj("music").AddComponent<AudioSource>();
			fade = music.gameObject.AddComponent<UpDownVolume>();
			// With Tovol 0.5 the music plays from load, reaches about 0.25 after 1 s and settles
			// at 0.5 by 3 s, about 0.25 per second.
			fade.aud = music; fade.Tovol = 0.5f;
		});
		Assert.True(music.isPlaying);
		EngineHost.Advance(1f);
		Assert.InRange(music.volume, 0.24f, 0.25f);
		EngineHost.Advance(2f);
		Assert.InRange(music.volume, 0.5f, 0.505f);

		// MUS 1 is the music-off value. An UpDownVolume added after the scene's frame leaves the
		// source disabled and silent without any further frame.
		PlayerPrefs.SetInt("MUS", 1);
		Scene("menu2", () => music = Obj("music").AddComponent<AudioSource>());
		music.gameObject.AddComponent<UpDownVolume>().aud = music;
		Assert.False(music.enabled);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void MenuPanelsSlideTheCameraWhileItWatchesTheCar()
	{
		CameraMults camera = null;
		MultButtons single = null;
		GameObject vs = null, comp = null;
		Scene("menu2", () =>
		{
			// The camera starts at (0, 2, -6) and watches a car at the origin.
			camera = Obj("MenuCamera", null, null, new Vector3(0, 2, -6)).AddComponent<CameraMults>();
			camera.target = Obj("car").transform;
			var click = Obj("click");
			click.AddComponent<AudioSource>();
			single = Button<MultButtons>("single", Obj("panelMain"));
			single.OnPanel = vs = Obj("panelSingle");
			// Tapping single switches panelMain off and panelSingle on, plays the click source and
			// sends "toLeft" to the camera.
			single.soundBman = click; single.Sender = camera.gameObject; single.SenderMessage = "toLeft";
			vs.SetActive(false);
			comp = Obj("panelComp");
			comp.SetActive(false);
			var back = Button<MultButtons>("vsComp", comp);
			back.Sender = camera.gameObject;
			back.OnPanel = Obj("x");
		});
		Tap(single.gameObject);
		Assert.True(vs.activeSelf);
		Assert.False(single.transform.parent.gameObject.activeSelf);
		Assert.True(GameObject.Find("click").GetComponent<AudioSource>().isPlaying);
		// After 1.7 s the camera has slid to x = -2 and still faces the car. A zero cross product
		// between its forward vector and the direction to the origin means the two are parallel.
		EngineHost.Advance(1.7f);
		Assert.InRange(camera.transform.position.x, -2.01f, -1.99f);
		Assert.Equal(Vector3.Cross(camera.transform.forward, (Vector3.zero - camera.transform.position).normalized), Vector3.zero);

		// Activating panelComp, whose vsComp button names the camera as Sender, slides the camera
		// back to x = 0. toRight then moves it to x = 2, so each slide is 2 units.
		comp.SetActive(true);
		EngineHost.Advance(1.7f);
		Assert.InRange(camera.transform.position.x, -0.01f, 0.01f);
		camera.toRight();
		EngineHost.Advance(1.7f);
		Assert.InRange(camera.transform.position.x, 1.99f, 2.01f);
	}
}
