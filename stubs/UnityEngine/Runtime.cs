// Stand-in for Unity's Time, Input, Debug, Screen, Handheld, Application, SceneManager, Resources and PlayerPrefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)EngineHost.time;
		public static float deltaTime => EngineHost.deltaTime;
		public static float fixedDeltaTime => EngineHost.FrameTime;
		public static float timeScale { get => EngineHost.timeScale; set => EngineHost.timeScale = value; }
	}

	public enum KeyCode { None, Escape, W }

	/// <summary>Fed by the host: KeyDown / KeyUp / MouseUp count for the next frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool mouseUp;
		public static Vector3 mousePosition { get; set; }
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static void KeyDown(KeyCode key) { held.Add(key); down.Add(key); }
		public static void KeyUp(KeyCode key) { held.Remove(key); up.Add(key); }
		public static void MouseUp(Vector3 position) { mousePosition = position; mouseUp = true; }
		internal static void EndFrame() { down.Clear(); up.Clear(); mouseUp = false; }
		internal static void Clear() { EndFrame(); held.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Debug
	{
		public static void Log(object message) => EngineHost.Log.Add(message?.ToString());
		public static void LogError(object message) => EngineHost.Errors.Add(message?.ToString());
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		static Screen() { EngineHost.Resetting += () => sleepTimeout = SleepTimeout.SystemSetting; }
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class Handheld { public static void Vibrate() => EngineHost.Vibrations++; }

	public static class Application
	{
		static Application() { EngineHost.Resetting += () => targetFrameRate = -1; }
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName => EngineHost.ActiveSceneName;
		public static int loadedLevel => EngineHost.IndexOf(EngineHost.ActiveSceneName);
		public static void LoadLevel(string name) => EngineHost.RequestLoad(name, -1, false, out _);
		public static void LoadLevel(int index) => EngineHost.RequestLoad(null, index, false, out _);
		public static AsyncOperation LoadLevelAsync(string name) { EngineHost.RequestLoad(name, -1, true, out var op); return op; }
		public static void OpenURL(string url) => EngineHost.LastUrl = url;
		public static void Quit() { EngineHost.QuitRequested = true; EngineHost.Broadcast("OnApplicationQuit"); }
	}

	/// <summary>Progress rises with time up to 0.9; the scene then replaces the old one at the end of that frame. A load
	/// asked for while one is under way is not kept: it stays at progress 0 and never finishes.</summary>
	public class AsyncOperation
	{
		internal EngineHost.SceneRef scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class Coroutine : YieldInstruction { internal readonly object routine; internal Coroutine(object routine) { this.routine = routine; } }

	public static class Resources
	{
		/// <summary>What the host registered under the path; a GameObject nobody registered is a blank placeholder.</summary>
		public static Object Load(string path) => EngineHost.Load(path, typeof(Object));
		public static Object Load(string path, Type type) => EngineHost.Load(path, type);
		/// <summary>The scene's objects of the type, active or not; registered prefabs are left out.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type) => Object.FindObjectsOfType(type, true);
	}

	/// <summary>Each key keeps its type: GetInt of a float key reads 0, as in Unity.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T fallback) => values.TryGetValue(key, out var v) && v is T t ? t : fallback;
		public static int GetInt(string key) => Get(key, 0);
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key) => Get(key, 0f);
		public static void SetFloat(string key, float value) => values[key] = value;
		public static string GetString(string key) => Get(key, "");
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = EngineHost.ActiveSceneName, buildIndex = EngineHost.IndexOf(EngineHost.ActiveSceneName) };
		public static void LoadScene(string name) => EngineHost.RequestLoad(name, -1, false, out _);
		public static void LoadScene(int index) => EngineHost.RequestLoad(null, index, false, out _);
	}
}
