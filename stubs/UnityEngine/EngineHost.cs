// Stand-in for the Unity player: player loop, scenes, resources, coroutines, messages and physics step, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class SceneRef { public string name; public Action build; }
		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public string name; public bool done; public int yieldFrame; public double resumeAt; public Routine waitFor; public AsyncOperation waitOp; }
		class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; public bool removed; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<SceneRef> scenes = new List<SceneRef>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static int deferDepth;
		static SceneRef activeScene, pendingLoad;
		static AsyncOperation pendingAsync;
		internal static double time, fixedTime;
		internal static float deltaTime, timeScale = 1f;
		internal static int frameCount;

		/// <summary>Called by Reset, so that each stand-in clears its own state.</summary>
		internal static event Action Resetting;
		/// <summary>What Debug.Log and print wrote.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>What Debug.LogError wrote, such as a SendMessage without a receiver.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Exceptions thrown by scripts; as in Unity they are logged and the loop goes on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// <summary>Handheld.Vibrate calls.</summary>
		public static int Vibrations { get; internal set; }
		/// <summary>The last URL that Application.OpenURL opened.</summary>
		public static string LastUrl { get; internal set; }
		public static bool QuitRequested { get; internal set; }
		/// <summary>
		/// Every frame lasts 0.02 s unless the host passes another length, and fixed steps use the
		/// same constant. In Unity, the frame length follows the real clock and the fixed step is a
		/// Time setting.
		/// </summary>
		public const float FrameTime = 0.02f;

		/// <summary>Clears the scene, prefabs, scenes, prefs, time, input and every stand-in's state.</summary>
		public static void Reset(int seed = 0)
		{
			Unload();
			scenes.Clear(); resources.Clear(); Log.Clear(); Errors.Clear(); Exceptions.Clear();
			deferDepth = 0; activeScene = pendingLoad = null; pendingAsync = null;
			time = fixedTime = 0; deltaTime = 0; timeScale = 1f; frameCount = 0;
			Vibrations = 0; LastUrl = null; QuitRequested = false;
			Random.rng = new System.Random(seed);
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Resetting?.Invoke();
		}

		/// <summary>Registers a scene; its build index is the order of first registration. The builder makes its
		/// objects; registering the name again replaces the builder.</summary>
		public static void RegisterScene(string name, Action build = null)
		{
			var entry = Scene(name);
			if (entry == null) scenes.Add(new SceneRef { name = name, build = build });
			else entry.build = build;
		}

		/// <summary>Loads a registered scene at once, as the player does at start-up.</summary>
		public static void LoadScene(string name) => DoLoad(Scene(name) ?? throw new ArgumentException("no scene " + name));

		/// <summary>Builds objects as a scene holds them: Awake and OnEnable run once the builder is done.</summary>
		public static void Build(Action build)
		{
			deferDepth++;
			try { build(); } finally { deferDepth--; }
			Flush();
		}

		/// <summary>Registers a prefab under a Resources path; it lives outside the scene until instantiated.</summary>
		public static GameObject Prefab(string path, Action<GameObject> build = null)
		{
			GameObject root = null;
			Build(() => { root = new GameObject(path.Split('/').Last()); build?.Invoke(root); MarkAsset(root); });
			resources[path] = root;
			return root;
		}

		/// <summary>Registers any other asset (a Material, say) under a Resources path.</summary>
		public static void Register(string path, Object asset) { if (asset is GameObject g) MarkAsset(g); resources[path] = asset; }

		/// <summary>Runs one frame of dt seconds: Start, FixedUpdate and physics in 0.02 s steps, Update, invokes,
		/// coroutines, LateUpdate, then the frame's destroys and scene load.</summary>
		public static void Frame(float dt = FrameTime)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
			if (pendingAsync != null && !pendingAsync.isDone)
				pendingAsync.progress = Math.Min(0.9f, pendingAsync.progress + deltaTime * 0.5f);
			foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; var r = Call(b, "Start") as IEnumerator; if (r != null) StartRoutine((MonoBehaviour)b, r, null); }
			float frameDelta = deltaTime;
			while (fixedTime + FrameTime <= time + 1e-6)
			{
				fixedTime += FrameTime;
				deltaTime = FrameTime;
				foreach (var b in Behaviours()) Call(b, "FixedUpdate");
				PhysicsStep(FrameTime);
			}
			deltaTime = frameDelta;
			foreach (var b in Behaviours()) Call(b, "Update");
			foreach (var inv in invokes.ToList())
			{
				if (inv.removed || inv.at > time + 1e-6) continue;
				if (!inv.owner || inv.rate <= 0) { inv.removed = true; invokes.Remove(inv); }
				else inv.at += inv.rate;
				if (inv.owner) Call(inv.owner, inv.method);
			}
			foreach (var r in routines.ToList())
			{
				if (!r.done && (!r.owner || !r.owner.gameObject.activeInHierarchy)) r.done = true;
				if (!r.done && Ready(r)) Step(r);
				if (r.done) routines.Remove(r);
			}
			foreach (var b in Behaviours()) Call(b, "LateUpdate");
			Input.EndFrame();
			foreach (var d in destroyQueue.ToList())
				if (d.Value <= time + 1e-6) { destroyQueue.Remove(d); Kill(d.Key); }
			if (pendingLoad != null) DoLoad(pendingLoad);
			else if (pendingAsync != null && pendingAsync.progress >= 0.9f && pendingAsync.allowSceneActivation)
			{
				var op = pendingAsync;
				DoLoad(op.scene);
				op.progress = 1f; op.isDone = true;
			}
		}

		/// <summary>Runs frames until the given seconds have passed.</summary>
		public static void Advance(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>What a tap does in NGUI: OnPress(true), then OnPress(false), to an active object whose collider is
		/// enabled. Returns whether the tap reached it.</summary>
		public static bool Tap(GameObject target)
		{
			var col = target ? target.GetComponent<Collider>() : null;
			if (!target || !target.activeInHierarchy || !col || !col.enabled) return false;
			target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			// Only OnPress is sent. NGUI's UICamera also sends OnClick after a press and release
			// on the same object, so a script that acts on OnClick is not reached by this tap.
			if (target) target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			return true;
		}

		public static string ActiveSceneName => activeScene?.name;

		// ---- objects ----
		internal static IEnumerable<GameObject> Objects() => objects.Where(g => !g.destroyed).ToList();
		internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));
		static IEnumerable<Behaviour> Behaviours() => Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>())
			.Where(b => !b.destroyed && b.awoken && b.enabled).ToList();
		internal static IEnumerable<Object> FindAll(Type type, bool inactiveToo = false) => type == typeof(GameObject)
			? Objects().Where(g => inactiveToo || g.activeInHierarchy)
			: Objects().Where(g => inactiveToo || g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c));

		internal static void Created(GameObject g) => objects.Add(g);
		static void MarkAsset(GameObject root) { foreach (var g in Tree(root)) { g.isAsset = true; objects.Remove(g); } }

		internal static void ComponentAdded(Component c)
		{
			if (c is Behaviour b && !c.go.isAsset && c.go.activeInHierarchy) Awaken(b);
		}

		internal static void ActiveChanged(GameObject root, bool nowActive)
		{
			if (root.isAsset) return;
			foreach (var g in Tree(root).Where(g => g.activeSelf || g == root).ToList())
			{
				if (nowActive && !g.activeInHierarchy) continue;
				foreach (var b in g.components.OfType<Behaviour>().ToList())
				{
					if (b.destroyed) continue;
					if (!nowActive) { if (b.awoken && b.enabled) Call(b, "OnDisable"); }
					else if (!b.awoken) Awaken(b);
					else if (b.enabled && g.activeInHierarchy) Call(b, "OnEnable");
				}
			}
		}

		static void Awaken(Behaviour b)
		{
			if (deferDepth > 0) { if (!pendingAwake.Contains(b)) pendingAwake.Add(b); return; }
			b.awoken = true;
			Call(b, "Awake");
			if (!b.destroyed && b.enabled && b.go.activeInHierarchy) Call(b, "OnEnable");
		}

		static void Flush()
		{
			if (deferDepth > 0) return;
			while (pendingAwake.Count > 0)
			{
				var list = pendingAwake.ToList();
				pendingAwake.Clear();
				foreach (var b in list)
					if (!b.awoken && !b.destroyed && !b.go.isAsset && !b.go.destroyed && b.go.activeInHierarchy) Awaken(b);
			}
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject, copy;
			deferDepth++;
			try
			{
				copy = CloneTree(source, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
				copy.name = source.name + "(Clone)";
				if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			}
			finally { deferDepth--; }
			Flush();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag };
			g.SetActive(source.activeSelf);
			g.transform.SetParent(parent, false);
			map[source] = g;
			map[source.transform] = g.transform;
			foreach (var c in source.components.Where(c => !c.destroyed && !(c is Transform)))
				map[c] = g.AddComponent(c.GetType());
			foreach (var child in source.transform.children) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					if (!f.IsPublic && t.Assembly != typeof(Object).Assembly && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return !ReferenceEquals(o, null) && map.TryGetValue(o, out var m) ? m : o;
			if (value is Array a)
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			// Arrays are copied element by element, but a List or other object held in a field is
			// shared by the original and the copy, whereas Unity serializes such values into the
			// copy.
			return value;
		}

		internal static void ScheduleDestroy(Object o, float delay) => destroyQueue.Add(new KeyValuePair<Object, double>(o, time + delay));

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				var tree = Tree(g).ToList();
				if (!g.isAsset && g.activeInHierarchy) ActiveChanged(g, false);
				foreach (var x in tree) { foreach (var c in x.components) { if (c is Behaviour b && b.awoken) Call(b, "OnDestroy"); c.destroyed = true; } x.destroyed = true; objects.Remove(x); }
				g.transform.parent?.children.Remove(g.transform);
			}
			else if (o is Component c && !(c is Transform))
			{
				if (c is Behaviour b && b.awoken) { if (b.enabled && b.go.activeInHierarchy) Call(b, "OnDisable"); Call(b, "OnDestroy"); }
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}

		// ---- messages ----
		static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out var found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
			return methodCache[(type, name)] = list.ToArray();
		}

		/// <summary>Calls a method whatever its access; a script's exception is logged, as Unity does.</summary>
		internal static object Call(object target, string name, params object[] args)
		{
			var ms = Methods(target.GetType(), name);
			var m = ms.FirstOrDefault(x => x.GetParameters().Length == args.Length) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
		}

		internal static void LogException(Exception e) { Exceptions.Add(e); Errors.Add(e.ToString()); }

		internal static void SendMessage(GameObject g, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList())
			{
				if (Methods(b.GetType(), name).Length == 0) continue;
				received = true;
				Call(b, name, value == null ? new object[0] : new[] { value });
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Sends a message to every behaviour in the scene that has the method.</summary>
		public static void Broadcast(string name, params object[] args)
		{
			foreach (var b in Behaviours().ToList()) if (!b.destroyed && Methods(b.GetType(), name).Length > 0) Call(b, name, args);
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string name)
		{
			if (!owner.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"); return null; }
			var r = new Routine { owner = owner, name = name };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return new Coroutine(r);
		}

		static bool Ready(Routine r)
		{
			if (frameCount <= r.yieldFrame) return false;
			if (r.waitFor != null) return r.waitFor.done;
			if (r.waitOp != null) return r.waitOp.isDone;
			return time >= r.resumeAt - 1e-5;
		}

		static void Step(Routine r)
		{
			r.waitFor = null; r.waitOp = null; r.resumeAt = 0; r.yieldFrame = frameCount;
			while (r.stack.Count > 0)
			{
				var e = r.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { LogException(ex); r.done = true; return; }
				if (!more) { r.stack.Pop(); continue; }
				switch (e.Current)
				{
					case IEnumerator nested: r.stack.Push(nested); continue;
					case WaitForSeconds w: r.resumeAt = time + w.seconds; return;
					case Coroutine c: r.waitFor = (Routine)c.routine; return;
					case AsyncOperation op: r.waitOp = op; return;
					// Any other yielded value, null included, resumes in the next frame's
					// coroutine pass. In Unity, an end-of-frame or fixed-update wait resumes at
					// those points instead.
					default: return;
				}
			}
			r.done = true;
		}

		internal static void StopRoutines(MonoBehaviour owner, string name)
		{
			foreach (var r in routines) if (r.owner == owner && r.name == name) r.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) =>
			invokes.Add(new Invocation { owner = owner, method = method, at = time + delay, rate = rate });

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			foreach (var i in invokes.Where(i => i.owner == owner).ToList()) { i.removed = true; invokes.Remove(i); }
		}

		// ---- scenes and resources ----
		static SceneRef Scene(string name) => scenes.FirstOrDefault(s => s.name == name);
		internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

		internal static bool RequestLoad(string name, int index, bool async, out AsyncOperation op)
		{
			op = null;
			var entry = name != null ? Scene(name) : index >= 0 && index < scenes.Count ? scenes[index] : null;
			if (entry == null) { Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings"); return false; }
			// A second asynchronous load requested while one is pending gets an operation that is
			// never carried out, whereas Unity queues it behind the first.
			if (async) { op = new AsyncOperation { scene = entry }; if (pendingAsync == null) pendingAsync = op; }
			else pendingLoad = entry;
			return true;
		}

		static void DoLoad(SceneRef entry)
		{
			Unload();
			activeScene = entry;
			if (entry.build != null) Build(entry.build);
		}

		static void Unload()
		{
			// The old scene's objects are only marked destroyed and get no OnDisable or OnDestroy,
			// both of which Unity calls when a scene unloads.
			foreach (var g in objects) { foreach (var c in g.components) c.destroyed = true; g.destroyed = true; }
			objects.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear(); touching.Clear(); pendingAwake.Clear();
			pendingLoad = null; pendingAsync = null;
		}

		internal static Object Load(string path, Type type)
		{
			if (resources.TryGetValue(path, out var asset) && type.IsInstanceOfType(asset)) return asset;
			// An unregistered path gives an empty placeholder GameObject for Object or GameObject
			// requests, instead of the null that Unity's Resources.Load returns.
			if (type != typeof(Object) && type != typeof(GameObject)) return null;
			var placeholder = new GameObject(path.Split('/').Last());
			MarkAsset(placeholder);
			return resources[path] = placeholder;
		}

		// ---- physics ----
		static void PhysicsStep(float dt)
		{
			foreach (var rb in FindAll(typeof(Rigidbody)).Cast<Rigidbody>().ToList()) rb.Step(dt);
			// Only box colliders take part, and only trigger entry and exit are reported, with no
			// OnTriggerStay or collision messages. No Rigidbody is needed on either side, whereas
			// Unity needs one on at least one of the pair.
			var colliders = FindAll(typeof(BoxCollider)).Cast<BoxCollider>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var trigger in colliders.Where(c => c.isTrigger))
				foreach (var other in colliders)
					if (other.gameObject != trigger.gameObject && (!other.isTrigger || other.GetHashCode() < trigger.GetHashCode()) && trigger.Overlaps(other))
						now.Add((trigger, other));
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
			{
				touching.Remove(pair);
				if (Alive(pair.Item1) && Alive(pair.Item2)) Contact("OnTriggerExit", pair);
			}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
			{
				touching.Add(pair);
				Contact("OnTriggerEnter", pair);
			}
		}

		static bool Alive(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;

		static void Contact(string message, (Collider trigger, Collider other) pair)
		{
			foreach (var b in pair.trigger.gameObject.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList()) Call(b, message, pair.other);
			foreach (var b in pair.other.gameObject.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList()) Call(b, message, pair.trigger);
		}

		internal static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float best = maxDistance;
			bool found = false;
			// Any enabled box collider can be hit, with no layer mask.
			foreach (var c in FindAll(typeof(BoxCollider)).Cast<BoxCollider>().Where(c => c.enabled))
				if (c.Intersect(ray, out float d, out Vector3 normal) && d <= best) { best = d; found = true; hit = new RaycastHit { collider = c, distance = d, normal = normal, point = ray.origin + ray.direction * d }; }
			return found;
		}
	}
}
