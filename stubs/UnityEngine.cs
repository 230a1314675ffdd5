// A plain stand-in for the Unity engine, which is not rebuilt: only what the game's scripts call, with
// no rotation, gravity, rendering or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 forward = new Vector3(0, 0, 1);
	public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
	public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
	{
		Vector3 d = target - current;
		float m = d.magnitude;
		return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
	}
}

public struct Quaternion { }
public struct Color { public static Color red; }
public struct Ray { }
public struct RaycastHit { public Collider collider; public Vector3 point; }
public class Collision { public Collider collider; }
public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

public class Object
{
	public string name;

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject o = (GameObject)original;
		GameObject c = new GameObject { tag = o.tag, activeSelf = o.activeSelf };
		c.transform.position = position;
		foreach (Component k in o.components)
		{
			// A shallow copy of each component. Child objects are not copied here, where Unity's
			// Instantiate copies the whole hierarchy.
			Component n = (Component)k.MemberwiseClone();
			n.gameObject = c;
			n.started = false;
			c.components.Add(n);
		}
		return c;
	}

	public static void Destroy(Object obj, float t)
	{
		GameObject g = obj as GameObject;
		if (g != null)
			g.dies = Math.Min(g.dies, Time.time + t);
	}
}

public class GameObject : Object
{
	public string tag = "Untagged";
	public Transform transform;
	public bool activeSelf { get; internal set; } = true;
	internal List<Component> components = new List<Component>();
	internal float dies = float.MaxValue;

	public GameObject()
	{
		transform = new Transform { gameObject = this };
		PlayerLoop.scene.Add(this);
	}
	public void SetActive(bool value) { activeSelf = value; }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

	public T AddComponent<T>() where T : Component, new()
	{
		T c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	/// <summary>
	/// Gives null for a tag that is not defined, where Unity throws.
	/// </summary>
	public static GameObject FindWithTag(string tag) { return PlayerLoop.scene.Find(g => g.activeSelf && g.tag == tag); }
}

public class Component : Object
{
	internal bool started;
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public Collider collider { get { return gameObject.collider; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public string tag { get { return gameObject.tag; } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation;
	public Transform parent;
	public Transform root { get { return parent == null ? this : parent.root; } }
	/// <summary>
	/// Returns the direction unchanged, ignoring rotation, where Unity rotates it by the transform.
	/// </summary>
	public Vector3 TransformDirection(Vector3 direction) { return direction; }
}

// A sphere around its transform's position.
public class Collider : Component { public float radius = 0.5f; }
public class Camera : Component { }
public class TextMesh : Component { public string text; }
public class AudioClip : Object { }

public class AudioSource : Component
{
	public AudioClip clip;
	/// <summary>
	/// Only prints the clip's name, where Unity plays the sound.
	/// </summary>
	public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + clip.name); }
}

public class MonoBehaviour : Component
{
	/// <summary>
	/// Runs the routine up to its first yield. Each yield must be a WaitForSeconds here, while
	/// Unity also accepts null and other yield instructions.
	/// </summary>
	public void StartCoroutine(string methodName) { PlayerLoop.Next((IEnumerator)PlayerLoop.Call(this, methodName)); }
	public void StopCoroutine(string methodName) { PlayerLoop.routines.RemoveAll(r => r.Item1.GetType().Name.StartsWith("<" + methodName + ">")); }
	public static void print(object message) { Debug.Log(message); }
}

public static class Time { public static float time, timeScale = 1; }
public static class Application { public static int loadedLevel; }

// The touch screen's stand-in: the start sets tapped for one frame.
public static class Input
{
	public static bool tapped;
	public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }
}

public static class Debug
{
	public static void Log(object message) { Console.WriteLine(message); }
	public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

public static class Physics
{
	internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

	// The nearest active collider that the ray meets within maxDistance, but for those it starts in.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
	{
		hitInfo = new RaycastHit();
		Vector3 dir = direction * (1 / direction.magnitude);
		foreach (Collider c in PlayerLoop.Colliders())
		{
			Vector3 o = origin - c.transform.position;
			float b = Vector3.Dot(o, dir), q = Vector3.Dot(o, o) - c.radius * c.radius;
			float t = -b - (float)Math.Sqrt(b * b - q);
			if (q > 0 && b < 0 && t <= maxDistance)
			{
				maxDistance = t;
				hitInfo = new RaycastHit { collider = c, point = origin + dir * t };
			}
		}
		return hitInfo.collider != null;
	}

	public static void IgnoreCollision(Collider collider1, Collider collider2) { ignored.Add((collider1, collider2)); }
}

// The player loop and the scene, at a fixed step of game time a frame.
public static class PlayerLoop
{
	public const float step = 1f / 32;
	public static List<GameObject> scene = new List<GameObject>();
	internal static List<(IEnumerator, float)> routines = new List<(IEnumerator, float)>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	public static void Clear()
	{
		scene.Clear();
		routines.Clear();
		touching.Clear();
		Physics.ignored.Clear();
		Time.time = 0;
		Time.timeScale = 1;
	}

	internal static object Call(Component c, string method, params object[] args)
	{
		MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		return m == null ? null : m.Invoke(c, args);
	}

	internal static void Next(IEnumerator routine)
	{
		if (routine.MoveNext())
			routines.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
	}

	internal static List<Collider> Colliders() { return scene.Where(g => g.activeSelf && g.collider != null).Select(g => g.collider).ToList(); }

	static IEnumerable<MonoBehaviour> Scripts(GameObject g) { return g.components.OfType<MonoBehaviour>(); }

	public static void Frame()
	{
		List<MonoBehaviour> scripts = scene.Where(g => g.activeSelf).SelectMany(Scripts).ToList();
		foreach (MonoBehaviour m in scripts.Where(m => !m.started))
		{
			m.started = true;
			Call(m, "Start");
		}
		foreach (MonoBehaviour m in scripts)
			Call(m, "Update");
		Input.tapped = false;
		// Time always advances by a fixed 1/32 second per frame, scaled by timeScale, where
		// Unity's frame time varies.
		Time.time += step * Time.timeScale;

		List<(IEnumerator, float)> due = routines.FindAll(r => Time.time >= r.Item2);
		routines.RemoveAll(due.Contains);
		due.ForEach(r => Next(r.Item1));
		scene.RemoveAll(g => Time.time >= g.dies);

		List<Collider> cs = Colliders();
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		foreach (Collider a in cs)
			foreach (Collider b in cs)
				if (a != b && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius
					&& !Physics.ignored.Contains((a, b)) && !Physics.ignored.Contains((b, a))
					&& now.Add((a, b)) && !touching.Contains((a, b)))
					foreach (MonoBehaviour s in Scripts(a.gameObject))
						Call(s, "OnCollisionEnter", new Collision { collider = b });
		touching = now;
	}
}
