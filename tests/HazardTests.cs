/*
 * Checks the level hazards by moving a car into trigger boxes and stepping time. Water and mud
 * pools sink the car and reload the level, a swamp raises drag, a bridge drops under a heavy car,
 * and wind pushes a body. Hazard runs the sinking sequence shared by the two pool scripts and
 * returns the camera, so callers can see when the reload destroys it.
 */
using UnityEngine;
using Xunit;

public class HazardTests : GameTest
{
	GameObject car;

	/// <summary>
	/// height is how far above the pool's y of -1 the splash should appear; ads is how many
	/// interstitials should have been shown 0.2 s after entry.
	/// </summary>
	RCC_Camera Hazard<T>(string scene, float height, int ads = 1) where T : Component
	{
		var splash = EngineHost.Prefab("splash");
		LevelScene(scene, () =>
		{
			var pool = Trigger(Obj("pool", null, null, new Vector3(0, -1, 0)), new Vector3(10, 1, 10)).gameObject;
			pool.AddComponent<AudioSource>();
			var hazard = pool.AddComponent<T>();
			// Both pool scripts have a brizgi field, but T is only known as a Component, so the
			// field is set by reflection.
			hazard.GetType().GetField("brizgi").SetValue(hazard, splash.transform);
			car = Car("PlayerCar1(Clone)", "Player", new Vector3(20, 0, 0));
			cam.SetPlayerCar(car);
		});
		PlayerPrefs.SetInt("VIBRO", 1);
		EngineHost.Frame();
		// The first frame registers the car outside the pool. Moving it into the pool's box (x and
		// z from -5 to 5, y from -1.5 to -0.5) then makes the overlap start on the next frame.
		car.transform.position = new Vector3(2, -0.8f, 3);
		EngineHost.Frame();
		var pool = GameObject.Find("pool");
		Assert.Equal(1, EngineHost.Vibrations);
		Assert.False(pool.GetComponent<Collider>().enabled);
		Assert.Equal(RCC_Camera.CameraMode.TPShigher, cam.cameraMode);
		Assert.Equal(new Vector3(2, -1 + height, 3), Spawned("splash").transform.position);
		Assert.True(pool.GetComponent<AudioSource>().isPlaying);
		Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.False(car.GetComponent<RCC_CarControllerV3>().engineRunning);

		EngineHost.Advance(0.2f);
		var body = car.GetComponent<Rigidbody>();
		Assert.Null(cam.playerCar);
		Assert.True(body.isKinematic);
		Assert.Equal(ads, UM_AdManager.InterstitialShows);
		float y = car.transform.position.y;
		EngineHost.Advance(1.4f);
		Assert.InRange(y - car.transform.position.y, 0.6f, 0.8f);
		EngineHost.Advance(0.2f);
		Assert.False(body.isKinematic);
		Assert.False(car.GetComponent<Toplenie>().enabled);
		Assert.Equal(20f, body.drag);
		EngineHost.Advance(3.8f);
		Assert.Equal(2f, body.drag);
		return cam;
	}

	[Fact]
	public void WaterSinksTheCarAndReloadsTheLevel()
	{
		var camera = Hazard<waterEnter>("level1", 0.3f);
		EngineHost.Advance(2f);
		// The old scene's camera reads false once the reload has destroyed it, about 2 s after the
		// car floated free. The new scene then holds its own pool.
		Assert.False(camera);
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("pool"));
	}

	[Fact]
	public void MudSinksTheCarAndTheTutorialWaitsLongerBeforeTheReload()
	{
		var camera = Hazard<dirtEnter>("tutorial", 0.1f);
		EngineHost.Advance(2f);
		// In the tutorial the camera is still alive at the same moment and gone 3 s later.
		Assert.True(camera);
		EngineHost.Advance(3f);
		Assert.False(camera);
		Assert.Equal("tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void TheAdWaitsWhileAdsAreRemovedOrJustShown()
	{
		PlayerPrefs.SetInt("ShowAdpressed", 1);
		// With ShowAdpressed set, no interstitial is shown.
		Hazard<dirtEnter>("level1", 0.1f, 0);
	}

	[Fact]
	public void TheSwampThickensThePlayersDragWhileInside()
	{
		LevelScene("level1", () => Trigger(Obj("swamp", null, null, new Vector3(0, 0, 20)), new Vector3(4, 4, 4)).gameObject.AddComponent<bolotoCube>());
		var player = Car("PlayerCar1(Clone)", "Player");
		player.GetComponent<Rigidbody>().drag = 0.5f;
		EngineHost.Frame();
		player.transform.position = new Vector3(0, 0, 20);
		EngineHost.Frame();
		Assert.Equal(4f, player.GetComponent<Rigidbody>().drag);
		player.transform.position = Vector3.zero;
		EngineHost.Frame();
		// On leaving the swamp, the player's drag goes back to its own 0.5 and not to a fixed
		// value.
		Assert.Equal(0.5f, player.GetComponent<Rigidbody>().drag);
	}

	[Fact]
	public void OnlyAHeavyCarDropsTheBridge()
	{
		Transform support = null;
		LevelScene("level1", () =>
		{
			var bridge = Trigger(Obj("bridge", null, null, new Vector3(0, 0, 20)), new Vector3(4, 4, 4)).gameObject;
			bridge.AddComponent<AudioSource>();
			bridge.AddComponent<bridge1>().opora = support = Obj("support", null, null, new Vector3(0, -2, 20)).transform;
		});
		var light = Car("light");
		EngineHost.Frame();
		light.transform.position = new Vector3(0, 0, 20);
		EngineHost.Frame();
		Assert.Equal(-2f, support.position.y);
		Assert.False(GameObject.Find("bridge").GetComponent<AudioSource>().isPlaying);

		Car("heavy").GetComponent<Rigidbody>().mass = 2000;
		EngineHost.Frame();
		GameObject.Find("heavy").transform.position = new Vector3(0, 0, 20);
		EngineHost.Frame();
		// The 1500 mass of the light car leaves the support at -2, while 2000 drops it by 0.5 and
		// plays the sound.
		Assert.Equal(-2.5f, support.position.y);
		Assert.True(GameObject.Find("bridge").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void WindPushesTheLastBodyInAlongItsDirectionWhateverTheMass()
	{
		LevelScene("level1", () =>
		{
			var wind = Trigger(Obj("wind", null, null, new Vector3(0, 0, 50)), new Vector3(20, 20, 20)).gameObject.AddComponent<force44>();
			wind.windTransformPosition = Obj("direction").transform;
			// Turned 90° about y, the direction object faces +x, the axis along which the bodies
			// gain speed.
			wind.windTransformPosition.rotation = Quaternion.Euler(0, 90, 0);
		});
		var small = Car("small");
		var big = Car("big", "Untagged", new Vector3(0, 0, -50));
		small.GetComponent<Rigidbody>().mass = 1;
		big.GetComponent<Rigidbody>().mass = 1000;
		EngineHost.Frame();
		small.transform.position = new Vector3(0, 0, 50);
		EngineHost.Advance(0.5f);
		small.transform.position = Vector3.zero;
		EngineHost.Frame();
		float pushed = small.GetComponent<Rigidbody>().velocity.x;
		Assert.InRange(pushed, 1.9f, 2.1f);
		big.transform.position = new Vector3(0, 0, 50);
		EngineHost.Advance(0.5f);
		// With small out of the box and big the last body in, small keeps its speed. Big reaches
		// the same speed despite 1000 times the mass, so the push acts as an acceleration.
		Assert.Equal(pushed, small.GetComponent<Rigidbody>().velocity.x);
		Assert.InRange(big.GetComponent<Rigidbody>().velocity.x, pushed - 0.1f, pushed + 0.1f);
	}
}
