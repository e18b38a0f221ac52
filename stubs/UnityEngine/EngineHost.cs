// Stand-in for the Unity engine's player loop and scene loading. The host (example/) names the scenes,
// builds each one when it is loaded, and calls Frame(); a frame lasts FrameTime of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 0.02f;
		public static string[] Scenes = new string[0];
		public static Action<string> BuildScene;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string sceneName;
		internal static double time;
		internal static int frame;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string tappedLabel;
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string pendingScene;
		static AsyncOperation pendingLoad;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
			public bool done;
		}

		public static List<GameObject> All() => objects.ToList();
		public static List<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();
		public static List<GameObject> Roots() => objects.Where(g => g.transform.parent == null).ToList();

		internal static IEnumerable<GameObject> Tree(GameObject root) =>
			new[] { root }.Concat(root.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

		// A key pressed, or an OnGUI button tapped, during the next frame.
		public static void Press(KeyCode key) => pressed.Add(key);
		public static void Tap(string label) => tappedLabel = label;

		public static void Frame()
		{
			frame++;
			time += FrameTime * Time.timeScale;
			keys.Clear();
			keys.UnionWith(pressed);
			pressed.Clear();
			foreach (var script in Live())
				if (!script.started && script.live)
				{
					script.started = true;
					Send(script, "Start");
				}
			// FixedUpdate runs exactly once per frame here, whatever Time.timeScale is. Unity runs
			// it zero or more times per frame on its fixed timestep, so at a timeScale of 0.0001
			// it would seldom run at all.
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (var routine in routines.ToList())
				if (!routine.done && frame >= routine.frame && time >= routine.until)
					Step(routine);
			Broadcast("OnGUI");
			tappedLabel = null;
			foreach (var obj in doomed.ToList())
				Kill(obj);
			doomed.Clear();
			if (pendingScene != null)
				Load(pendingScene);
		}

		// A script switched off by another earlier in the same pass is skipped.
		static void Broadcast(string message)
		{
			foreach (var script in Live())
				if (script.live)
					Send(script, message);
		}

		static List<Behaviour> Live() => objects.SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.live).ToList();

		internal static void LoadScene(string scene, AsyncOperation operation = null)
		{
			pendingScene = scene;
			pendingLoad = operation;
		}

		// Destroys every object not kept by DontDestroyOnLoad, then the host builds the scene; its
		// objects wake once all of them are there, as in a loaded scene.
		public static void Load(string scene)
		{
			Debug.Log("Scene loaded: " + scene);
			pendingScene = null;
			if (pendingLoad != null)
				pendingLoad.isDone = true;
			pendingLoad = null;
			foreach (var root in Roots())
				if (!root.kept)
					Kill(root);
			sceneName = scene;
			var before = new HashSet<GameObject>(objects);
			building = true;
			try
			{
				BuildScene(scene);
			}
			finally
			{
				building = false;
			}
			foreach (var root in Roots())
				if (!before.Contains(root) && root.activeSelf)
					Walk(root, true);
		}

		// Clears everything: a new start for a test.
		public static void Reset()
		{
			foreach (var root in Roots())
				Kill(root);
			routines.Clear();
			doomed.Clear();
			pressed.Clear();
			pendingScene = null;
			sceneName = null;
			time = 0;
			Time.timeScale = 1f;
		}

		internal static void Walk(GameObject g, bool active)
		{
			foreach (var script in g.components.OfType<Behaviour>().ToList())
				if (active)
					Wake(script);
				else
				{
					StopCoroutines(script);
					Sleep(script);
				}
			foreach (var child in g.transform.children.ToList())
				if (child.gameObject.activeSelf)
					Walk(child.gameObject, active);
		}

		internal static void Wake(Behaviour script)
		{
			if (building || script.destroyed || !script.gameObject.activeInHierarchy)
				return;
			if (!script.awoken)
			{
				script.awoken = true;
				Send(script, "Awake");
			}
			if (script.enabled && !script.live && script.gameObject.activeInHierarchy)
			{
				script.live = true;
				Send(script, "OnEnable");
			}
		}

		// Disabling a script leaves its coroutines running; deactivating or destroying its object stops them.
		internal static void Sleep(Behaviour script)
		{
			if (!script.live)
				return;
			script.live = false;
			Send(script, "OnDisable");
		}

		internal static void Send(Behaviour script, string message, params object[] args)
		{
			var key = (script.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null });
			}
			catch (TargetInvocationException e)
			{
				// A script's error is logged and the frame goes on, as in Unity.
				Console.WriteLine("Exception in " + script.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

		static void Step(Routine routine)
		{
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in coroutine of " + routine.owner.GetType().Name + ": " + e);
				more = false;
			}
			if (!more)
			{
				Stop(routine);
				return;
			}
			if (!routines.Contains(routine) && !routine.done)
				routines.Add(routine);
			routine.frame = frame + 1;
			// Only WaitForSeconds delays a routine; any other yielded value resumes it on the next
			// frame. So a yielded AsyncOperation is not waited on until it is done, as it would be
			// in Unity.
			routine.until = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		static void Stop(Routine routine)
		{
			routine.done = true;
			routines.Remove(routine);
		}

		internal static void Destroy(Object obj)
		{
			if (obj is not null && !doomed.Contains(obj))
				doomed.Add(obj);
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject g)
			{
				if (g.activeInHierarchy)
					Walk(g, false);
				foreach (var part in Tree(g).ToList())
				{
					foreach (var component in part.components)
						Erase(component);
					part.destroyed = true;
					objects.Remove(part);
				}
				g.transform.parent = null;
			}
			else if (obj is Component component)
			{
				if (component is Behaviour script)
					Sleep(script);
				component.gameObject.components.Remove(component);
				Erase(component);
			}
			else
				obj.destroyed = true;
		}

		static void Erase(Component component)
		{
			component.destroyed = true;
			StopCoroutines(component);
		}

		static void StopCoroutines(Component owner)
		{
			foreach (var routine in routines.Where(r => r.owner == owner).ToList())
				Stop(routine);
		}

		// Copies the object with its children and components; references inside the copy point at
		// the copies. The copy is active and wakes.
		internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = (original as GameObject) ?? ((Component)(object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is switched on here whatever the original's state, unlike Unity, where a
			// clone of an inactive object stays inactive.
			copy.activeSelf = true;
			foreach (var component in map.Values.OfType<Component>())
				Remap(component, map);
			Walk(copy, true);
			return (T)map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var component in source.components.Where(c => !(c is Transform)))
			{
				var part = component.Copy();
				part.gameObject = copy;
				copy.components.Add(part);
				map[component] = part;
			}
			foreach (var child in source.transform.children.ToList())
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap(Component component, Dictionary<Object, Object> map)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(component);
					// Only fields holding an Object or an Object[] are pointed at the copies. A
					// List of objects keeps the originals, whereas Unity remaps serialized lists
					// as well.
					if (value is Object target && map.TryGetValue(target, out var mapped))
						field.SetValue(component, mapped);
					else if (value is Object[] array)
					{
						var remapped = (Object[])array.Clone();
						for (int i = 0; i < remapped.Length; i++)
							if (remapped[i] is not null && map.TryGetValue(remapped[i], out var item))
								remapped[i] = item;
						field.SetValue(component, remapped);
					}
				}
		}
	}
}
