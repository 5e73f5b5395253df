/*
 * Checks the online drag race. Duel registers the networked car prefabs, the finished marker and
 * the scenes, then builds a GameManagerOnline with spawn points at x = -3 and x = 3, a 700 money
 * and 7 RP reward, and a finish line at z = 100. It then loads that scene, with an optional
 * callback for extra objects. PhotonServer simulates remote rooms and players joining, leaving or
 * spawning cars, so matchmaking, spawning, the start lights, winning and losing, disconnects,
 * water and payouts can be checked.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class OnlineTests : GameTest
{
	GameManagerOnline online;
	FinishDragOnline line;

	void Duel(System.Action extra = null)
	{
		EngineHost.Prefab("PlayerCar1online", c => MakeCar(c).AddComponent<PhotonView>());
		EngineHost.Prefab("PlayerCar2online", c => MakeCar(c).AddComponent<PhotonView>());
		EngineHost.Prefab("FinishedOnline", f => f.AddComponent<finishedTrueOnline>());
		EngineHost.RegisterScene("menu");
		EngineHost.RegisterScene("dragOnline", () =>
		{
			online = Obj("GameManagerOnline", null, "GameManagerOnline").AddComponent<GameManagerOnline>();
			online.SpawnPoint = Obj("SpawnPoint", null, null, new Vector3(-3, 0, 0));
			online.SpawnPoint2 = Obj("SpawnPoint2", null, null, new Vector3(3, 0, 0));
			online.MoneyForLevel = 700; online.RPForLevel = 7;
			// The finish is a 20x4x1 trigger across the track at z = 100, with a Renderer so
			// hiding it can be checked.
			line = Trigger(Obj("FinishLine", null, "FinishLine", new Vector3(0, 0, 100)), new Vector3(20, 4, 1)).gameObject.AddComponent<FinishDragOnline>();
			line.gameObject.AddComponent<Renderer>();
			online.finishonline = line;
			cam = Obj("PlayerCamera", null, "PlayerCamera").AddComponent<RCC_Camera>();
			extra?.Invoke();
		});
		EngineHost.LoadScene("dragOnline");
		EngineHost.Frame();
	}

	[Fact]
	public void MatchmakingCreatesOrFillsATwoPlayerRoom()
	{
		Duel();
		Assert.Equal(1, UM_AdManager.InterstitialLoads);
		Assert.Equal(ConnectionState.Connected, PhotonNetwork.connectionState);
		// Alone, the client creates a visible room for two players and shows the online start
		// screen.
		Assert.Equal(2, PhotonNetwork.room.maxPlayers);
		Assert.True(PhotonNetwork.room.visible);
		Assert.NotNull(Spawned("UI RootGGStartOnline"));

		PhotonNetwork.Disconnect();
		// With an open remote room, the client joins it instead; the room then holds two players
		// and is hidden.
		PhotonServer.OpenRemoteRoom("duel");
		Duel();
		Assert.Equal("duel", PhotonNetwork.room.name);
		Assert.Equal(2, PhotonNetwork.playerList.Length);
		Assert.False(PhotonNetwork.room.visible);

		PhotonNetwork.Disconnect();
		// When the server is full, the client ends disconnected with the server-busy screen.
		PhotonServer.Full = true;
		Duel();
		Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
		Assert.NotNull(Spawned("UIRootServerBusy"));
	}

	[Fact]
	public void PickingACarSpawnsItOverTheNetworkOnTheFreeSpawnPoint()
	{
		PlayerPrefs.SetInt("car1buyed", 1);
		PlayerPrefs.SetInt("car2buyed", 1);
		startGaragePressOnline one = null, two = null;
		// With car2 disabled, its bought button is black and a tap only plays its sound.
		Duel(() => { online.car2 = false; var b = CarButtons<startGaragePressOnline>(2); one = b[0]; two = b[1]; });
		Assert.Equal(new Color(0, 1, 0, 0.3f), one.backGR.color);
		Assert.Equal(new Color(0, 0, 0, 0.5f), two.backGR.color);
		Tap(two.gameObject);
		Assert.True(two.GetComponent<AudioSource>().isPlaying);
		Tap(one.gameObject);
		EngineHost.Frame();
		var car = Spawned("PlayerCar1online");
		var controller = car.GetComponent<RCC_CarControllerV3>();
		// The first car in the room is expected at SpawnPoint2 (x = 3). It is owned by this
		// client, has a manual gearbox in neutral and no control, is followed by the camera and
		// waits for the opponent.
		Assert.Equal(new Vector3(3, 0, 0), car.transform.position);
		Assert.True(car.GetComponent<PhotonView>().isMine);
		Assert.False(controller.automaticGear);
		Assert.True(controller.neutral);
		Assert.False(controller.canControl);
		Assert.Same(controller, cam.playerCar);
		Assert.NotNull(Spawned("RCCNGUIwaitingOpponent"));
		Assert.Null(GameObject.Find("UIRootGarage"));

		Duel(() => one = CarButtons<startGaragePressOnline>(1)[0]);
		// With the opponent's car already on x = 3, this client's car takes the other point at x =
		// -3 and gets the race UI.
		var remote = PhotonServer.SpawnRemote("PlayerCar2online", new Vector3(3, 0, 0), Quaternion.identity, PhotonServer.RemoteJoins());
		remote.GetComponent<RCC_CarControllerV3>().canControl = false;
		var freeRoam = Car("freeRoam");
		Object.Destroy(freeRoam);
		EngineHost.Frame();
		Tap(one.gameObject);
		EngineHost.Frame();
		Assert.Equal(new Vector3(-3, 0, 0), Spawned("PlayerCar1online").transform.position);
		Assert.NotNull(Spawned("RCCNGUIonline"));

		PhotonNetwork.ConnectUsingSettings("v");
		Duel(() => CarButtons<startGaragePressOnline>(1));
		// Escape in the online garage disconnects and returns to the menu.
		Input.KeyDown(KeyCode.Escape);
		EngineHost.Frame();
		Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void WhenTheOpponentArrivesTheLightsStartTheDuel()
	{
		UISprite light = null;
		GameObject ui = null;
		Duel(() =>
		{
			Obj("waiting", null, "waitingOpponent");
			ui = Obj("RCCNGUIonline");
			var l = Obj("lights", ui).AddComponent<lev19svetoforTimerOnline>();
			l.gameObject.AddComponent<AudioSource>();
			l.gameObject.AddComponent<UISprite>();
			l.svetofor = Obj("svetofor", l.gameObject);
			light = l.svetofor.AddComponent<UISprite>();
			Obj("start", ui).AddComponent<RemoveWaitingOpponent>();
			Car("mine").GetComponent<RCC_CarControllerV3>().canControl = false;
			Car("theirs").GetComponent<RCC_CarControllerV3>().canControl = false;
		});
		EngineHost.Frame();
		// The scene start marks the race as started and removes the waiting object. The lights
		// then fill as offline (0.3 at 1.5 s), both cars get control at full fill, and the race UI
		// is destroyed about 3 s later.
		Assert.True(line.Started);
		Assert.Null(GameObject.Find("waiting"));
		EngineHost.Advance(1.5f);
		Assert.Equal(0.3f, light.fillAmount);
		while (light.fillAmount < 1f) EngineHost.Frame();
		Assert.All(Object.FindObjectsOfType<RCC_CarControllerV3>(), c => Assert.True(c.canControl));
		EngineHost.Advance(3.1f);
		Assert.False(ui);
	}

	[Fact]
	public void TheFirstCarOverTheLineWinsOrLosesForThisClient()
	{
		Duel();
		var remote = PhotonServer.RemoteJoins();
		// This client's car starts 1 m before the line and the opponent's 10 m behind, so two
		// frames are enough for this client to cross first.
		var mine = PhotonNetwork.Instantiate("PlayerCar1online", new Vector3(0, 0, 99), Quaternion.identity, 0);
		var theirs = PhotonServer.SpawnRemote("PlayerCar2online", new Vector3(5, 0, 90), Quaternion.identity, remote);
		EngineHost.Frame();
		EngineHost.Frame();
		// The first crossing closes the line: collider and renderer off and the engine stopped.
		Assert.True(line.Finished);
		Assert.False(line.GetComponent<BoxCollider>().enabled);
		Assert.False(line.GetComponent<Renderer>().enabled);
		Assert.False(mine.GetComponent<RCC_CarControllerV3>().engineRunning);
		// The win screen comes 1.6 s after the crossing, with the opponent braked and out of
		// control and an interstitial shown. Photon disconnects half a second later and both cars
		// are gone 2.1 s after that.
		EngineHost.Advance(1.6f);
		Assert.NotNull(Spawned("UIRootEndLevelRaceOnline"));
		Assert.False(theirs.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Equal(1f, theirs.GetComponent<RCC_CarControllerV3>().brakeInput);
		Assert.Equal(1, UM_AdManager.InterstitialShows);
		Assert.Equal(ConnectionState.Connected, PhotonNetwork.connectionState);
		EngineHost.Advance(0.5f);
		Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
		EngineHost.Advance(2.1f);
		Assert.False(mine);
		Assert.False(theirs);

		PhotonNetwork.ConnectUsingSettings("v");
		Duel();
		// When only the opponent crosses, this client gets the losing screen.
		PhotonServer.SpawnRemote("PlayerCar2online", new Vector3(5, 0, 99), Quaternion.identity, PhotonServer.RemoteJoins());
		EngineHost.Advance(1.6f);
		Assert.NotNull(Spawned("UIRootEndLevelRaceLOOSEDRAG"));
	}

	[Fact]
	public void AnOpponentLeavingMidRaceIsAWinAndBeforeTheStartReopensTheRoom()
	{
		Duel();
		var remote = PhotonServer.RemoteJoins();
		// An opponent leaving before the start makes the room visible again for matchmaking.
		PhotonNetwork.room.visible = false;
		PhotonServer.Leaves(remote);
		Assert.True(PhotonNetwork.room.visible);

		remote = PhotonServer.RemoteJoins();
		// Leaving after the start counts as a win with the opponent-disconnected notice, this
		// client's car loses control, and the ad counter on GoogleMobileAd is the one that moves.
		line.Started = true;
		var car = Car("mine");
		PhotonServer.Leaves(remote);
		EngineHost.Advance(1.6f);
		Assert.NotNull(Spawned("UIRootOpponentDisconnected"));
		Assert.NotNull(Spawned("UIRootEndLevelRaceOnline"));
		Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Equal(1, GoogleMobileAd.InterstitialShows);

		Duel();
		line.Started = true;
		// A disconnect event for this client's own player gives the losing screen without the
		// opponent notice.
		online.OnPhotonPlayerDisconnected(PhotonNetwork.player);
		EngineHost.Advance(1.6f);
		Assert.NotNull(Spawned("UIRootEndLevelRaceLOOSE"));
		Assert.Null(Spawned("UIRootOpponentDisconnected"));
	}

	[Fact]
	public void WaterOnlineSendsThisClientBackAndOnlyShowsTheAdForTheOther()
	{
		Duel(() =>
		{
			var water = Trigger(Obj("water", null, null, new Vector3(0, -1, 50)), new Vector3(20, 1, 20)).gameObject;
			water.AddComponent<waterEnterOnline>();
		});
		// A plain crate in the water shows no ad, so only cars count.
		Obj("crate", null, null, new Vector3(0, -1, 50)).AddComponent<BoxCollider>();
		EngineHost.Frame();
		Assert.Equal(0, UM_AdManager.InterstitialShows);
		var remote = PhotonServer.RemoteJoins();
		// The opponent's car in the water shows an ad and takes its control, while this client
		// stays connected.
		var theirs = PhotonServer.SpawnRemote("PlayerCar2online", new Vector3(0, -1, 50), Quaternion.identity, remote);
		EngineHost.Frame();
		Assert.Equal(1, UM_AdManager.InterstitialShows);
		Assert.False(theirs.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Equal(ConnectionState.Connected, PhotonNetwork.connectionState);

		var old = online;
		// This client's own car in the water disconnects, shows a second ad and reloads
		// dragOnline, destroying the old manager.
		PhotonNetwork.Instantiate("PlayerCar1online", new Vector3(0, -1, 50), Quaternion.identity, 0);
		EngineHost.Frame();
		Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
		Assert.Equal(2, UM_AdManager.InterstitialShows);
		Assert.False(old);
		Assert.Equal("dragOnline", Application.loadedLevelName);
	}

	[Fact]
	public void OnlineResultsPayTheFullRewardEveryTime()
	{
		UILabel total = null;
		for (int finish = 1; finish <= 2; finish++)
		{
			Duel(() =>
			{
				var results = Obj("LabelMoney").AddComponent<UILabel>().gameObject.AddComponent<finishMoneyRPRACEonline>();
				results.labelRP = Obj("LabelPlusRP").AddComponent<UILabel>();
				results.TotalMoney = total = Obj("TotalMoney").AddComponent<UILabel>();
				results.TotalRP = Obj("TotalRP").AddComponent<UILabel>();
			});
			// Unlike offline replays, every online finish pays the full 700 money and 7 RP, so two
			// finishes give 1400 and 14.
			Assert.Equal(700 * finish, ObscuredPrefs.GetInt("PlayerMoney"));
			Assert.Equal(7 * finish, ObscuredPrefs.GetInt("PlayerRP"));
		}
		Assert.Equal("+ $700", GameObject.Find("LabelMoney").GetComponent<UILabel>().text);
		// The total label shows "$1400" two seconds after the results appear.
		EngineHost.Advance(2f);
		Assert.Equal("$1400", total.text);
	}
}
