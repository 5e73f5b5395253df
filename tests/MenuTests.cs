/*
 * Checks menu and results buttons in small scenes built by Screen, which creates a hidden loading
 * panel, a click sound, a button group and a shop panel before running the caller's builder. Menu
 * and Results wrap Screen to add one LoadLevelAssync or LoadLevelAssyncLoose button, whose name
 * selects its behaviour. After advances simulated time and reports which scene is loaded. The
 * expected outcomes cover car ownership, Photon disconnects, Escape handling, locked results
 * buttons and the restart ad counter.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	GameObject loadPanel, group, shop, click;

	public MenuTests()
	{
		// Every scene a button may load is registered up front with no builder.
		foreach (var scene in new[] { "menu", "levels", "level7", "level8", "level70", "level71", "garage" }) EngineHost.RegisterScene(scene);
	}

	void Screen(string scene, System.Action build)
	{
		EngineHost.RegisterScene(scene, () =>
		{
			loadPanel = Obj("loadPanel");
			loadPanel.AddComponent<zagr>().missionLoadingProgressBar = Obj("bar", loadPanel).AddComponent<UISlider>();
			loadPanel.SetActive(false);
			click = Obj("click");
			click.AddComponent<AudioSource>();
			group = Obj("group");
			shop = Obj("panelShop");
			build();
		});
		EngineHost.LoadScene(scene);
		EngineHost.Frame();
	}

	LoadLevelAssync Menu(string name, string levelName, string scene = "menu")
	{
		LoadLevelAssync button = null;
		Screen(scene, () =>
		{
			button = Button<LoadLevelAssync>(name, group);
			button.levelName = levelName; button.loadPanel = loadPanel; button.soundBman = click; button.panelShop = shop;
		});
		return button;
	}

	/// <summary>
	/// The default of 2.5 s is long enough for a loading-panel load to finish.
	/// </summary>
	string After(float seconds = 2.5f) { EngineHost.Advance(seconds); return Application.loadedLevelName; }

	[Fact]
	public void PlayAsksForACarUntilOneOfTheFirstFiveIsBought()
	{
		Tap(Menu("ButtonPlay", "levels").gameObject);
		// With none of the first five cars bought, Play shows the need-car hint and keeps the menu
		// as it is.
		Assert.NotNull(Spawned("UIRootNeedCar"));
		Assert.False(loadPanel.activeSelf);
		Assert.True(group.activeSelf);
		Assert.Equal("menu", After());

		PlayerPrefs.SetInt("car3buyed", 1);
		Tap(Menu("ButtonMultiplayer", "levels").gameObject);
		Assert.True(loadPanel.activeSelf);
		Assert.False(group.activeSelf);
		Assert.True(click.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("levels", After());
	}

	[Fact]
	public void EachMenuButtonLoadsWhatItsNameSays()
	{
		PhotonNetwork.ConnectUsingSettings("v");
		// This online exit disconnects Photon and loads the menu almost at once (0.02 s).
		Tap(Menu("ButtonMenon", "menu", "level7").gameObject);
		Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
		Assert.Equal("menu", After(0.02f));

		PhotonNetwork.ConnectUsingSettings("v");
		// This restart disconnects and reloads the current scene, so the old group object is
		// destroyed.
		Tap(Menu("ButtonRestOnl", "", "level7").gameObject);
		Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
		var old = group;
		Assert.Equal("level7", After(0.02f));
		Assert.False(old);

		Tap(Menu("ButtonRestart", "", "level7").gameObject);
		Assert.True(loadPanel.activeSelf);
		old = group;
		Assert.Equal("level7", After());
		Assert.False(old);

		Tap(Menu("ButtonLevels", "levels", "level7").gameObject);
		Assert.False(group.activeSelf);
		Assert.Equal("levels", After());

		// From level7 this button loads level8, taking the level from the current scene rather
		// than from levelName.
		Tap(Menu("ButtonNext", "", "level7").gameObject);
		Assert.Equal("level8", After());

		// This button only plays its own sound and loads nothing.
		var race = Menu("raceon", "garage");
		Tap(race.gameObject);
		Assert.True(race.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("menu", After());

		Tap(Menu("ButtonGet10000", "garage").gameObject);
		// The button records a "ButtonGet10000" pref of 1 before loading the garage.
		Assert.Equal(1, PlayerPrefs.GetInt("ButtonGet10000"));
		Assert.False(group.activeSelf);
		Assert.Equal("garage", After());
	}

	[Fact]
	public void EscapePressesTheBackButtonsAndTheShopsClosesTheShop()
	{
		Menu("ButtonBackShop", "menu", "garage");
		// Escape acts on the back-shop button: it closes the shop, restores the group and loads
		// the menu.
		Input.KeyDown(KeyCode.Escape);
		EngineHost.Frame();
		Assert.False(shop.activeSelf);
		Assert.True(group.activeSelf);
		Assert.True(loadPanel.activeSelf);
		Assert.Equal("menu", After());

		// Escape is released before the next screen, and a frame without it shows the back button
		// loads nothing until Escape is pressed again.
		Input.KeyUp(KeyCode.Escape);
		Menu("ButtonBack", "menu", "garage");
		EngineHost.Frame();
		Assert.False(loadPanel.activeSelf);
		Input.KeyDown(KeyCode.Escape);
		EngineHost.Frame();
		Assert.False(group.activeSelf);
		Assert.Equal("menu", After());
	}

	LoadLevelAssyncLoose Results(string scene, string name)
	{
		LoadLevelAssyncLoose button = null;
		Screen(scene, () =>
		{
			button = Button<LoadLevelAssyncLoose>(name, group);
			// The UIButton supplies the grey disabled colour that a locked button copies onto its
			// label and sprite.
			button.gameObject.AddComponent<UIButton>().disabledColor = Color.grey;
			button.levelName = "menu"; button.loadPanel = loadPanel; button.soundBman = click;
			button.label = Obj("label", button.gameObject).AddComponent<UILabel>();
			button.znak = Obj("znak", button.gameObject);
			button.TC = Obj("tween", button.gameObject).AddComponent<TweenScale>();
			button.TC.gameObject.AddComponent<UISprite>();
		});
		return button;
	}

	[Fact]
	public void ResultsButtonsStayOffUntilTheLevelWasFinishedOnce()
	{
		var next = Results("level7", "ButtonNext");
		// While level7 has not been finished, the tap is not handled. The button turns grey, its
		// marker and tween are off, and the button component no longer exists.
		Assert.False(EngineHost.Tap(next.gameObject));
		Assert.Equal(Color.grey, next.label.color);
		Assert.Equal(Color.grey, next.TC.GetComponent<UISprite>().color);
		Assert.False(next.znak.activeSelf);
		Assert.False(next.TC.enabled);
		Assert.False(next);

		PlayerPrefs.SetInt("level7", 1);
		Tap(Results("level7", "ButtonNext").gameObject);
		Assert.True(loadPanel.activeSelf);
		Assert.False(group.activeSelf);
		Assert.Equal("level8", After());

		PlayerPrefs.SetInt("level70", 1);
		// From level70, Next also shows an interstitial before loading level71.
		Tap(Results("level70", "ButtonNext").gameObject);
		Assert.Equal(1, UM_AdManager.InterstitialShows);
		Assert.Equal("level71", After());
	}

	[Fact]
	public void EveryFourthRestartShowsAnAd()
	{
		for (int press = 1; press <= 4; press++)
		{
			PhotonNetwork.ConnectUsingSettings("v");
			Screen("level7", () => Button<ButtonRestart>("ButtonRestart", group));
			var old = group;
			Tap(GameObject.Find("ButtonRestart"));
			Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
			// Only the fourth restart shows an ad, and afterwards the RestBtn counter is back at
			// 0.
			Assert.Equal(press == 4 ? 1 : 0, UM_AdManager.InterstitialShows);
			EngineHost.Frame();
			Assert.False(old);
			Assert.Equal("level7", Application.loadedLevelName);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("RestBtn"));
	}
}
