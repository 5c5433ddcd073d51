// A plain stand-in for the Unity engine: just the members this project calls. No physics, rendering or frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool alive => !destroyed;
		public static implicit operator bool(Object o) => o != null && o.alive;
		/// <summary>
		/// Destroy takes effect at once here, where Unity defers it to the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object o) => o.destroy();
		internal virtual void destroy() => destroyed = true;
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		public static T FindObjectOfType<T>() where T : Object =>
			GameObject.scene.Where(g => g.active).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// Calls the named method, private ones too, on each of this object's scripts.
		public void SendMessage(string methodName)
		{
			foreach (var c in components.ToArray())
			{
				c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(c, null);
			}
		}

		internal override void destroy()
		{
			destroyed = true;
			scene.Remove(this);
			foreach (Transform child in transform)
			{
				child.gameObject.destroy();
			}
			transform.parent = null;
		}

		// Loading a scene destroys every root object not passed to DontDestroyOnLoad, with all under it.
		internal static void unload()
		{
			foreach (var g in scene.ToArray())
			{
				if (g && g.transform.parent == null && !g.kept)
				{
					Destroy(g);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool alive => !destroyed && gameObject.alive;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();
		/// <summary>
		/// Inactive children are included here, unlike Unity, whose default skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => transform.tree().SelectMany(t => t.GetComponents<T>()).ToArray();

		internal override void destroy()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Transform : Component, IEnumerable
	{
		List<Transform> children = new List<Transform>();
		Transform up;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		internal IEnumerable<Transform> tree() => children.SelectMany(c => c.tree()).Prepend(this);

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class MeshCollider : Collider { }
	public class Rigidbody : Component { }
	public class Joint : Component { }
	public class MeshRenderer : Component { }
	public class Sprite : Object { }

	public class SerializeField : Attribute { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	// Saved values, kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static Scene active;
		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName)
		{
			// The load happens at once and any name is accepted, where Unity finishes loading on a
			// later frame and needs the scene in the build.
			GameObject.unload();
			active.name = sceneName;
		}
	}
}
