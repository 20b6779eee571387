// Stand-in for the game engine, which these machines lack and no registry serves: its frame loop,
// input, time, scenes and the plain values that src/ calls. What a player would see or hear is
// printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string next;

		public static bool quit { get; internal set; }
		public static IEnumerable<GameObject> Active => objects.Where(g => g.activeInHierarchy);

		public static void Register(string scene, Action build) => scenes[scene] = build;

		public static void Boot(string scene)
		{
			objects.Clear();
			quit = false;
			Input.Set(new string[0], new Dictionary<string, float>());
			next = scene;
			Load();
		}

		// One frame of 0.02 s: new scripts wake, all update, bodies move, then a scene asked for loads.
		public static void Frame(IEnumerable<string> keys, Dictionary<string, float> axes)
		{
			Input.Set(keys, axes);
			Time.time += Time.deltaTime;
			Wake();
			foreach (var b in Behaviours().Where(b => b.started && Alive(b)))
				Send(b, "Update");
			foreach (var body in Active.Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null))
				body.transform.position += body.velocity * Time.deltaTime;
			if (next != null) Load();
		}

		// A contact between two objects: the scripts of each hear of the other, touched at its position.
		public static void Contact(GameObject a, GameObject b)
		{
			Hit(a, b);
			Hit(b, a);
		}

		internal static void Say(string text) => Console.WriteLine(text);

		static void Hit(GameObject self, GameObject other)
		{
			var collision = new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = other.transform.position } } };
			foreach (var b in self.components.OfType<MonoBehaviour>().ToList())
				Send(b, "OnCollisionEnter", collision);
		}

		static void Load()
		{
			string scene = next;
			next = null;
			objects.RemoveAll(g => !g.kept);
			Say("scene " + scene);
			scenes[scene]();
			Wake();
		}

		static void Wake()
		{
			foreach (var b in Behaviours().Where(b => !b.started && Alive(b)))
			{
				b.started = true;
				Send(b, "Awake");
				Send(b, "Start");
			}
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static bool Alive(Component c) => objects.Contains(c.gameObject) && c.gameObject.activeInHierarchy;

		// The scripts' messages are private, so they are called by name.
		static void Send(MonoBehaviour b, string message, params object[] args) =>
			b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public Vector3 normalized
		{
			get
			{
				float length = MathF.Sqrt(x * x + y * y + z * z);
				return length > 0 ? this * (1 / length) : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public enum KeyCode { None, Q }

	// A key is down only in the frame in which it goes down; a KeyCode is the key of its lower-case name.
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static Dictionary<string, float> axes;

		public static bool anyKeyDown => down.Count > 0;
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKey(KeyCode key) => held.Contains(Name(key));
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
		public static bool GetKeyDown(string name) => down.Contains(name);

		static string Name(KeyCode key) => key.ToString().ToLowerInvariant();

		internal static void Set(IEnumerable<string> keys, Dictionary<string, float> values)
		{
			var now = new HashSet<string>(keys);
			down = new HashSet<string>(now.Except(held));
			held = now;
			axes = values;
		}
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Random
	{
		public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Say("log " + message);
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.quit = true;
			Engine.Say("quit");
		}
	}

	public static class Screen
	{
		public static void SetResolution(int width, int height, bool fullscreen) =>
			Engine.Say($"screen {width}x{height}" + (fullscreen ? " fullscreen" : ""));
	}

	public static class Cursor
	{
		public static bool visible { set => Engine.Say(value ? "cursor shown" : "cursor hidden"); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.next = sceneName;
	}
}
