// Stand-in for the game engine's objects (UnityEngine Object, GameObject, Component, Behaviour,
// MonoBehaviour): names, tags, activation, components, Destroy, Instantiate, Find and the
// messages (Awake, Start, Update, triggers, Invoke) that the frame loop in SceneManager sends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Destroy acts at once here, taking the object and its children out of the scene, unlike
		/// the engine, which destroys at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				go.transform.parent = null;
				go.Remove();
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>
		/// Copies a GameObject with its children and components; fields pointing into the original
		/// point into the copy. The copy is placed, added to the scene and woken at once.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<object, object>();
			// Only a GameObject can be copied here; a component passed as original throws, while
			// the engine copies its object and returns the copied component.
			var copy = (original as GameObject).Copy(null, map);
			foreach (var c in map.Values.OfType<Component>())
			{
				for (var type = c.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(c);
						if (value != null && map.TryGetValue(value, out var mapped))
							field.SetValue(c, mapped);
					}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.rotation = rotation;
			copy.transform.position = position;
			copy.Add();
			copy.Wake();
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, inScene;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform(this);
			components.Add(transform);
			Add();
		}

		public bool activeSelf => active;
		internal bool activeInHierarchy => inScene && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Activating sends only Awake here and deactivating sends nothing, unlike the engine,
		/// which also sends OnEnable and OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value && !SceneManager.loading)
				Wake();
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t)
					return t;
			return default;
		}

		public T GetComponentInChildren<T>()
		{
			return Tree().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (!SceneManager.loading)
				Wake();
			return c;
		}

		/// <summary>
		/// Only the name is matched here; the engine also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike the engine, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return SceneManager.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Tree()));
		}

		internal void Add()
		{
			foreach (var o in Tree())
			{
				o.inScene = true;
				SceneManager.objects.Add(o);
			}
		}

		/// <summary>
		/// Takes this object and its children out of the scene: destroyed, or kept as a prefab.
		/// </summary>
		internal GameObject Remove(bool destroy = true)
		{
			foreach (var o in Tree())
			{
				o.inScene = false;
				o.destroyed = destroy;
				SceneManager.objects.Remove(o);
				foreach (var c in o.components)
					c.destroyed = destroy;
			}
			return this;
		}

		/// <summary>
		/// Awake, once, for the behaviours of this object and its children that are active.
		/// </summary>
		internal void Wake()
		{
			if (!activeInHierarchy)
				return;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken)
				{
					b.awoken = true;
					b.Send("Awake");
				}
			foreach (var child in transform.children.ToArray())
				child.gameObject.Wake();
		}

		internal GameObject Copy(Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(name) { tag = tag, active = active };
			go.Remove(false);
			map[this] = go;
			map[transform] = go.transform;
			go.transform.position = transform.position;
			go.transform.rotation = transform.rotation;
			go.transform.parent = parent;
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var k = c.Clone();
				k.gameObject = go;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (var child in transform.children)
				child.gameObject.Copy(go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started;
		List<Invocation> invokes = new List<Invocation>();

		class Invocation
		{
			public string method;
			public double due;
			public float rate;
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, due = SceneManager.time + time, rate = repeatRate });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (destroyed || i.due > SceneManager.time + 1e-6)
					continue;
				if (i.rate > 0)
					i.due += i.rate;
				else
					invokes.Remove(i);
				Send(i.method);
			}
		}

		/// <summary>
		/// Calls the named method, private ones included, if the script has it. As in the engine, an
		/// exception is printed and the game goes on.
		/// </summary>
		internal void Send(string method, params object[] args)
		{
			var key = (GetType(), method);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(this, args.Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + GetType().Name + "." + method);
			}
		}

		internal override Component Clone()
		{
			var copy = (MonoBehaviour)base.Clone();
			copy.invokes = new List<Invocation>();
			return copy;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}
