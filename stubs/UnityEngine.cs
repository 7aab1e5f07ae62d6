// Stand-in for the Unity engine (UnityEngine, UnityEngine.AI, UnityEngine.SceneManagement): a plain
// replacement that lets the game's scripts run, not the engine. It keeps the loaded scene's objects,
// runs Awake, Start, Update, Invoke and delayed Destroy frame by frame, copies objects for
// Instantiate and holds PlayerPrefs in memory. Nothing is drawn, played or navigated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public Vector3 normalized
		{
			get { float m = (float)Math.Sqrt(x * x + y * y + z * z); return m == 0 ? this : new Vector3(x / m, y / m, z / m); }
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color yellow => new Color(1, 1, 0, 1);
	}

	public class Object
	{
		public string name;

		public static void Destroy(GameObject obj, float t = 0)
		{
			if (t > 0) Engine.destroys.Add((Time.time + t, obj));
			else Engine.Remove(obj);
		}

		public static GameObject Instantiate(GameObject original) =>
			Instantiate(original, original.transform.position, original.transform.rotation);

		/// <summary>
		/// Copies the object with its children and components, named "NAME(Clone)". Fields of the copied
		/// components that point at the original or at one of its children point at the copies.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			var clone = Engine.Copy(original, null, map);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != null; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out var copy)) f.SetValue(c, copy);
			Engine.Awake(map.Values.OfType<GameObject>());
			return clone;
		}

		/// <summary>The components of type T on the scene's active objects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, destroyed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>Calls the named method, private ones too, on every script of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
		}

		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		/// <summary>Active objects only, as in the engine.</summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component Copy()
		{
			var c = (Component)MemberwiseClone();
			if (c is MonoBehaviour b) b.awoke = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		/// <summary>Turns forward towards the point; rotation is left as it is.</summary>
		public void LookAt(Vector3 worldPosition) => forward = (worldPosition - position).normalized;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoke, started;

		/// <summary>Calls the named method after time seconds of scaled game time.</summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));

		internal void Call(string method, object value = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	/// <summary>The loaded scene's objects, pending invokes and delayed destroys.</summary>
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly List<(float due, GameObject target)> destroys = new List<(float, GameObject)>();

		internal static void Remove(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach (var c in o.transform.children) Remove(c.gameObject);
		}

		internal static MonoBehaviour[] Scripts(IEnumerable<GameObject> list) =>
			list.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		internal static void Awake(IEnumerable<GameObject> list)
		{
			foreach (var b in Scripts(list))
				if (!b.awoke) { b.awoke = true; b.Call("Awake"); }
		}

		internal static GameObject Copy(GameObject o, Transform parent, Dictionary<object, object> map)
		{
			var c = new GameObject(o.name) { tag = o.tag, active = o.active };
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.position = o.transform.position;
			c.transform.rotation = o.transform.rotation;
			c.transform.forward = o.transform.forward;
			foreach (var k in o.components.Skip(1))
			{
				var n = k.Copy();
				n.gameObject = c;
				c.components.Add(n);
				map[k] = n;
			}
			foreach (var t in o.transform.children.ToArray()) Copy(t.gameObject, c.transform, map);
			return c;
		}

		/// <summary>
		/// One frame: Update, then game time moves on and due invokes and destroys run; last a pending
		/// scene load, and Awake and Start for the scripts that have not had them, copies made in this
		/// frame among them, so that each starts before its first Update.
		/// </summary>
		internal static void Frame(float seconds)
		{
			foreach (var b in Scripts(objects))
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call("Update");
			Time.time += seconds * Time.timeScale;
			var due = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToArray();
			invokes.RemoveAll(i => i.due <= Time.time);
			foreach (var i in due)
				if (!i.target.gameObject.destroyed) i.target.Call(i.method);
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToArray())
			{
				destroys.Remove(d);
				Remove(d.target);
			}
			SceneManager.LoadPending();
			Awake(objects.ToArray());
			foreach (var b in Scripts(objects))
				if (!b.started && b.enabled) { b.started = true; b.Call("Start"); }
		}
	}

	public static class Time
	{
		/// <summary>Global, and kept across scene loads.</summary>
		public static float timeScale = 1;
		internal static float time;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>Kept in memory for the program's run; 0 for a key never set.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static float GetFloat(string key) => floats.GetValueOrDefault(key);
		public static void SetFloat(string key, float value) => floats[key] = value;
		public static void DeleteAll() { ints.Clear(); floats.Clear(); }
	}

	public enum SystemLanguage { English, Russian, Turkish, Unknown }

	public static class Application
	{
		/// <summary>The build index of the loaded scene.</summary>
		public static int loadedLevel { get; internal set; }
		/// <summary>The scene is built before the next frame.</summary>
		public static void LoadLevel(int index) => SceneManager.pending = index;
		public static void LoadLevel(string name) => LoadLevel(SceneManager.IndexOf(name));
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

		/// <summary>The language of the machine's UI culture (LANG), Unknown when the enum has no member for it.</summary>
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentUICulture.Parent.EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("ERROR: " + message);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object { }
	public class Material : Object { }
	public class Sprite : Object { }

	/// <summary>Plays nothing.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	/// <summary>Keeps the parameters it is given; a trigger reads as a true bool.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, int> values = new Dictionary<string, int>();
		public void SetTrigger(string name) => values[name] = 1;
		public void SetBool(string name, bool value) => values[name] = value ? 1 : 0;
		public void SetInteger(string name, int value) => values[name] = value;
		public bool GetBool(string name) => values.GetValueOrDefault(name) != 0;
		public int GetInteger(string name) => values.GetValueOrDefault(name);

		internal override Component Copy()
		{
			var c = (Animator)base.Copy();
			c.values = new Dictionary<string, int>(values);
			return c;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider { }

	public class SkinnedMeshRenderer : Component
	{
		public Material material;
	}
}

namespace UnityEngine.AI
{
	/// <summary>No navigation mesh: it keeps its destination and whether it was stopped.</summary>
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public bool isStopped;
		public void Stop() => isStopped = true;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The host's side: scenes in build order, each built by the host's builder, and frames.</summary>
	public static class SceneManager
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int pending = -1;

		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

		/// <summary>Runs one frame of the given length in seconds.</summary>
		public static void RunFrame(float seconds) => Engine.Frame(seconds);

		/// <summary>Destroys the scene's objects and builds the pending scene.</summary>
		internal static void LoadPending()
		{
			if (pending < 0) return;
			Application.loadedLevel = pending;
			pending = -1;
			foreach (var o in Engine.objects.ToArray()) Engine.Remove(o);
			scenes[Application.loadedLevel].build();
		}
	}
}
