// Stand-in for the Unity engine (UnityEngine): a plain, small replacement holding only the members that
// src/ calls, plus Engine, through which a host (example/, tests/) builds a scene and plays its frames.
// It renders nothing and plays no sound; what it would show or open it reports in Engine.reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;

	/// <summary>Clones a GameObject with its components (fields copied) and children into the scene.</summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject kopya = Kopyala((GameObject)original);
		kopya.transform.position = position;
		return kopya;
	}

	static GameObject Kopyala(GameObject asil) {
		GameObject kopya = new GameObject(asil.name + "(Clone)");
		kopya.SetActive(asil.activeSelf);
		kopya.transform.localPosition = asil.transform.localPosition;
		kopya.transform.localScale = asil.transform.localScale;
		foreach (Component c in asil.components.Skip(1)) {
			Component k = (Component)c.MemberwiseClone();
			k.gameObject = kopya;
			if (k is MonoBehaviour m) m.started = false;
			kopya.components.Add(k);
		}
		foreach (Transform cocuk in asil.transform.children) Kopyala(cocuk.gameObject).transform.Attach(kopya.transform);
		return kopya;
	}

	/// <summary>Removes a GameObject from the scene once that much game time has passed.</summary>
	public static void Destroy(Object obj, float t = 0) {
		Engine.destroys.Add((obj as GameObject, Engine.time + t));
	}

	public static T FindObjectOfType<T>() where T : Object {
		return Engine.ActiveComponents<T>().FirstOrDefault();
	}
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	public bool activeSelf { get; private set; } = true;

	public GameObject(string name) {
		this.name = name;
		components.Add(new Transform { gameObject = this });
		Engine.roots.Add(transform);
	}

	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public GameObject gameObject => this;
	public Transform transform => (Transform)components[0];
	public Animation animation => GetComponent<Animation>();
	public AudioSource audio => GetComponent<AudioSource>();

	public void SetActive(bool value) { activeSelf = value; }
	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
	public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	public Component AddComponent(Type type) {
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	/// <summary>The first active object of that name in the scene, or null.</summary>
	public static GameObject Find(string name) {
		return Engine.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public AudioSource audio => gameObject.audio;
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;
	public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); }
}

/// <summary>Position is the parent's position plus localPosition; there is no rotation or scale in it.</summary>
public class Transform : Component {
	internal readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Vector3 localScale = Vector3.one;
	public Transform parent { get; private set; }
	public int childCount => children.Count;

	public Vector3 position {
		get { return parent == null ? localPosition : parent.position + localPosition; }
		set { localPosition = parent == null ? value : value - parent.position; }
	}

	/// <summary>Keeps the world position, as Unity does.</summary>
	public void SetParent(Transform p) {
		Vector3 konum = position;
		Attach(p);
		position = konum;
	}

	internal void Attach(Transform p) {
		Detach();
		parent = p;
		if (p == null) Engine.roots.Add(this); else p.children.Add(this);
	}

	internal void Detach() {
		if (parent == null) Engine.roots.Remove(this); else parent.children.Remove(this);
	}

	public Transform GetChild(int index) { return children[index]; }
	public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
}

public class Animation : Behaviour {
	public List<string> clips = new List<string>();
	public string playing;

	public bool Play(string clipName) {
		if (!clips.Contains(clipName)) return false;
		playing = clipName;
		return true;
	}
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public void Play() { Engine.reports.Add("sound played: " + clip?.name); }
}

public class Animator : Behaviour {
	public float speed = 1;
}

public class NavMeshAgent : Behaviour { }

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && this == v;
	public override int GetHashCode() => (x, y, z).GetHashCode();
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);

	public static float Distance(Vector3 a, Vector3 b) {
		Vector3 d = a - b;
		return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}
}

public struct Quaternion {
	public static Quaternion identity => new Quaternion();
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public enum KeyCode { Y }

public static class GUI {
	/// <summary>True in the OnGUI pass that handles a mouse click inside rect.</summary>
	public static bool Button(Rect rect, string text) {
		return Engine.click.HasValue && rect.Contains(Engine.click.Value.x, Engine.click.Value.y);
	}
}

public static class Input {
	public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
}

public static class Time {
	public static float deltaTime { get; internal set; }
	public static float unscaledDeltaTime { get; internal set; }
	public static float timeScale = 1;
}

public static class Application {
	public static int loadedLevel;
	public static string loadedLevelName;

	/// <summary>Drops the scene's objects and makes name the loaded level; building it is the host's part.</summary>
	public static void LoadLevel(string name) {
		Engine.Clear();
		loadedLevel = -1;
		loadedLevelName = name;
		Engine.reports.Add("level loaded: " + name);
	}

	public static void OpenURL(string url) { Engine.reports.Add("opened: " + url); }
}

/// <summary>Kept in a plain text file in the working directory, so the saved game outlives a run.</summary>
public static class PlayerPrefs {
	const string Dosya = "PlayerPrefs.txt";
	static readonly Dictionary<string, object> degerler = Oku();

	static Dictionary<string, object> Oku() {
		Dictionary<string, object> d = new Dictionary<string, object>();
		if (!File.Exists(Dosya)) return d;
		foreach (string satir in File.ReadAllLines(Dosya)) {
			string[] p = satir.Split('\t', 3);
			d[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
		}
		return d;
	}

	static void Yaz(string key, object value) {
		degerler[key] = value;
		File.WriteAllLines(Dosya, degerler.Select(kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
			+ "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
	}

	static T Al<T>(string key, T defaultValue) { return degerler.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

	public static void SetInt(string key, int value) { Yaz(key, value); }
	public static void SetFloat(string key, float value) { Yaz(key, value); }
	public static void SetString(string key, string value) { Yaz(key, value); }
	public static int GetInt(string key, int defaultValue = 0) { return Al(key, defaultValue); }
	public static float GetFloat(string key, float defaultValue = 0) { return Al(key, defaultValue); }
	public static string GetString(string key, string defaultValue = "") { return Al(key, defaultValue); }

	public static void DeleteAll() {
		degerler.Clear();
		File.Delete(Dosya);
	}
}

/// <summary>
/// The host's side of the engine: the scene, the frame loop and the input of one frame. Each frame runs, as
/// Unity does, Start once on each active, enabled MonoBehaviour before its first Update, then Update, then
/// the coroutines and timed Destroys that are due, then OnGUI.
/// </summary>
public static class Engine {
	public const float FrameTime = 1 / 30f;
	public static readonly List<string> reports = new List<string>();
	internal static readonly List<Transform> roots = new List<Transform>();
	internal static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
	static readonly List<(IEnumerator routine, double at, int frame)> routines = new List<(IEnumerator, double, int)>();
	internal static double time;
	static int frame;
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
	internal static readonly HashSet<string> buttons = new HashSet<string>();
	internal static (float x, float y)? click;

	/// <summary>Starts a new game: an empty scene, game time at 0 and timeScale at 1.</summary>
	public static void Reset() {
		Clear();
		time = 0;
		Time.timeScale = 1;
		reports.Clear();
	}

	internal static void Clear() {
		roots.Clear();
		destroys.Clear();
		routines.Clear();
	}

	/// <summary>Every object in the scene, active or not, parents before children.</summary>
	public static IEnumerable<GameObject> Objects() {
		Stack<Transform> yigin = new Stack<Transform>(Enumerable.Reverse(roots));
		while (yigin.Count > 0) {
			Transform t = yigin.Pop();
			yield return t.gameObject;
			for (int i = t.children.Count - 1; i >= 0; i--) yigin.Push(t.children[i]);
		}
	}

	/// <summary>Takes a prefab out of the scene: it is kept for Instantiate, but not found, updated or drawn.</summary>
	public static GameObject Prefab(GameObject obj) {
		roots.Remove(obj.transform);
		return obj;
	}

	public static void Key(KeyCode key) { keys.Add(key); Frame(); }
	public static void Tap(string button) { buttons.Add(button); Frame(); }
	public static void Click(float x, float y) { click = (x, y); Frame(); }

	/// <summary>Runs frames for that much real time.</summary>
	public static void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
	}

	public static void Frame() {
		frame++;
		Time.unscaledDeltaTime = FrameTime;
		Time.deltaTime = FrameTime * Time.timeScale;
		time += Time.deltaTime;
		foreach (MonoBehaviour b in Running()) {
			if (!b.started) { b.started = true; Call(b, "Start"); }
		}
		foreach (MonoBehaviour b in Running()) Call(b, "Update");
		foreach (var r in routines.ToList()) {
			if (r.frame < frame && r.at <= time + 1e-6) { routines.Remove(r); Step(r.routine); }
		}
		foreach (var d in destroys.ToList()) {
			if (d.at <= time + 1e-6) {
				destroys.Remove(d);
				d.obj.transform.Detach();
			}
		}
		foreach (MonoBehaviour b in Running()) Call(b, "OnGUI");
		keys.Clear();
		buttons.Clear();
		click = null;
	}

	internal static IEnumerable<T> ActiveComponents<T>() {
		return Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();
	}

	static List<MonoBehaviour> Running() {
		return ActiveComponents<MonoBehaviour>().Where(b => b.enabled).ToList();
	}

	static void Call(MonoBehaviour b, string method) {
		MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try {
			m?.Invoke(b, null);
		} catch (TargetInvocationException e) {
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	/// <summary>Runs a coroutine up to its next yield; a WaitForSeconds resumes it after that much game time.</summary>
	internal static void Step(IEnumerator routine) {
		if (routine.MoveNext()) {
			routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}
	}
}
}
