// Stand-in for the Unity engine, not the engine: only the members that src/ uses, and the few that
// the host's part needs to run frames, load scenes and hand the scripts a phone's input. Nothing is
// drawn and there is no physics: the host says what collides.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float sqrMagnitude => x * x + y * y + z * z;

		/// <summary>
		/// A zero vector becomes NaN here, whereas Unity leaves it at zero.
		/// </summary>
		public void Normalize() { this = this * (1 / (float)Math.Sqrt(sqrMagnitude)); }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator *(float f, Vector3 v) => v * f;
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Holds Euler angles, which is all the scripts read or write.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int Range(int min, int max) => rng.Next(min, max);
	}

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad;

		// Runs one frame of the given length: Start where due, every Update, then the coroutines.
		public static void Frame(float step)
		{
			deltaTime = step;
			time += step;
			timeSinceLevelLoad += step;
			foreach (var b in Live()) if (!b.started && Alive(b)) { b.started = true; b.Call("Start"); }
			foreach (var b in Live()) if (Alive(b)) b.Call("Update");
			foreach (var b in Live()) if (Alive(b)) b.Resume();
			Input.key = null;
		}

		static MonoBehaviour[] Live() => GameObject.all.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		static bool Alive(MonoBehaviour b) => b.gameObject.activeSelf && GameObject.all.Contains(b.gameObject);
	}

	public enum KeyCode { Space }

	public static class Input
	{
		public static Vector3 acceleration;
		public static KeyCode? key;

		public static bool GetKeyDown(KeyCode k) => key == k;
	}

	public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }

	public static class RenderSettings { public static bool fog; }

	// Values live in a file, PLAYERPREFS or playerprefs.txt, one "key=value" a line.
	public static class PlayerPrefs
	{
		static string file => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

		static Dictionary<string, int> Read() => File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Read().GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();

		public static void LoadLevel(string name)
		{
			GameObject.all.RemoveAll(o => !o.kept);
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			levels[name]();
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Removes the object at once and only if it is a GameObject; a component passed in stays.
		/// Unity removes components too and delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o) { GameObject.all.Remove(o as GameObject); }

		public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).kept = true; }

		// Copies the object and its components with their field values into the scene.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components) {
				var part = (Component)c.MemberwiseClone();
				part.gameObject = copy;
				if (part is MonoBehaviour b) { b.started = false; b.routines = new List<(IEnumerator, float)>(); }
				copy.components.Add(part);
			}
			GameObject.all.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene; a prefab is a GameObject that is not in it.
		public static List<GameObject> all = new List<GameObject>();

		public string tag = "";
		public bool activeSelf = true, kept;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();

		public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			// Calls only OnEnable; Unity calls Awake before OnEnable.
			var c = new T { gameObject = this };
			components.Add(c);
			if (activeSelf) c.Call("OnEnable");
			return c;
		}

		/// <summary>
		/// Only sets the flag; unlike Unity, it calls neither OnEnable nor OnDisable.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		// Calls the method of that name, private ones too, on every component that has it.
		public void SendMessage(string method, object arg = null)
		{
			foreach (var c in components.ToArray()) c.Call(method, arg);
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;

		public Vector3 eulerAngles => new Vector3(Wrap(rotation.eulerAngles.x), Wrap(rotation.eulerAngles.y), Wrap(rotation.eulerAngles.z));

		static float Wrap(float angle) => (angle % 360 + 360) % 360;

		public void Translate(Vector3 v) { position = position + v; }

		public void Rotate(Vector3 v) { rotation.eulerAngles = eulerAngles + v; }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal void Call(string method, object arg = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal List<(IEnumerator routine, float wake)> routines = new List<(IEnumerator, float)>();

		public static void print(object message) { Console.WriteLine(message); }

		public void StartCoroutine(string method)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(this, null));
		}

		// Runs the routine to its first yield; Resume takes it on from there.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal void Resume()
		{
			var due = routines.Where(r => r.wake <= Time.time).ToList();
			routines.RemoveAll(due.Contains);
			foreach (var r in due) StartCoroutine(r.routine);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 force;

		/// <summary>
		/// Only sums the forces; no body ever moves from them, unlike Unity's physics.
		/// </summary>
		public void AddForce(Vector3 f) { force = force + f; }
	}

	public class Animation : Component
	{
		public string clip;

		public void CrossFade(string name) { clip = name; }
	}

	public enum TransparencySortMode { Default, Perspective, Orthographic }

	public class Camera : Component { public TransparencySortMode transparencySortMode; }

	public class TextMesh : Component { public string text = ""; }

	public class Collider : Component { }

	public class Collision { public GameObject gameObject; }

	public class GUIStyle { }

	// Counts the groups open, which is all a layout without a screen has.
	public static class GUILayout
	{
		public static int open;

		public static void BeginHorizontal() { open++; }
		public static void EndHorizontal() { open--; }
		public static void BeginVertical(GUIStyle style = null) { open++; }
		public static void EndVertical() { open--; }
	}

	public class SerializeField : Attribute { }

	public class ExecuteInEditMode : Attribute { }
}
