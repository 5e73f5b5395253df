/*
 * Checks single-player level scenes built through LevelScene, whose optional callback adds objects
 * before the scene starts. The tests cover the level start (grip table, ad load, start screen),
 * the garage car pick, the start lights and countdown, checkpoints, trailer cargo, the finish and
 * its refusals, the replay payouts, and the trigger that returns to the menu. Most tests move the
 * player car by setting its position and running a frame, so trigger enter events fire.
 * FinishScene is the shared setup for the finish tests.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelStartSetsTheGripsLoadsTheAdAndShowsTheStartScreen()
	{
		LevelScene("level1");
		EngineHost.Frame();
		var slots = RCC_GroundMaterials.Instance.frictions;
		// The ground-material table is expected to hold six friction slots, with equal forward and
		// sideways stiffness in each slot.
		Assert.Equal(new[] { 1.5f, 0.75f, 0.75f, 0.1f, 0.3f, 1.2f }, System.Array.ConvertAll(slots, s => s.forwardStiffness));
		Assert.Equal(new[] { 1.5f, 0.75f, 0.75f, 0.1f, 0.3f, 1.2f }, System.Array.ConvertAll(slots, s => s.sidewaysStiffness));
		Assert.Equal(1, UM_AdManager.InterstitialLoads);
		Assert.NotNull(Spawned("UI RootGGStart"));
		Assert.Equal("SpawnPoint", gm.SpawnPoint.name);

		// With gm.Tutorial set, the level starts without spawning the start screen.
		LevelScene("tutorial", () => gm.Tutorial = true);
		EngineHost.Frame();
		Assert.Null(Spawned("UI RootGGStart"));
	}

	[Fact]
	public void CarPickColoursTheButtonsAndSpawnsThePickedCar()
	{
		// The prefab spawns with control off, so the later checks show which start path turns
		// control back on.
		EngineHost.Prefab("PlayerCar1", c => MakeCar(c).GetComponent<RCC_CarControllerV3>().canControl = false);
		PlayerPrefs.SetInt("car1buyed", 1);
		PlayerPrefs.SetInt("car3buyed", 1);
		startGaragePress[] buttons = null;
		LevelScene("level1", () =>
		{
			// Car 1 is bought, car 2 is not, and car 3 is bought but disabled by gm.car3. That
			// yields green, red and black backgrounds, with a grey default colour for the disabled
			// button.
			gm.car3 = false;
			gm.canStartNow = false;
			buttons = CarButtons<startGaragePress>(3);
		});
		EngineHost.Frame();
		Assert.Equal(new Color(0, 1, 0, 0.3f), buttons[0].backGR.color);
		Assert.Equal(new Color(1, 0, 0, 0.5f), buttons[1].backGR.color);
		Assert.Equal(new Color(0, 0, 0, 0.5f), buttons[2].backGR.color);
		Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 1), buttons[2].GetComponent<UIButton>().defaultColor);

		// Tapping a car that has not been bought only plays a sound and spawns nothing.
		Tap(buttons[1].gameObject);
		Assert.True(buttons[1].GetComponent<AudioSource>().isPlaying);
		Assert.Null(Spawned("PlayerCar2"));

		Tap(buttons[0].gameObject);
		EngineHost.Frame();
		var car = Spawned("PlayerCar1");
		Assert.Equal("Player", car.tag);
		Assert.Equal(new Vector3(0, 0, -5), car.transform.position);
		// Because gm.canStartNow was false, the picked car keeps control off. The temporary
		// camera, the spawn point and the garage UI are gone after the pick.
		Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Null(GameObject.Find("TempCamera"));
		Assert.Null(GameObject.Find("SpawnPoint"));
		Assert.Null(GameObject.Find("UIRootGarage"));

		// With the default canStartNow, the same pick hands control to the car.
		LevelScene("level1", () => buttons = CarButtons<startGaragePress>(1));
		EngineHost.Frame();
		Tap(buttons[0].gameObject);
		Assert.True(Spawned("PlayerCar1").GetComponent<RCC_CarControllerV3>().canControl);

		LevelScene("level1", () => CarButtons<startGaragePress>(1));
		// Pressing Escape while in the garage returns to the menu.
		Input.KeyDown(KeyCode.Escape);
		EngineHost.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void StartLightsGiveControlAtGreenThenTheClockRunsDown()
	{
		UISprite light = null;
		UILabel label = null;
		lev19svetoforTimer lights = null;
		LevelScene("level1", () =>
		{
			// Seventy seconds is expected to show as "01:10".
			gm.seconds = 70;
			Car("PlayerCar1(Clone)", "Player").GetComponent<RCC_CarControllerV3>().canControl = false;
			lights = Obj("lights").AddComponent<lev19svetoforTimer>();
			lights.gameObject.AddComponent<AudioSource>();
			lights.gameObject.AddComponent<UISprite>();
			lights.svetofor = Obj("svetofor", lights.gameObject);
			light = lights.svetofor.AddComponent<UISprite>();
			lights.timer = label = Obj("timer").AddComponent<UILabel>();
			Trigger(Obj("FinishCollider", null, null, new Vector3(100, 0, 0)), Vector3.one).gameObject.AddComponent<FinishEnter>();
		});
		var car = Object.FindObjectOfType<RCC_CarControllerV3>();
		EngineHost.Frame();
		Assert.Equal(0f, light.fillAmount);
		Assert.Equal("01:10", label.text);
		// The light fill goes 0, then 0.3 after 1.5 s, and stays at 0.3 for the next second. The
		// car must stay locked on every frame until the fill reaches 1, and only then gets
		// control.
		EngineHost.Advance(1.5f);
		Assert.Equal(0.3f, light.fillAmount);
		Assert.True(lights.GetComponent<AudioSource>().isPlaying);
		EngineHost.Advance(1f);
		Assert.Equal(0.3f, light.fillAmount);
		while (light.fillAmount < 1f)
		{
			Assert.False(car.canControl);
			EngineHost.Frame();
		}
		Assert.True(car.canControl);
		Assert.Equal(0.8f, lights.GetComponent<AudioSource>().pitch);

		// The clock starts after green: one second later it reads "01:09". After another 58.1 s it
		// reads "00:11", still white, and the lights are switched off.
		EngineHost.Advance(1f);
		Assert.Equal("01:09", label.text);
		Assert.True(light.enabled);
		EngineHost.Advance(58.1f);
		Assert.Equal("00:11", label.text);
		Assert.Equal(Color.white, label.color);
		Assert.False(light.enabled);
		// The label turns yellow one second later. By "00:04" it is red and the finish still
		// accepts the car; at "00:00" the finish refuses (canFin false).
		EngineHost.Advance(1f);
		Assert.Equal(Color.yellow, label.color);
		EngineHost.Advance(6.1f);
		Assert.Equal("00:04", label.text);
		Assert.Equal(Color.red, label.color);
		Assert.True(GameObject.Find("FinishCollider").GetComponent<FinishEnter>().canFin);
		EngineHost.Advance(6f);
		Assert.Equal("00:00", label.text);
		Assert.Equal(0, lights.seconds);
		Assert.False(GameObject.Find("FinishCollider").GetComponent<FinishEnter>().canFin);
	}

	[Fact]
	public void ACheckpointCountsEachPassAndReArmsUntilItHasEnough()
	{
		checkCollider check = null;
		LevelScene("level1", () =>
		{
			// The 2x4x8 trigger at x = 10 needs two passes (kolvoToCkeck = 2).
			check = Trigger(Obj("check", null, null, new Vector3(10, 0, 0)), new Vector3(2, 4, 8)).gameObject.AddComponent<checkCollider>();
			check.kolvoToCkeck = 2;
		});
		var car = Car("PlayerCar1(Clone)", "Player");
		EngineHost.Frame();
		car.transform.position = new Vector3(10, 0, 0);
		EngineHost.Frame();
		// The first pass counts 1 but does not complete the checkpoint. It disables the collider
		// and shows the checkpoint hint; ten seconds later the collider is re-armed.
		Assert.Equal(1, check.kolch);
		Assert.False(check.checkeded);
		Assert.False(check.GetComponent<Collider>().enabled);
		Assert.NotNull(Spawned("UIRootCheckpoint"));
		car.transform.position = Vector3.zero;
		EngineHost.Advance(10f);
		Assert.True(check.GetComponent<Collider>().enabled);

		car.transform.position = new Vector3(10, 0, 0);
		EngineHost.Frame();
		// The second pass completes the checkpoint. Its collider is still off 11 s later, so a
		// completed checkpoint is not re-armed.
		Assert.Equal(2, check.kolch);
		Assert.True(check.checkeded);
		EngineHost.Advance(11f);
		Assert.False(check.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void CargoLeavingTheTrailerIsLost()
	{
		pricepTrigger trailer = null;
		// The trailer trigger is a 2x2x2 box at the origin tagged PricTrigger. The log tagged
		// wheelGruz starts inside it, and lifting the log to y = 5 takes it out.
		LevelScene("level1", () => trailer = Trigger(Obj("trailer", null, "PricTrigger"), new Vector3(2, 2, 2)).gameObject.AddComponent<pricepTrigger>());
		var cargo = Obj("log", null, "wheelGruz");
		cargo.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		EngineHost.Frame();
		Assert.True(trailer.AllGruzHere);
		cargo.transform.position = new Vector3(0, 5, 0);
		EngineHost.Frame();
		Assert.False(trailer.AllGruzHere);
	}

	/// <summary>
	/// This builds a finish trigger at x = 20 and, when asked, a checkpoint tagged checkCheckpoint
	/// at x = 10. Both are 1x4x8 boxes across the x axis, and a dashboard is added so its removal
	/// can be checked. The player car is attached to the camera and returned.
	/// </summary>
	GameObject FinishScene(bool withCheckpoint)
	{
		LevelScene("level1", () =>
		{
			if (withCheckpoint) Trigger(Obj("check", null, "checkCheckpoint", new Vector3(10, 0, 0)), new Vector3(1, 4, 8)).gameObject.AddComponent<checkCollider>();
			var finish = Trigger(Obj("FinishCollider", null, null, new Vector3(20, 0, 0)), new Vector3(1, 4, 8)).gameObject;
			finish.AddComponent<AudioSource>();
			finish.AddComponent<FinishEnter>();
			Obj("dashboard").AddComponent<RCC_NGUIDashboardDisplay>();
		});
		var car = Car("PlayerCar1(Clone)", "Player");
		cam.SetPlayerCar(car);
		return car;
	}

	[Fact]
	public void DrivingThroughTheCheckpointIntoTheFinishEndsTheLevel()
	{
		var car = FinishScene(true);
		var controller = car.GetComponent<RCC_CarControllerV3>();
		// At 10 m/s along x from the origin, the car crosses the checkpoint at about 1 s and the
		// finish at about 2 s, so 2.1 s is enough.
		car.GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
		EngineHost.Advance(2.1f);
		// The finish unlocks level 2, disables its collider, switches the camera to TPShigher,
		// detaches it from the car and stops the engine.
		Assert.Equal(1, PlayerPrefs.GetInt("OpeneDlevel2"));
		Assert.False(GameObject.Find("FinishCollider").GetComponent<Collider>().enabled);
		Assert.Equal(RCC_Camera.CameraMode.TPShigher, cam.cameraMode);
		Assert.Null(cam.playerCar);
		Assert.False(controller.engineRunning);
		EngineHost.Advance(0.6f);
		// Braking is full about 0.6 s later, control is taken away a second after that, and the
		// interstitial and end screen appear then. The dashboard goes at the next second and the
		// car is destroyed 1.5 s later.
		Assert.Equal(1f, controller.brakeInput);
		Assert.True(controller.canControl);
		EngineHost.Advance(1f);
		Assert.False(controller.canControl);
		Assert.Equal(1, UM_AdManager.InterstitialShows);
		Assert.NotNull(Spawned("UIRootEndLevel"));
		EngineHost.Advance(1f);
		Assert.Null(GameObject.Find("dashboard"));
		Assert.True(car);
		EngineHost.Advance(1.5f);
		Assert.False(car);
	}

	[Theory]
	[InlineData(10f, 1f)]
	[InlineData(7f, 0.7f)]
	[InlineData(4f, 0.3f)]
	[InlineData(2f, 0.1f)]
	public void TheFinishBrakesHarderTheFasterTheCarComesIn(float metresPerSecond, float brake)
	{
		var car = FinishScene(false);
		// The velocity is along z, so the car never reaches the finish at x = 20; Hack forces the
		// finish, and the brake value then reflects the entry speed. For example, 7 m/s is
		// expected to give 0.7.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, metresPerSecond);
		EngineHost.Frame();
		GameObject.Find("FinishCollider").GetComponent<FinishEnter>().Hack();
		EngineHost.Advance(0.6f);
		Assert.Equal(brake, car.GetComponent<RCC_CarControllerV3>().brakeInput);
	}

	[Fact]
	public void TheFinishRefusesMissingCheckpointsLostCargoAndTimeOverAndHackForcesIt()
	{
		var car = FinishScene(false);
		var finish = GameObject.Find("FinishCollider").GetComponent<FinishEnter>();
		// This checkpoint at x = 50 is never passed, so the first finish entry is refused with the
		// checkpoint hint.
		Trigger(Obj("check", null, "checkCheckpoint", new Vector3(50, 0, 0)), Vector3.one).gameObject.AddComponent<checkCollider>();
		EngineHost.Frame();
		car.transform.position = new Vector3(20, 0, 0);
		EngineHost.Frame();
		Assert.NotNull(Spawned("UIRootNeedCheckpoint"));
		Assert.Equal(0, PlayerPrefs.GetInt("OpeneDlevel2"));

		// Each retry moves the car back to the origin for one frame, so the next move to x = 20 is
		// a new trigger entry.
		car.transform.position = Vector3.zero;
		// With the checkpoint marked as passed but canFin false, the refusal becomes the time-over
		// screen.
		finish.canFin = false;
		Object.FindObjectOfType<checkCollider>().checkeded = true;
		EngineHost.Frame();
		car.transform.position = new Vector3(20, 0, 0);
		EngineHost.Frame();
		Assert.NotNull(Spawned("UIRootTimeOver"));

		car.transform.position = Vector3.zero;
		// A trailer reporting lost cargo gives the cargo hint. The level stays locked and the
		// engine keeps running.
		Obj("trailer", null, "PricTrigger").AddComponent<pricepTrigger>().AllGruzHere = false;
		EngineHost.Frame();
		car.transform.position = new Vector3(20, 0, 0);
		EngineHost.Frame();
		Assert.NotNull(Spawned("UIRootNeedGruzRed"));
		Assert.Equal(0, PlayerPrefs.GetInt("OpeneDlevel2"));
		Assert.True(car.GetComponent<RCC_CarControllerV3>().engineRunning);

		// Hack finishes despite the refusals. Within 4.1 s the level is unlocked, the end screen
		// is up and the car is gone.
		finish.Hack();
		EngineHost.Advance(4.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("OpeneDlevel2"));
		Assert.NotNull(Spawned("UIRootEndLevel"));
		Assert.False(car);
	}

	[Fact]
	public void WithFourCheckpointsTheHintStaysHiddenWhileEveryOneHasTheSameCount()
	{
		var checks = new checkCollider[4];
		LevelScene("level1", () =>
		{
			for (int i = 0; i < 4; i++)
			{
				checks[i] = Trigger(Obj("check" + i, null, "checkCheckpoint", new Vector3(50 + 10 * i, 0, 0)), Vector3.one).gameObject.AddComponent<checkCollider>();
				checks[i].kolvoToCkeck = 2;
				// All four checkpoints start at the same count of 1 out of 2, and the first finish
				// entry shows no hint.
				checks[i].kolch = 1;
			}
			Trigger(Obj("FinishCollider", null, null, new Vector3(20, 0, 0)), Vector3.one).gameObject.AddComponent<FinishEnter>();
		});
		var car = Car("PlayerCar1(Clone)", "Player");
		EngineHost.Frame();
		car.transform.position = new Vector3(20, 0, 0);
		EngineHost.Frame();
		Assert.Null(Spawned("UIRootNeedCheckpoint"));

		car.transform.position = Vector3.zero;
		// Once one checkpoint's count differs (0), entering the finish shows the hint and leaves
		// level 2 locked.
		checks[1].kolch = 0;
		EngineHost.Frame();
		car.transform.position = new Vector3(20, 0, 0);
		EngineHost.Frame();
		Assert.NotNull(Spawned("UIRootNeedCheckpoint"));
		Assert.Equal(0, PlayerPrefs.GetInt("OpeneDlevel2"));
	}

	[Fact]
	public void ResultsPayLessOnEachReplayAndRpOnlyTheFirstTime()
	{
		UILabel total = null, totalRP = null, plusRP = null;
		ObscuredPrefs.SetInt("PlayerMoney", 1000);
		var paid = new System.Collections.Generic.List<(int, int)>();
		for (int attempt = 1; attempt <= 5; attempt++)
		{
			// Each attempt records the balance before the results screen so the payout can be
			// computed as a difference.
			int money = ObscuredPrefs.GetInt("PlayerMoney"), rp = ObscuredPrefs.GetInt("PlayerRP");
			LevelScene("level1", () =>
			{
				var screen = Obj("LabelMoney").AddComponent<UILabel>();
				var results = screen.gameObject.AddComponent<finishMoneyRP>();
				results.labelRP = plusRP = Obj("LabelPlusRP").AddComponent<UILabel>();
				results.TotalMoney = total = Obj("TotalMoney").AddComponent<UILabel>();
				results.TotalRP = totalRP = Obj("TotalRP").AddComponent<UILabel>();
			});
			EngineHost.Frame();
			// The "level1" pref counts how often the results were reached, one more for each
			// attempt.
			Assert.Equal(attempt, PlayerPrefs.GetInt("level1"));
			Assert.Equal("$" + money, total.text);
			paid.Add((ObscuredPrefs.GetInt("PlayerMoney") - money, ObscuredPrefs.GetInt("PlayerRP") - rp));
		}
		// Starting from 1000, the payout halves on each replay (1000, 500, 250, 125) and is 0 on
		// the fifth attempt. RP (10) is paid only on the first.
		Assert.Equal(new[] { (1000, 10), (500, 0), (250, 0), (125, 0), (0, 0) }, paid);
		Assert.Equal("+ 0", plusRP.text);
		// The total labels show the updated balances after two seconds.
		EngineHost.Advance(2f);
		Assert.Equal("$" + ObscuredPrefs.GetInt("PlayerMoney"), total.text);
		Assert.Equal("10", totalRP.text);
	}

	[Fact]
	public void TheMenuTriggerStopsTheCarShowsTheResultsAndLoadsTheMenu()
	{
		LevelScene("level1", () =>
		{
			var t = Trigger(Obj("toMenu", null, null, new Vector3(20, 0, 0)), new Vector3(1, 4, 8)).gameObject;
			t.AddComponent<AudioSource>();
			t.AddComponent<tRIGGERtOmENU>();
			Obj("dashboard").AddComponent<RCC_NGUIDashboardDisplay>();
		});
		var car = Car("PlayerCar1(Clone)", "Player");
		EngineHost.Frame();
		car.transform.position = new Vector3(20, 0, 0);
		EngineHost.Frame();
		Assert.True(GameObject.Find("toMenu").GetComponent<AudioSource>().isPlaying);
		// Entering the trigger plays its sound, disables it, switches the camera and stops the
		// engine.
		Assert.False(GameObject.Find("toMenu").GetComponent<Collider>().enabled);
		Assert.Equal(RCC_Camera.CameraMode.TPShigher, cam.cameraMode);
		Assert.False(car.GetComponent<RCC_CarControllerV3>().engineRunning);
		EngineHost.Advance(1.6f);
		// By 1.6 s the car brakes at 0.1, control is off and the end screen is up. The dashboard
		// goes a second later and the car 1.5 s after that. The menu loads after two more seconds.
		Assert.Equal(0.1f, car.GetComponent<RCC_CarControllerV3>().brakeInput);
		Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.NotNull(Spawned("UIRootEndLevel"));
		EngineHost.Advance(1f);
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Null(GameObject.Find("dashboard"));
		EngineHost.Advance(1.5f);
		Assert.False(car);
		EngineHost.Advance(2f);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
