/*
 * Tests that build small scenes through EngineHost and the GameTest helpers, step frames or
 * advance time, and then check what the gameplay components left behind. Each test registers a
 * prefab or scene, loads it, drives the clock and asserts on positions, joints, material values,
 * spawned copies or destroyed objects. Locals filled inside scene callbacks let the asserts reach
 * objects created only when LoadScene runs them.
 */
using ch.sycoforge.Decal;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
	/// <summary>
	/// Turns a car into a hitchable one: two joints that the level is expected to strip, plus a
	/// CubePric child that marks the hitch point. It returns the car so it can be chained inside a
	/// Prefab callback.
	/// </summary>
	static GameObject TrailerHitch(GameObject car)
	{
		car.AddComponent<CharacterJoint>();
		car.AddComponent<SpringJoint>();
		// With the car at x 5, this offset puts the hitch at (5, 0, -3), the trailer position
		// asserted below.
		Obj("CubePric", car, null, new Vector3(0, 0, -3));
		// Assigned after the child exists, since Find would not see it any earlier.
		car.AddComponent<pricep>().CubePric = car.transform.Find("CubePric");
		return car;
	}

	[Fact]
	public void ALevelWithATrailerHitchesItToTheCarAndOtherwiseTheHitchGoes()
	{
		// The trailer's ConfigurableJoint is where the test expects the car's Rigidbody to end up
		// as connectedBody.
		var trailer = EngineHost.Prefab("trailer", t => t.AddComponent<ConfigurableJoint>());
		EngineHost.Prefab("PlayerCar1", car => TrailerHitch(MakeCar(car)));
		// The trailer is enabled and the back option is off, and a trailerBack object is present
		// so its removal can be checked.
		LevelScene("level1", () => { gm.enablePricep = true; gm.pricep = trailer.transform; gm.enableBackPricep = false; Obj("trailerBack").AddComponent<trailerBack>(); });
		var car = (GameObject)Object.Instantiate(Resources.Load("PlayerCar1"), new Vector3(5, 0, 0), Quaternion.identity);
		EngineHost.Frame();
		var hitched = Spawned("trailer");
		Assert.Equal(new Vector3(5, 0, -3), hitched.transform.position);
		Assert.Same(car.GetComponent<Rigidbody>(), hitched.GetComponent<ConfigurableJoint>().connectedBody);
		// Once a trailer is attached, the joints the car arrived with are expected to be gone.
		Assert.Null(car.GetComponent<CharacterJoint>());
		Assert.Null(car.GetComponent<SpringJoint>());
		Assert.Null(GameObject.Find("trailerBack"));

		// This scene only spawns the car, with no level settings, so the hitch component and its
		// joint should be dropped and no trailer should appear.
		EngineHost.RegisterScene("free", () => Object.Instantiate(Resources.Load("PlayerCar1")));
		EngineHost.LoadScene("free");
		EngineHost.Frame();
		car = Spawned("PlayerCar1");
		Assert.Null(car.GetComponent<pricep>());
		Assert.Null(car.GetComponent<SpringJoint>());
		Assert.Null(Spawned("trailer"));
	}

	[Fact]
	public void RopesFollowTheirEndsAndTheShadowStaysAboveItsParent()
	{
		LineRenderer rope = null, tow = null;
		Transform end = null, shadow = null;
		EngineHost.RegisterScene("level1", () =>
		{
			var v = Obj("rope").AddComponent<verevka>();
			rope = v.gameObject.AddComponent<LineRenderer>();
			v.cube1 = Obj("a", null, null, new Vector3(1, 0, 0)).transform;
			v.cube2 = end = Obj("b", null, null, new Vector3(2, 0, 0)).transform;
			tow = Obj("tow", null, null, new Vector3(0, 1, 0)).AddComponent<LineRenderer>();
			tow.gameObject.AddComponent<verevka2>();
			// The tow line's far end is expected to land on this "farcop"-tagged object, and its
			// near end on its own position.
			Obj("hook", null, "farcop", new Vector3(0, 1, 5));
			var parent = Obj("trailer", null, null, new Vector3(1, 2, 3));
			// After a 90° turn about Y, the parent's forward is world right, which the shadow's up
			// is asserted to match.
			parent.transform.rotation = Quaternion.Euler(0, 90, 0);
			shadow = Obj("shadow", parent).AddComponent<PricShad>().transform;
		});
		EngineHost.LoadScene("level1");
		EngineHost.Frame();
		// The end moves between two frames, so the second point must be refreshed every frame and
		// not only at start.
		end.position = new Vector3(7, 7, 7);
		EngineHost.Frame();
		Assert.Equal(new Vector3(1, 0, 0), rope.GetPosition(0));
		Assert.Equal(new Vector3(7, 7, 7), rope.GetPosition(1));
		Assert.Equal(new Vector3(0, 1, 0), tow.GetPosition(0));
		Assert.Equal(new Vector3(0, 1, 5), tow.GetPosition(1));
		Assert.Equal(new Vector3(1, 5.52f, 3), shadow.position);
		Assert.Equal(Vector3.down, shadow.forward);
		Assert.Equal(Vector3.right, shadow.up);
	}

	[Fact]
	public void TheSpawnerDropsACopyAtEachPointOnItsTimetable()
	{
		var rock = EngineHost.Prefab("rock");
		EngineHost.RegisterScene("level1", () =>
		{
			var s = Obj("spawner").AddComponent<spawnR>();
			s.SpawnPrefab = rock.transform;
			s.Spawnn = new[] { Obj("p1", null, null, new Vector3(1, 0, 0)).transform, Obj("p2", null, null, new Vector3(2, 0, 0)).transform };
		});
		EngineHost.LoadScene("level1");
		// Set after loading so that the first drop records exactly one vibration.
		PlayerPrefs.SetInt("VIBRO", 1);
		// Subtracts the spawner, p1 and p2, the three untagged objects the scene itself creates.
		int Rocks() => GameObject.FindGameObjectsWithTag("Untagged").Length - 3;
		// Timeline: nothing has dropped at 3 s, two copies (one per point) come on the next frame,
		// two more between 8.4 and 8.6 s, and two more between 13.4 and 15.6 s.
		EngineHost.Advance(3f);
		Assert.Equal(0, Rocks());
		EngineHost.Frame();
		Assert.Equal(2, Rocks());
		Assert.Equal(1, EngineHost.Vibrations);
		EngineHost.Advance(5.4f);
		Assert.Equal(2, Rocks());
		EngineHost.Advance(0.2f);
		Assert.Equal(4, Rocks());
		EngineHost.Advance(4.8f);
		Assert.Equal(4, Rocks());
		EngineHost.Advance(2.2f);
		Assert.Equal(6, Rocks());
	}

	[Fact]
	public void DirtBuildsUpWhileTheWheelThrowsDust()
	{
		var dirt = new Material();
		var glass = new Material();
		ParticleSystem dust = null;
		EngineHost.RegisterScene("level1", () =>
		{
			var car = Car("PlayerCar1(Clone)");
			foreach (var wheel in car.GetComponentsInChildren<RCC_WheelCollider>())
			{
				wheel.dirtMaterial = dirt; wheel.glassMaterial = glass;
				var ps = Obj("dust", wheel.gameObject).AddComponent<ParticleSystem>();
				ps.gameObject.AddComponent<DirtON>();
				if (wheel.name == "LF_Wheel") dust = ps;
			}
		});
		EngineHost.LoadScene("level1");
		EngineHost.Advance(1f);
		// Only one of the wheels' DirtON components is expected to survive the first second.
		Assert.Single(Object.FindObjectsOfType<DirtON>());
		Assert.InRange(dirt.GetFloat("_lerp01"), 0.045f, 0.051f);
		// The glass tint follows the same _lerp01 factor, blending from black to brown at a fixed
		// alpha of 0.7.
		Assert.Equal(Color.LerpUnclamped(new Color(0, 0, 0, 0.7f), new Color(0.39f, 0.33f, 0.27f, 0.7f), dirt.GetFloat("_lerp01")), glass.color);
		var emission = dust.emission;
		emission.enabled = false;
		// With the dust switched off, a forced 0.5 must stay unchanged, so dirt builds up only
		// while the dust emits.
		dirt.SetFloat("_lerp01", 0.5f);
		EngineHost.Advance(0.5f);
		Assert.Equal(0.5f, dirt.GetFloat("_lerp01"));
		emission.enabled = true;
		EngineHost.Advance(20f);
		// After 20 more seconds the value is close to 1 but still below it.
		Assert.InRange(dirt.GetFloat("_lerp01"), 0.98f, 0.99f);
	}

	[Fact]
	public void RandomDirtGoesOnTheObjectsOwnMaterialAndCustomDirtOnTheSharedOnes()
	{
		var body = new Material();
		var wheels = new Material();
		var windows = new Material();
		Renderer a = null, b = null;
		EngineHost.RegisterScene("level1", () =>
		{
			a = Obj("a").AddComponent<Renderer>();
			a.sharedMaterial = body;
			a.gameObject.AddComponent<RandomDirtOnStart>();
			b = Obj("b").AddComponent<Renderer>();
			b.sharedMaterial = body;
			var custom = b.gameObject.AddComponent<RandomDirtOnStartCustom>();
			custom.dirtRange = 0.6f; custom.w1 = wheels; custom.steklo = windows;
		});
		EngineHost.LoadScene("level1");
		EngineHost.Frame();
		Assert.InRange(a.sharedMaterial.GetFloat("_lerp01"), 0.3f, 0.9f);
		Assert.Equal(0.6f, b.sharedMaterial.GetFloat("_lerp01"));
		// The shared body material stays at 0, so both components must have written to copies of
		// it.
		Assert.Equal(0f, body.GetFloat("_lerp01"));
		Assert.Equal(0.6f, wheels.GetFloat("_lerp01"));
		Assert.Equal(new Color(0, 0, 0, 0.7f), windows.color);
	}

	[Fact]
	public void AReleaseOverAColliderProjectsADecalThere()
	{
		var decal = EngineHost.Prefab("decal", d => d.AddComponent<EasyDecal>());
		EngineHost.RegisterScene("level1", () =>
		{
			Obj("Main Camera", null, "MainCamera", new Vector3(0, 0, -10)).AddComponent<Camera>();
			// A box 1 deep at the origin has its front face at z -0.5, the hit point the camera at
			// z -10 is expected to reach.
			Obj("ground").AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
			Obj("far", null, null, new Vector3(300, 0, 0)).AddComponent<BoxCollider>();
			Obj("decals").AddComponent<DirtDecals>().DecalPrefab = decal.GetComponent<EasyDecal>();
		});
		EngineHost.LoadScene("level1");
		Input.MouseUp(new Vector3(640, 360, 0));
		EngineHost.Frame();
		var placed = Spawned("decal");
		Assert.Equal(new Vector3(0, 0, -0.5f), placed.transform.position);
		Assert.Equal("ground", placed.transform.parent.name);
		Assert.Equal(Vector3.forward, placed.transform.forward);

		// Now facing +x toward the far box. A count that stays at one shows that no second decal
		// is placed there.
		GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(0, 90, 0);
		Input.MouseUp(new Vector3(640, 360, 0));
		EngineHost.Frame();
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "decal(Clone)");
	}

	[Fact]
	public void FadersFadeOutOverTwoSecondsAndGo()
	{
		Renderer r = null;
		Image image = null;
		EngineHost.RegisterScene("level1", () =>
		{
			r = Obj("fade").AddComponent<Renderer>();
			r.gameObject.AddComponent<fader>();
			var f2 = Obj("fade2");
			image = Obj("image", f2).AddComponent<Image>();
			image.color = new Color(1, 1, 1, 0.8f);
			f2.AddComponent<fader2>();
		});
		EngineHost.LoadScene("level1");
		EngineHost.Advance(1f);
		Assert.InRange(r.material.color.a, 0.49f, 0.52f);
		Assert.InRange(image.color.a, 0.39f, 0.42f);
		Assert.Equal(0f, image.color.r);
		EngineHost.Advance(1.04f);
		// A Unity object reads as false once it is destroyed, so this checks that the fader still
		// exists just after 2 s.
		Assert.True(r);
		Assert.InRange(r.material.color.a, 0f, 0.02f);
		EngineHost.Advance(0.1f);
		Assert.False(r);
		Assert.False(image);
	}
}
