using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh install: the engine stand-in reset and the game's statics as at launch.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		EngineHost.Reset();
		foreach (var field in new[] { "_isInited", "ListnersAdded" })
			typeof(GameBillingManagerExampleM).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	public void Dispose() => Assert.Empty(EngineHost.Exceptions);

	protected static GameObject Obj(string name, GameObject parent = null, string tag = null, Vector3 position = default)
	{
		var g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = position;
		return g;
	}

	/// <summary>A tappable NGUI button: an object with an enabled collider, the script and a sound.</summary>
	protected static T Button<T>(string name, GameObject parent = null) where T : Component
	{
		var g = Obj(name, parent);
		g.AddComponent<BoxCollider>();
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	protected static BoxCollider Trigger(GameObject g, Vector3 size)
	{
		var box = g.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
		return box;
	}

	/// <summary>A car as its prefab holds it: body, collider, controller with four wheels and the sinking script.</summary>
	protected static GameObject MakeCar(GameObject car)
	{
		car.AddComponent<Rigidbody>().mass = 1500;
		car.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
		var controller = car.AddComponent<RCC_CarControllerV3>();
		RCC_WheelCollider Wheel(string wheel)
		{
			var w = Obj(wheel, car).AddComponent<RCC_WheelCollider>();
			w.wheelCollider = w.gameObject.AddComponent<WheelCollider>();
			return w;
		}
		controller.FrontLeftWheelCollider = Wheel("LF_Wheel");
		controller.FrontRightWheelCollider = Wheel("RF_Wheel");
		controller.RearLeftWheelCollider = Wheel("LR_Wheel");
		controller.RearRightWheelCollider = Wheel("RR_Wheel");
		car.AddComponent<Toplenie>().enabled = false;
		return car;
	}

	protected static GameObject Car(string name, string tag = "Untagged", Vector3 position = default) => MakeCar(Obj(name, null, tag, position));

	protected static GameObject CarPrefab(string name) => EngineHost.Prefab(name, car => MakeCar(car));

	protected GameManager gm;
	protected RCC_Camera cam;

	/// <summary>A level as its scene holds it: spawn point, GameManager, player camera and the garage's temporary camera.</summary>
	protected void LevelScene(string name, System.Action extra = null)
	{
		EngineHost.RegisterScene("menu");
		EngineHost.RegisterScene(name, () =>
		{
			Obj("SpawnPoint", null, "SpawnPoint", new Vector3(0, 0, -5));
			gm = Obj("GameManager", null, "GameManager").AddComponent<GameManager>();
			gm.seconds = 60; gm.MoneyForLevel = 1000; gm.RPForLevel = 10;
			cam = Obj("PlayerCamera", null, "PlayerCamera").AddComponent<RCC_Camera>();
			Obj("TempCamera", null, "TempCamera");
			extra?.Invoke();
		});
		EngineHost.LoadScene(name);
	}

	/// <summary>The car-pick buttons "1" to "n" of a garage UI three levels up, each with its background sprite.</summary>
	protected static T[] CarButtons<T>(int count) where T : Component
	{
		var grid = Obj("grid", Obj("panel", Obj("UIRootGarage")));
		var buttons = new T[count];
		for (int i = 0; i < count; i++)
		{
			buttons[i] = Button<T>((i + 1).ToString(), grid);
			buttons[i].gameObject.AddComponent<UIButton>();
			typeof(T).GetField("backGR").SetValue(buttons[i], buttons[i].gameObject.AddComponent<UISprite>());
		}
		return buttons;
	}

	protected static GameObject Spawned(string prefab) => GameObject.Find(prefab + "(Clone)");

	protected static void Tap(GameObject g) => Assert.True(EngineHost.Tap(g), g.name + " is not tappable");
}

public static class Fields
{
	/// <summary>Sets numbered fields such as panelLevels1 to panelLevels17, as a scene's inspector holds them.</summary>
	public static void SetNumbered(object target, string prefix, object[] values, int first = 1)
	{
		for (int i = 0; i < values.Length; i++)
			target.GetType().GetField(prefix + (i + first)).SetValue(target, values[i]);
	}
}
