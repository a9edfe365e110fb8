// Stand-in for the Unity engine: a plain set of objects with the members the scripts use, and
// Engine, which does the engine's part (frames, clicks, triggers). Nothing is drawn or sounded:
// alpha, scale, a playing sound, the level loaded and the URL opened are kept as values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z);

	public class GameObject
	{
		public string name, tag = "Untagged";
		public bool activeSelf, kept;
		public float alpha = 1;
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();

		/// <summary>
		/// Unity's GameObject constructor takes no parent or active flag; this stub sets both at
		/// creation, and every object joins Engine.objects.
		/// </summary>
		public GameObject(string name, GameObject parent = null, bool active = true)
		{
			this.name = name;
			activeSelf = active;
			transform = new Transform { gameObject = this, parent = parent?.transform };
			parent?.transform.children.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Collider2D collider2D => gameObject.GetComponent<Collider2D>();

		/// <summary>
		/// This stub removes the object and everything under it from Engine.objects at once.
		/// Unity's Destroy waits until after the current Update loop, so there the object still
		/// exists for the rest of that frame.
		/// </summary>
		public static void Destroy(GameObject obj)
		{
			obj.transform.parent?.children.Remove(obj.transform);
			Engine.objects.RemoveAll(o => IsUnder(o.transform, obj.transform));
		}

		static bool IsUnder(Transform t, Transform top)
		{
			return t == top || (t.parent != null && IsUnder(t.parent, top));
		}

		public static void DontDestroyOnLoad(GameObject obj)
		{
			obj.kept = true;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Transform parent;
		public readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform FindChild(string name)
		{
			return children.Find(c => c.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		/// <summary>
		/// Here isPlaying stays true once set; in Unity it turns false when the clip finishes.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}
	}

	public static class Application
	{
		public static string loadedLevelName, openedURL;
		internal static string levelToLoad;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}

	/// <summary>
	/// The engine's part: Frame runs Start once then Update on every active script, fires the
	/// invokes that are due, and ends with a requested level load; Click and Trigger hand a script
	/// its OnMouseDown and OnTrigger messages. Layout puts a loaded level's objects in place.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<string> Layout;
		internal static readonly List<(MonoBehaviour script, string method, float at)> invokes = new();
		internal static float time;

		public static void Frame(float seconds)
		{
			time += seconds;
			foreach (GameObject obj in objects.ToArray())
				foreach (Component c in obj.components.ToArray())
					if (c is MonoBehaviour script && obj.activeInHierarchy)
					{
						if (!script.started)
						{
							script.started = true;
							Send(script, "Start");
						}
						Send(script, "Update");
					}
			foreach (var due in invokes.FindAll(i => i.at <= time))
			{
				invokes.Remove(due);
				Send(due.script, due.method);
			}
			if (Application.levelToLoad != null)
			{
				objects.RemoveAll(o => !o.root.kept);
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
				Layout(Application.loadedLevelName);
			}
		}

		public static void Click(GameObject obj)
		{
			if (obj.activeInHierarchy && obj.GetComponent<Collider2D>()?.enabled == true)
				SendAll(obj, "OnMouseDown");
		}

		public static void Trigger(GameObject a, GameObject b, bool enter)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy)
				return;
			string message = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
			SendAll(a, message, b.GetComponent<Collider2D>());
			SendAll(b, message, a.GetComponent<Collider2D>());
		}

		static void SendAll(GameObject obj, string method, params object[] args)
		{
			foreach (Component c in obj.components.ToArray())
				if (c is MonoBehaviour script)
					Send(script, method, args);
		}

		static void Send(MonoBehaviour script, string method, params object[] args)
		{
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
		}
	}
}
