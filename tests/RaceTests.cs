/*
 * Covers the race flow: GameManagerRace spawning, the garage car pick in each race mode, the start
 * lights, finish results, payouts, tug joints and opponent paint. RaceScene registers "menu" and
 * "level100", then builds the named scene around a RaceManager tagged GameManagerRace. That scene
 * has three spawn points, fixed payouts, a PlayerCamera-tagged RCC_Camera kept in cam and a
 * TempCamera. RaceScene then runs the optional extra callback, so callers can configure race
 * before the scene's first frame. Garage hands the current manager to its mode callback, and
 * outcomes are read from tags, clone names, PlayerPrefs and ObscuredPrefs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using RGSK;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Set while the scene builds; it holds only the RaceManager of the most recent RaceScene.
	/// </summary>
	RaceManager race;

	void RaceScene(string name, System.Action extra = null)
	{
		EngineHost.RegisterScene("menu");
		EngineHost.RegisterScene("level100");
		EngineHost.RegisterScene(name, () =>
		{
			race = Obj("RaceManager", null, "GameManagerRace").AddComponent<RaceManager>();
			race.spawnpoints = new[] { Obj("sp0").transform, Obj("sp1", null, null, new Vector3(5, 0, 0)).transform, Obj("sp2", null, null, new Vector3(10, 0, 0)).transform };
			// The payout test depends on these values: 800 money and 8 RP for a first win, and 300
			// money and 3 RP for the tugofwarANDdrag and raceMult modes.
			race.MoneyForLevel = 800; race.RPForLevel = 8; race.MoneyForLevelMult = 300; race.RPForLevelMult = 3;
			cam = Obj("PlayerCamera", null, "PlayerCamera").AddComponent<RCC_Camera>();
			Obj("TempCamera", null, "TempCamera");
			extra?.Invoke();
		});
		EngineHost.LoadScene(name);
		EngineHost.Frame();
	}

	[Fact]
	public void GameManagerRaceSpawnsThePlayerAndFasterAiOpponents()
	{
		// The player prefab carries an RCC_AICarController and the rival's is disabled. This
		// checks that spawning strips AI from the player and switches it on for opponents.
		var player = EngineHost.Prefab("PlayerCar2", c => MakeCar(c).AddComponent<RCC_AICarController>());
		var rival = EngineHost.Prefab("PlayerCar7", c => MakeCar(c).AddComponent<RCC_AICarController>().enabled = false);
		// Edits the registered prefab itself; the spawned opponents are expected at 600 instead of
		// this 400.
		rival.GetComponent<RCC_CarControllerV3>().engineTorque = 400;
		GameObject[] points = null;
		EngineHost.RegisterScene("level3", () =>
		{
			var manager = Obj("GameManagerRace").AddComponent<GameManagerRace>();
			manager.PlayerCar = player; manager.OpponentCars = new[] { rival };
			manager.SpawnPoints = points = new[] { Obj("sp0", null, null, new Vector3(0, 0, 1)), Obj("sp1", null, null, new Vector3(5, 0, 0)), Obj("sp2", null, null, new Vector3(10, 0, 0)) };
		});
		EngineHost.LoadScene("level3");
		// One rival prefab fills both remaining points, Opponent1 at sp1 and Opponent2 at sp2,
		// each named and tagged alike. The player lands on sp0 at (0, 0, 1), no car is
		// controllable yet, and every spawn point ends inactive.
		EngineHost.Advance(0.1f);
		var car = Spawned("PlayerCar2");
		Assert.Equal(new Vector3(0, 0, 1), car.transform.position);
		Assert.Null(car.GetComponent<RCC_AICarController>());
		Assert.False(car.GetComponent<RCC_CarControllerV3>().AIController);
		Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
		for (int i = 1; i <= 2; i++)
		{
			var opponent = GameObject.Find("Opponent" + i);
			Assert.Equal("Opponent" + i, opponent.tag);
			Assert.Equal(points[i].transform.position, opponent.transform.position);
			Assert.True(opponent.GetComponent<RCC_AICarController>().enabled);
			Assert.Equal(600f, opponent.GetComponent<RCC_CarControllerV3>().engineTorque);
			Assert.False(opponent.GetComponent<RCC_CarControllerV3>().canControl);
		}
		Assert.All(points, p => Assert.False(p.activeSelf));
	}

	startGaragePressRace[] Garage(System.Action<RaceManager> mode)
	{
		// PlayerCar1 to PlayerCar10 are registered so every mode finds its opponent prefab;
		// buttons[0] and buttons[1] spawn PlayerCar1 and PlayerCar2.
		for (int i = 1; i <= 10; i++) CarPrefab("PlayerCar" + i);
		startGaragePressRace[] buttons = null;
		RaceScene("level5", () =>
		{
			mode(race);
			buttons = CarButtons<startGaragePressRace>(3);
		});
		return buttons;
	}

	[Fact]
	public void TheRaceCarPickSetsTheOpponentsByMode()
	{
		PlayerPrefs.SetInt("car1buyed", 1);
		PlayerPrefs.SetInt("car2buyed", 1);
		PlayerPrefs.SetInt("car3buyed", 1);
		// car3 = false blocks the third car. Its button shows dark (0, 0, 0, 0.5) instead of the
		// open green (0, 1, 0, 0.3), and tapping it only plays its sound.
		var buttons = Garage(r => { r.car3 = false; r.opponentCars[0] = Resources.Load("PlayerCar9") as GameObject; });
		Assert.Equal(new Color(0, 1, 0, 0.3f), buttons[1].backGR.color);
		Assert.Equal(new Color(0, 0, 0, 0.5f), buttons[2].backGR.color);
		Tap(buttons[2].gameObject);
		Assert.True(buttons[2].GetComponent<AudioSource>().isPlaying);
		// Picking the second car spawns PlayerCar2 as Player and the replaced opponentCars[0],
		// PlayerCar9, as Opponent1, neither of them controllable. After a frame the garage UI and
		// TempCamera are gone.
		Tap(buttons[1].gameObject);
		EngineHost.Frame();
		Assert.Equal("Player", Spawned("PlayerCar2").tag);
		Assert.Equal("Opponent1", Spawned("PlayerCar9").tag);
		Assert.False(Spawned("PlayerCar2").GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Null(GameObject.Find("UIRootGarage"));
		Assert.Null(GameObject.Find("TempCamera"));

		// In tugofwarANDdrag mode the opponent copies the player's pick, so both cars are
		// PlayerCar2 clones.
		Tap(Garage(r => r.tugofwarANDdrag = true)[1].gameObject);
		EngineHost.Frame();
		Assert.Equal(new[] { "Player", "Opponent1" }, System.Array.ConvertAll(Object.FindObjectsOfType<RCC_CarControllerV3>(), c => c.tag));
		Assert.All(Object.FindObjectsOfType<RCC_CarControllerV3>(), c => Assert.Equal("PlayerCar2(Clone)", c.name));

		// With TagOnline as well, the opponent is some car from 6 to 10. The number is cut out
		// between "PlayerCar" (9 characters) and "(Clone)" (7): "PlayerCar10(Clone)" has 18
		// characters, so Substring(9, 2) gives "10".
		Tap(Garage(r => { r.tugofwarANDdrag = true; r.TagOnline = true; })[0].gameObject);
		EngineHost.Frame();
		var opponent = GameObject.FindGameObjectWithTag("Opponent1").name;
		Assert.InRange(int.Parse(opponent.Substring(9, opponent.Length - 16)), 6, 10);

		// raceMult fills two opponent slots. Picking car 1 gives Opponent1 PlayerCar1 and
		// Opponent2 PlayerCar2, while picking car 2 puts PlayerCar1 in Opponent2.
		Tap(Garage(r => r.raceMult = true)[0].gameObject);
		EngineHost.Frame();
		Assert.Equal("PlayerCar1(Clone)", GameObject.FindGameObjectWithTag("Opponent1").name);
		Assert.Equal("PlayerCar2(Clone)", GameObject.FindGameObjectWithTag("Opponent2").name);
		Tap(Garage(r => r.raceMult = true)[1].gameObject);
		EngineHost.Frame();
		Assert.Equal("PlayerCar1(Clone)", GameObject.FindGameObjectWithTag("Opponent2").name);

		// With no mode set, Escape in the garage returns to "menu".
		Garage(r => { });
		Input.KeyDown(KeyCode.Escape);
		EngineHost.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	/// <summary>The start lights, whose green sends StartRace to the object tagged GameManagerRace.</summary>
	static UISprite Lights()
	{
		var lights = Obj("lights");
		var lamp = Obj("lamp", lights).AddComponent<EVP.lev19svetofor>();
		lamp.gameObject.AddComponent<AudioSource>();
		// The sprite is a sibling of the lamp under lights. Tests poll its fillAmount, and lights
		// is the object expected to disappear.
		lamp.svetofor = Obj("svetofor", lights);
		return lamp.svetofor.AddComponent<UISprite>();
	}

	[Fact]
	public void RaceLightsStartTheRaceAtGreen()
	{
		UISprite light = null;
		var player = EngineHost.Prefab("PlayerCar1", c => MakeCar(c).tag = "Player");
		var rival = EngineHost.Prefab("PlayerCar7", c => MakeCar(c).AddComponent<RCC_AICarController>());
		RaceScene("level5", () =>
		{
			var manager = Obj("GameManagerRace").AddComponent<GameManagerRace>();
			manager.PlayerCar = player; manager.OpponentCars = new[] { rival };
			manager.SpawnPoints = new[] { Obj("sp0"), Obj("sp1", null, null, new Vector3(5, 0, 0)) };
			light = Lights();
		});
		var lights = light.transform.parent.gameObject;
		// The fill starts at 0 and is 0.3 after 1.5 s. At 1 the camera is in fastCam and both cars
		// are controllable; the lights are still there 2.9 s later and gone by 3.1 s.
		Assert.Equal(0f, light.fillAmount);
		EngineHost.Advance(1.5f);
		Assert.Equal(0.3f, light.fillAmount);
		while (light.fillAmount < 1f) EngineHost.Frame();
		Assert.True(cam.fastCam);
		Assert.Equal(new[] { true, true }, System.Array.ConvertAll(Object.FindObjectsOfType<RCC_CarControllerV3>(), c => c.canControl));
		EngineHost.Advance(2.9f);
		Assert.True(lights.activeSelf);
		EngineHost.Advance(0.2f);
		Assert.False(lights.activeSelf);

		// Here the lights reach green before any car exists, and a car picked afterwards must
		// still be controllable at once.
		PlayerPrefs.SetInt("car1buyed", 1);
		var buttons = Garage(r => light = Lights());
		while (light.fillAmount < 1f) EngineHost.Frame();
		Tap(buttons[0].gameObject);
		EngineHost.Frame();
		Assert.True(Spawned("PlayerCar1").GetComponent<RCC_CarControllerV3>().canControl);
	}

	/// <summary>Both cars drive in at 10 m/s, the first 5 m ahead; after a second both have crossed the line.</summary>
	void Finish(string scene, bool drag, bool playerFirst)
	{
		RaceScene(scene, () =>
		{
			race.drag = drag;
			Trigger(Obj("finish", null, null, new Vector3(0, 0, 50)), new Vector3(20, 4, 1)).gameObject.AddComponent<FinishTyaga>();
			// playerFirst puts the Player at z = 45, so it reaches the trigger at z = 50 half a
			// second before the Opponent1 car; otherwise the order is swapped.
			Car("PlayerCar1(Clone)", "Player", new Vector3(0, 0, playerFirst ? 45 : 40)).GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
			Car("PlayerCar2(Clone)", "Opponent1", new Vector3(5, 0, playerFirst ? 40 : 45)).GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		});
		EngineHost.Advance(1f);
	}

	/// <summary>
	/// Fails unless exactly one object whose name starts with UIRootEndLevel exists, and returns
	/// that name.
	/// </summary>
	static string EndScreen() => Assert.Single(System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name.StartsWith("UIRootEndLevel"))).name;

	[Fact]
	public void TheFirstArrivalDecidesTugOfWarAndDrag()
	{
		// The first finish stops both engines and detaches the camera. 1.6 s later both cars brake
		// fully without control, the end screen is up and one interstitial is counted; 2.5 s after
		// that both cars are destroyed.
		Finish("level5", false, true);
		var cars = Object.FindObjectsOfType<RCC_CarControllerV3>();
		Assert.All(cars, c => Assert.False(c.engineRunning));
		Assert.Null(cam.playerCar);
		EngineHost.Advance(1.6f);
		Assert.All(cars, c => Assert.Equal(1f, c.brakeInput));
		Assert.All(cars, c => Assert.False(c.canControl));
		// Without drag, the Player crossing first gives the LOOSE screen and leaves level6 closed;
		// crossing second (below) gives UIRootEndLevelRace and opens level6.
		Assert.Equal("UIRootEndLevelRaceLOOSE(Clone)", EndScreen());
		Assert.Equal(0, PlayerPrefs.GetInt("OpeneDlevel6"));
		Assert.Equal(1, UM_AdManager.InterstitialShows);
		EngineHost.Advance(2.5f);
		Assert.All(cars, c => Assert.False(c));

		// With drag set, the first arrival wins. In level99 that shows the Final screen and opens
		// level100, and in tagofwar the DRAG screen; arriving second gives LOOSEDRAG.
		Finish("level99", true, true);
		EngineHost.Advance(1.6f);
		Assert.Equal("UIRootEndLevelRaceFinal(Clone)", EndScreen());
		Assert.Equal(1, PlayerPrefs.GetInt("OpeneDlevel100"));

		Finish("level5", false, false);
		EngineHost.Advance(1.6f);
		Assert.Equal("UIRootEndLevelRace(Clone)", EndScreen());
		Assert.Equal(1, PlayerPrefs.GetInt("OpeneDlevel6"));

		Finish("tagofwar", true, false);
		EngineHost.Advance(1.6f);
		Assert.Equal("UIRootEndLevelRaceLOOSEDRAG(Clone)", EndScreen());
		Finish("tagofwar", true, true);
		EngineHost.Advance(1.6f);
		Assert.Equal("UIRootEndLevelRaceDRAG(Clone)", EndScreen());
	}

	[Fact]
	public void RacesPayLessOnReplaysWhileDuelsAlwaysPayTheirAmount()
	{
		UILabel total = null;
		// Returns the change in ObscuredPrefs money across one scene load, that is, one finished
		// race's payout in the given mode.
		int Pay(System.Action<RaceManager> mode)
		{
			int before = ObscuredPrefs.GetInt("PlayerMoney");
			RaceScene("level5", () =>
			{
				mode(race);
				var screen = Obj("LabelMoney").AddComponent<UILabel>();
				var results = screen.gameObject.AddComponent<finishMoneyRPRACE>();
				results.labelRP = Obj("LabelPlusRP").AddComponent<UILabel>();
				results.TotalMoney = total = Obj("TotalMoney").AddComponent<UILabel>();
				results.TotalRP = Obj("TotalRP").AddComponent<UILabel>();
			});
			return ObscuredPrefs.GetInt("PlayerMoney") - before;
		}
		// A first level5 win pays 800 and 8 RP; the replay pays half, 400, and no RP.
		Assert.Equal(800, Pay(r => { }));
		Assert.Equal(8, ObscuredPrefs.GetInt("PlayerRP"));
		Assert.Equal(400, Pay(r => { }));
		Assert.Equal(8, ObscuredPrefs.GetInt("PlayerRP"));
		// Each duel mode pays 300 and adds 3 RP, giving 8 + 3 + 3 = 14.
		Assert.Equal(300, Pay(r => r.tugofwarANDdrag = true));
		Assert.Equal(300, Pay(r => r.raceMult = true));
		Assert.Equal(14, ObscuredPrefs.GetInt("PlayerRP"));
		// The label starts from the earlier total of 800 + 400 + 300 = 1500 and counts up to the
		// new 1800 within 2 s.
		Assert.Equal("$1500", total.text);
		EngineHost.Advance(2f);
		Assert.Equal("$1800", total.text);

		// The final duel pays another 300, making 1800 + 300 = 2100, and moves on to level100.
		RaceScene("level99", () => { race.tugofwarANDdrag = true; Obj("final").AddComponent<finishMoneyRPRACEfinal>(); });
		Assert.Equal(2100, ObscuredPrefs.GetInt("PlayerMoney"));
		Assert.Equal("level100", Application.loadedLevelName);
	}

	[Fact]
	public void DuelsDropTheLapsLabelAndTieTheTugRope()
	{
		EngineHost.Prefab("PlayerCar1", c =>
		{
			MakeCar(c);
			c.AddComponent<CharacterJoint>();
			c.AddComponent<SpringJoint>();
			c.AddComponent<pricep>();
		});
		GameObject player = null, rival = null;
		RaceScene("level5", () =>
		{
			// With tyaga set, the laps label is removed and the player's SpringJoint is tied to
			// the rival's Rigidbody. The player also loses its CharacterJoint, and the rival loses
			// its SpringJoint.
			race.tyaga = true;
			Obj("laps").AddComponent<LabelLapsTyaga>();
			rival = (GameObject)Object.Instantiate(Resources.Load("PlayerCar1"));
			rival.tag = "Opponent1";
			player = (GameObject)Object.Instantiate(Resources.Load("PlayerCar1"));
			player.tag = "Player";
		});
		Assert.Null(GameObject.Find("laps"));
		Assert.Same(rival.GetComponent<Rigidbody>(), player.GetComponent<SpringJoint>().connectedBody);
		Assert.Null(player.GetComponent<CharacterJoint>());
		Assert.Null(rival.GetComponent<SpringJoint>());

		// Without tyaga the laps label stays, and the player loses both its SpringJoint and its
		// pricep.
		RaceScene("level5", () =>
		{
			Obj("laps").AddComponent<LabelLapsTyaga>();
			player = (GameObject)Object.Instantiate(Resources.Load("PlayerCar1"));
		});
		Assert.NotNull(GameObject.Find("laps"));
		Assert.Null(player.GetComponent<SpringJoint>());
		Assert.Null(player.GetComponent<pricep>());
	}

	[Fact]
	public void OpponentsWearTheirOpponentPaint()
	{
		// Opponent paint is looked up under these registered names: PlayerCar1 as an opponent gets
		// carIXopponentmat, and PlayerCar10 gets car10opponent.
		var paint1 = new Material { name = "carIXopponentmat" };
		var paint10 = new Material { name = "car10opponent" };
		EngineHost.Register("carIXopponentmat", paint1);
		EngineHost.Register("car10opponent", paint10);
		var own = new Material { name = "own" };
		opponentColor Paint(string name, string tag)
		{
			var car = Car(name, tag);
			var body = Obj("body", car).AddComponent<Renderer>();
			body.sharedMaterial = own;
			var paint = body.gameObject.AddComponent<opponentColor>();
			// The paint also goes to the wheel collider's dirt material and the wheel renderers,
			// of which w4 is checked.
			paint.wc = car.GetComponentInChildren<RCC_WheelCollider>();
			paint.w1 = Obj("w1", car).AddComponent<Renderer>(); paint.w2 = Obj("w2", car).AddComponent<Renderer>();
			paint.w3 = Obj("w3", car).AddComponent<Renderer>(); paint.w4 = Obj("w4", car).AddComponent<Renderer>();
			return paint;
		}
		RaceScene("level5");
		var one = Paint("PlayerCar1(Clone)", "Opponent1");
		var ten = Paint("PlayerCar10(Clone)", "Opponent2");
		var mine = Paint("PlayerCar1(Clone)", "Player");
		var three = Paint("PlayerCar3(Clone)", "Opponent3");
		// Two frames pass before the checks. The Player car keeps its own material, and so does
		// PlayerCar3, which has no registered paint.
		EngineHost.Frame();
		EngineHost.Frame();
		Assert.Same(paint1, one.GetComponent<Renderer>().sharedMaterial);
		Assert.Same(paint1, one.wc.dirtMaterial);
		Assert.Same(paint1, one.w4.sharedMaterial);
		Assert.Same(paint10, ten.GetComponent<Renderer>().sharedMaterial);
		Assert.Same(own, mine.GetComponent<Renderer>().sharedMaterial);
		Assert.Same(own, three.GetComponent<Renderer>().sharedMaterial);
	}
}
