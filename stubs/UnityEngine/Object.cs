// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and scripts.
// Only what the game's scripts call, plus what the host needs; nothing renders. EngineHost runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null and is false.
		static bool Alive(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object obj) => EngineHost.Destroy(obj);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => EngineHost.Instantiate(original, position, rotation);
		/// <summary>
		/// Here the root of any object is kept. Unity honours DontDestroyOnLoad only for root
		/// objects or components on them, and warns otherwise.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).transform.root.gameObject.kept = true;
		public static T FindObjectOfType<T>() where T : Object => EngineHost.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (destroyed || activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				EngineHost.Walk(this, value);
		}

		public bool CompareTag(string other) => tag == other;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => EngineHost.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T>() is T found)
					return found;
			return default;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (component is Behaviour behaviour && activeInHierarchy)
				EngineHost.Wake(behaviour);
			return component;
		}

		// Calls the method on every script of this object, private ones too, as Unity does.
		public void SendMessage(string methodName, object value = null)
		{
			// A method name that no script answers is skipped silently here, whereas Unity's
			// default RequireReceiver option logs an error.
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				EngineHost.Send(script, methodName, value);
		}

		// A name, or a path of names ("Car/Body"); active objects only.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return EngineHost.Active().FirstOrDefault(g => {
				Transform t = g.transform;
				for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.name != path[i])
						return false;
				return true;
			});
		}

		public static GameObject FindGameObjectWithTag(string tag) => EngineHost.Active().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.Active().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public bool CompareTag(string other) => gameObject.CompareTag(other);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

		internal Component Copy()
		{
			// MemberwiseClone copies every field, private ones included. Unity's Instantiate
			// copies only serialized fields and leaves the rest at their initial values.
			var copy = (Component)MemberwiseClone();
			if (copy is Behaviour behaviour)
				behaviour.awoken = behaviour.started = behaviour.live = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started, live;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				if (value && awoken && gameObject.activeInHierarchy)
					EngineHost.Wake(this);
				else if (!value)
					EngineHost.Sleep(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
	}

	// Positions and rotations are kept as set: a parent's placement is not composed into its children.
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position { get { return localPosition; } set { localPosition = value; } }
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}
}
