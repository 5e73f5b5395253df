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
	protected static GameObject Car(string name, string tag = "Untagged", Vector3 position = default)
	{
		var car = Obj(name, null, tag, position);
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

	protected static GameObject Spawned(string prefab) => GameObject.Find(prefab + "(Clone)");

	protected static void Tap(GameObject g) => Assert.True(EngineHost.Tap(g), g.name + " is not tappable");
}
