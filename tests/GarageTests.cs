/*
 * Drives the garage screen through taps and simulated time, and checks money, RP, unlocks and
 * upgrades through PlayerPrefs and ObscuredPrefs. Garage builds the scene by hand, wiring it as
 * the inspector would: a scroll panel whose grid holds ten items 400 units apart, lock and buy
 * objects, four upgrade buttons, totals labels, two arrows and two stat bars. It also registers
 * the four confirmation dialogs as prefabs. Each test seeds the prefs before calling Garage, then
 * taps buttons and advances the host clock so that tweens and dialog closings finish.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	UICenterOnChild grid;
	UIPanel panel;
	GameObject right, left, zamok, buy, buyCar;
	GameObject[] upgrades;
	UILabel money, rp, cost;
	UISlider engineBar, gearboxBar;

	/// <summary>
	/// Registers a prefab whose root holds a "window" child with a scale tween and one ButtonSure
	/// per name, each pointed at that window; after a tap spawns the prefab, the tests find these
	/// buttons by name.
	/// </summary>
	static void Dialog(string path, params string[] buttons) => EngineHost.Prefab(path, root =>
	{
		var z = Obj("window", root);
		z.AddComponent<TweenScale>();
		foreach (var b in buttons) Button<ButtonSure>(b, z).ButtonZ = z;
	});

	void Garage()
	{
		// Confirm purchase, confirm upgrade, and the two shortfall notices for money and RP.
		Dialog("UIRootSURE", "ButtonYES", "ButtonNO");
		Dialog("UIRootSUREupgrade", "ButtonYESupgrade", "ButtonNO");
		Dialog("UIRootNOMONEY", "ButtonOK");
		Dialog("UIRootNORP", "ButtonOK");
		EngineHost.RegisterScene("garage", () =>
		{
			panel = Obj("Scroll View").AddComponent<UIPanel>();
			grid = Obj("Grid", panel.gameObject, "GameManager").AddComponent<UICenterOnChild>();
			// Item i sits at x = 400(i-1), so Item1 is at 0 and Item10 at 3600.
			for (int i = 1; i <= 10; i++) Obj("Item" + i, grid.gameObject, null, new Vector3(400 * (i - 1), 0, 0));
			grid.maximumItem = "Item10";
			// Item2 costs 20000, Item3 100000 and Item4 50 RP. With 50000 money and no RP, the
			// buying test can afford only Item2, then falls short of money for Item3 and of RP for
			// Item4.
			grid.car2cost = 20000; grid.car3cost = 100000; grid.car4costRP = 50;
			// Engine stages for car 1 cost 1000, 2000 and 3000 money and 0, 0 and 10 RP, so three
			// stages starting from 10000 and 10 RP leave 4000 and 0.
			grid.carupgradecostengine1 = new[] { 1000, 2000, 3000 };
			grid.carupgradecostrpengine1 = new[] { 0, 0, 10 };
			grid.Zamok = zamok = Obj("Zamok");
			grid.ButtonBuy = buy = Obj("ButtonBuy");
			// ButtonBuyCar is a child of ButtonBuy, which the buying test expects to show only
			// while the centred car is locked.
			var buyButton = Button<ButtonSure>("ButtonBuyCar", buy);
			buyButton.COC = grid;
			buyCar = buyButton.gameObject;
			upgrades = new GameObject[4];
			string[] parts = { "ENGINE", "GEARBOX", "SUSPENSION", "TYRES" };
			// upgrades[0] to [3] are engine, gearbox, suspension and tyres, in that order.
			for (int i = 0; i < 4; i++) { var plus = Button<ButtonSure>("ButtonPLUS" + parts[i]); plus.COC = grid; upgrades[i] = plus.gameObject; }
			grid.UpgradeButtons = upgrades;
			money = Obj("LabelMONEY").AddComponent<UILabel>();
			money.gameObject.AddComponent<GarageMoneyRP>();
			rp = Obj("LabelRP").AddComponent<UILabel>();
			rp.gameObject.AddComponent<GarageMoneyRP>();
			grid.LabelTotalMoney = money.gameObject; grid.LabelTotalRP = rp.gameObject;
			grid.carCostLabel = cost = Obj("carCost").AddComponent<UILabel>();
			cost.gameObject.AddComponent<TweenScale>();
			foreach (var name in new[] { "ButtonRIGHt", "ButtonLEFt" })
			{
				// Both arrows get the same script and the same fields, so only the object name
				// tells right from left.
				var arrow = Button<ButtonRIGHt>(name);
				arrow.UIpan = panel; arrow.ConC = grid;
			}
			right = GameObject.Find("ButtonRIGHt"); left = GameObject.Find("ButtonLEFt");
			foreach (var name in new[] { "PBengine", "PBgearbox" })
			{
				var bar = Obj(name).AddComponent<UISlider>();
				bar.gameObject.AddComponent<ProgressLerp>().scriptGrid = grid;
				if (name == "PBengine") engineBar = bar; else gearboxBar = bar;
			}
		});
		EngineHost.LoadScene("garage");
		// One frame runs after loading, so every test starts from the screen as first shown.
		EngineHost.Frame();
	}

	[Fact]
	public void TheArrowsStepOneCarAtATimeBetweenTheEnds()
	{
		Garage();
		Assert.Equal("Item1", grid.closestName);
		Tap(left);
		Assert.Equal("Item1", grid.closestName);
		Tap(right);
		Assert.Equal("Item2", grid.closestName);
		// Centring Item2 moves the panel to -400 and offsets its clipping by +400, which keeps the
		// visible window on the item.
		Assert.Equal(-400f, panel.transform.localPosition.x);
		Assert.Equal(400f, panel.clipOffset.x);
		// Only eight steps are needed from Item2; the two extra taps show that the right arrow
		// stops at Item10, at x -3600.
		for (int i = 0; i < 10; i++) Tap(right);
		Assert.Equal("Item10", grid.closestName);
		Assert.Equal(-3600f, panel.transform.localPosition.x);
		Tap(left);
		Assert.Equal("Item9", grid.closestName);
	}

	[Fact]
	public void BuyingTheCentredCarSpendsTheMoneyAndUnlocksIt()
	{
		ObscuredPrefs.SetInt("PlayerMoney", 50000);
		PlayerPrefs.SetInt("car1buyed", 1);
		Garage();
		Assert.False(zamok.activeSelf);
		Assert.False(buy.activeSelf);
		Assert.True(upgrades[0].activeSelf);
		// The cost tween plays in reverse for an owned car and forward for a locked one.
		Assert.Equal(AnimationOrTween.Direction.Reverse, cost.GetComponent<UITweener>().direction);

		Tap(right);
		Assert.True(zamok.activeSelf);
		Assert.True(buy.activeSelf);
		Assert.False(upgrades[0].activeSelf);
		Assert.Equal("$ 20000   RP 0", cost.text);
		Assert.Equal(AnimationOrTween.Direction.Forward, cost.GetComponent<UITweener>().direction);

		Tap(buyCar);
		Tap(GameObject.Find("ButtonNO"));
		// A closed dialog is gone only after about a second, hence the 1.1 s wait.
		EngineHost.Advance(1.1f);
		Assert.Null(Spawned("UIRootSURE"));
		Assert.Equal(0, PlayerPrefs.GetInt("car2buyed"));

		Tap(buyCar);
		Tap(GameObject.Find("ButtonYES"));
		// 50000 - 20000; buying also stores both car2buyed and the item's name as 1.
		Assert.Equal(30000, ObscuredPrefs.GetInt("PlayerMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2buyed"));
		Assert.Equal(1, PlayerPrefs.GetInt("Item2"));
		Assert.False(zamok.activeSelf);
		Assert.False(buy.activeSelf);
		Assert.True(upgrades[3].activeSelf);
		Assert.Equal("$ 30000", money.text);
		EngineHost.Advance(1.1f);
		Assert.Null(Spawned("UIRootSURE"));

		Tap(right);
		Tap(buyCar);
		// Item3 needs 100000 but only 30000 is left.
		Assert.NotNull(Spawned("UIRootNOMONEY"));
		Tap(GameObject.Find("ButtonOK"));
		EngineHost.Advance(1.1f);
		Assert.Null(Spawned("UIRootNOMONEY"));
		Tap(right);
		Tap(buyCar);
		// Item4 needs 50 RP, the player has none, and the money is left untouched.
		Assert.NotNull(Spawned("UIRootNORP"));
		Assert.Equal(30000, ObscuredPrefs.GetInt("PlayerMoney"));
	}

	[Fact]
	public void EachPartOffersThreeStagesAndStoresThemInTheirOwnType()
	{
		ObscuredPrefs.SetInt("PlayerMoney", 10000);
		ObscuredPrefs.SetInt("PlayerRP", 10);
		PlayerPrefs.SetInt("car1buyed", 1);
		PlayerPrefs.SetInt("CarEngine1", 2000);
		Garage();
		void Upgrade(int part) { Tap(upgrades[part]); Tap(GameObject.Find("ButtonYESupgrade")); EngineHost.Advance(1.1f); }
		for (int stage = 1; stage <= 3; stage++)
		{
			Upgrade(0);
			// Each stage stores 1000 under its own key, whatever that stage cost.
			Assert.Equal(1000, PlayerPrefs.GetInt("CarEngine1Upgrade" + stage));
		}
		Assert.Equal(4000, ObscuredPrefs.GetInt("PlayerMoney"));
		Assert.Equal("0", rp.text);
		Tap(upgrades[0]);
		// A fourth engine tap opens no dialog, since there are only three stages.
		Assert.Null(Spawned("UIRootSUREupgrade"));
		EngineHost.Advance(2f);
		// The engine total is 2000 + 3 × 1000 = 5000, which shows as 0.5, just as 2000 shows as
		// 0.2 in the stat-bar test.
		Assert.Equal(0.5f, engineBar.value);

		Upgrade(1);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("CarGearbox1Upgrade1"));
		// Gearbox stages are stored as floats, so GetInt of the same key reads 0.
		Assert.Equal(0, PlayerPrefs.GetInt("CarGearbox1Upgrade1"));
		Assert.Equal(3000, ObscuredPrefs.GetInt("PlayerMoney"));
		Upgrade(1);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("CarGearbox1Upgrade2"));
		Tap(upgrades[1]);
		// After two gearbox stages, the third asks for more money than is left.
		Assert.NotNull(Spawned("UIRootNOMONEY"));
	}

	[Fact]
	public void StatBarsRiseToTheCentredCarsTotals()
	{
		PlayerPrefs.SetInt("CarEngine1", 2000);
		PlayerPrefs.SetInt("CarEngine2", 4000);
		PlayerPrefs.SetInt("CarEngine2Upgrade1", 1000);
		PlayerPrefs.SetFloat("CarGearbox2", 0.25f);
		Garage();
		EngineHost.Advance(1f);
		// The bar climbs rather than jumps: about halfway to 0.2 after 1 s, and there after 2.1 s.
		Assert.InRange(engineBar.value, 0.09f, 0.11f);
		EngineHost.Advance(1.1f);
		Assert.Equal(0.2f, engineBar.value);
		Tap(right);
		EngineHost.Frame();
		// Centring another car restarts the bar near zero. Car 2's engine is 4000 + 1000 = 5000,
		// shown as 0.5, and its gearbox shows its stored 0.25.
		Assert.InRange(engineBar.value, 0f, 0.01f);
		EngineHost.Advance(2.1f);
		Assert.Equal(0.5f, engineBar.value);
		Assert.Equal(0.25f, gearboxBar.value);
	}

	[Fact]
	public void TotalsShowMoneyAndRp()
	{
		ObscuredPrefs.SetInt("PlayerMoney", 1234);
		ObscuredPrefs.SetInt("PlayerRP", 56);
		Garage();
		Assert.Equal("$ 1234", money.text);
		Assert.Equal("56", rp.text);
	}

	[Fact]
	public void TheTurntableTurnsAndTheStripShowsOnlyTheMiddleItem()
	{
		Transform model = null, item = null;
		GameObject child = null;
		EngineHost.RegisterScene("garage", () =>
		{
			model = Obj("model").transform;
			var turn = model.gameObject.AddComponent<rotateItemGarage>();
			turn.startRotY = 30; turn.speed = 10;
			item = Obj("Item1").transform;
			child = Obj("car", item.gameObject);
			item.gameObject.AddComponent<ItemPosition>().childItem = child;
		});
		EngineHost.LoadScene("garage");
		// The turntable starts at startRotY and turns by speed degrees per second, so it reads 30
		// and then about 40 after 1 s.
		Assert.InRange(model.localEulerAngles.y, 29.9f, 30.1f);
		EngineHost.Advance(1f);
		Assert.InRange(model.localEulerAngles.y, 39.7f, 40.1f);
		Assert.True(child.activeSelf);
		item.position = new Vector3(0.6f, 0, 0);
		EngineHost.Frame();
		// The child shows when the item sits at x -0.5 and hides at x 0.6.
		Assert.False(child.activeSelf);
		item.position = new Vector3(-0.5f, 0, 0);
		EngineHost.Frame();
		Assert.True(child.activeSelf);
	}

	[Fact]
	public void UpgradesGoOnThePlayersCarAndRaceOpponentsScaleWithTheRaceLevel()
	{
		PlayerPrefs.SetInt("CarEngine5", 4600);
		PlayerPrefs.SetInt("CarEngine5Upgrade1", 1000);
		PlayerPrefs.SetInt("CarEngine5Upgrade2", 1000);
		PlayerPrefs.SetFloat("CarGearbox5Upgrade1", 0.1f);
		PlayerPrefs.SetFloat("CarSuspension5", 0.24f);
		PlayerPrefs.SetFloat("CarSuspension5Upgrade1", 0.05f);
		RCC_CarControllerV3 Spawn(string name, string tag)
		{
			var car = Car(name, tag);
			car.AddComponent<UpdateUpgrade>().carNumber = 5;
			return car.GetComponent<RCC_CarControllerV3>();
		}
		EngineHost.RegisterScene("level1", () => { });
		EngineHost.LoadScene("level1");
		var player = Spawn("PlayerCar5(Clone)", "Player");
		var loner = Spawn("PlayerCar5(Clone)", "Opponent1");
		// The stats are checked 0.2 s after spawning, not at once.
		EngineHost.Advance(0.2f);
		Assert.Equal(6600f, player.engineTorque);
		Assert.Equal(280f, player.maxspeed);
		Assert.InRange(player.gearShiftingDelay, 0.1818f, 0.1819f);
		Assert.InRange(player.RearRightWheelCollider.wheelCollider.suspensionDistance, 0.3199f, 0.3201f);
		// Without a RaceManager, a car tagged as an opponent keeps 2000 and gets none of car 5's
		// upgrades.
		Assert.Equal(2000f, loner.engineTorque);

		Obj("RaceManager", null, "GameManagerRace").AddComponent<RGSK.RaceManager>().UrovenRacers = 3;
		var rival = Spawn("PlayerCar3(Clone)", "Opponent1");
		EngineHost.Advance(0.2f);
		// At race level 3 an opponent gets car 5's base 4600 plus a tenth of it per level, 4600 +
		// 3 × 460 = 5980, without the player's stored upgrades.
		Assert.Equal(4600f + 460 * 3, rival.engineTorque);
		Assert.Equal(330f, rival.maxspeed);
		Assert.InRange(rival.gearShiftingDelay, 0.3799f, 0.3801f);
		Assert.InRange(rival.FrontLeftWheelCollider.wheelCollider.suspensionDistance, 0.4799f, 0.4801f);
	}
}
