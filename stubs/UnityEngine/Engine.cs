// Stand-in for the Unity engine: the frame loop, the scenes and the input that host/ drives.
using System.Collections;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Engine
	{
		// The builders of the scenes by name, filled by host/.
		public static readonly Dictionary<string, Action> scenes = new();
		public static string scene;
		public static readonly List<GameObject> objects = new();

		internal static readonly List<Timer> invokes = new();
		internal static readonly List<Timer> routines = new();
		internal static readonly List<Object> doomed = new();
		internal static string pending;
		internal static bool unloading;
		static int frames;
		static readonly HashSet<(Collider2D, Collider2D)> touching = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();

		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float rate;
			public IEnumerator routine;
			public bool done;

			// Runs the coroutine to its next yield and sets when it goes on.
			public bool Resume()
			{
				done = !routine.MoveNext();
				due = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
				return !done;
			}
		}

		// A prefab: an object that is never live, only copied.
		public static GameObject Prefab(string name, params Type[] components)
		{
			var prefab = new GameObject(name, components);
			objects.Remove(prefab);
			return prefab;
		}

		// Drops every object, those kept across loads too, and builds the scene.
		public static void Start(string name)
		{
			objects.ForEach(o => o.keep = false);
			Load(name);
		}

		static void Load(string name)
		{
			pending = null;
			doomed.Clear();
			touching.Clear();
			// The scene's objects hear OnDestroy as it unloads; what they make then stays on.
			unloading = true;
			objects.Where(o => !o.keep).ToList().ForEach(DestroyNow);
			unloading = false;
			Sweep();
			scene = name;
			scenes[name]();
		}

		static void DestroyNow(Object o)
		{
			List<Component> parts = o is GameObject g ? g.components : new List<Component> { (Component)o };
			parts.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, "OnDestroy"));
			parts.ForEach(c => c.destroyed = true);
			o.destroyed = true;
			if (o is Component part)
			{
				part.gameObject.components.Remove(part);
			}
		}

		static void Sweep()
		{
			objects.RemoveAll(o => o.destroyed);
			invokes.RemoveAll(t => t.done || t.owner.destroyed);
			routines.RemoveAll(t => t.done || t.owner.destroyed);
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return m == null || b.destroyed ? null : m.Invoke(b, args);
		}

		internal static void Stop(List<Timer> timers, MonoBehaviour owner, string method)
		{
			timers.Where(t => t.owner == owner && t.method == method).ToList().ForEach(t => t.done = true);
		}

		static void Send(GameObject o, string method, object arg)
		{
			o.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, method, arg));
		}

		// One frame of 0.02 s; true when it ends with a scene load.
		public static bool Step()
		{
			Time.time = ++frames * Time.deltaTime;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			behaviours.ForEach(b => Call(b, "FixedUpdate"));
			Physics();
			if (Input.clicked)
			{
				Input.clicked.components.OfType<IPointerClickHandler>().ToList().ForEach(h => h.OnPointerClick(new PointerEventData()));
			}
			behaviours.ForEach(b => Call(b, "Update"));
			foreach (Timer t in invokes.ToList().Where(t => !t.done && t.due <= Time.time + 0.001f))
			{
				// A repeating invoke runs at most once a frame.
				t.done = t.rate <= 0;
				t.due += t.rate;
				Call(t.owner, t.method);
			}
			foreach (Timer t in routines.ToList().Where(t => !t.done && t.due <= Time.time + 0.001f))
			{
				t.Resume();
			}
			foreach (Object o in doomed.ToList().Where(o => !o.destroyed))
			{
				DestroyNow(o);
			}
			doomed.Clear();
			Sweep();
			// A finger that was down this frame is held, no longer new, in the next.
			for (int i = 0; i < Input.touches.Length; i++) Input.touches[i].phase = TouchPhase.Stationary;
			if (pending == null) return false;
			Load(pending);
			return true;
		}

		static void Physics()
		{
			foreach (Rigidbody2D rb in objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(rb => rb != null))
			{
				Vector2 v = rb.velocity;
				v.y -= 9.81f * rb.gravityScale * Time.deltaTime;
				if (rb.constraints.HasFlag(RigidbodyConstraints2D.FreezePositionX)) v.x = 0;
				if (rb.constraints.HasFlag(RigidbodyConstraints2D.FreezePositionY)) v.y = 0;
				rb.velocity = v;
				rb.transform.position += new Vector3(v.x, v.y, 0) * Time.deltaTime;
			}
			List<CircleCollider2D> colliders = objects.Select(o => o.GetComponent<CircleCollider2D>()).Where(c => c != null).ToList();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					CircleCollider2D a = colliders[i], b = colliders[j];
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					Vector3 d = a.transform.position - b.transform.position;
					float reach = a.radius * a.transform.localScale.x + b.radius * b.transform.localScale.x;
					if (d.x * d.x + d.y * d.y >= reach * reach)
					{
						touching.Remove((a, b));
					}
					else if (touching.Add((a, b)))
					{
						if (a.isTrigger || b.isTrigger)
						{
							Send(a.gameObject, "OnTriggerEnter2D", b);
							Send(b.gameObject, "OnTriggerEnter2D", a);
						}
						else
						{
							Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
							Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
						}
					}
				}
			}
		}
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public const int width = 1280;
		public const int height = 720;
	}

	public enum KeyCode { Space, UpArrow }

	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Set by host/: the keys held, the fingers down, and the UI object clicked in a frame.
		public static readonly HashSet<KeyCode> keys = new();
		public static Touch[] touches = new Touch[0];
		public static bool mouseDown;
		public static GameObject clicked;

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetKey(KeyCode key) => keys.Contains(key);

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class PlayerPrefs
	{
		static string file;
		static readonly Dictionary<string, float> values = new();

		// Reads the saved values, a key=value line each, from the file that SetFloat writes.
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
			{
				foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=', 2)))
				{
					values[pair[0]] = float.Parse(pair[1]);
				}
			}
		}

		public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out float v) ? v : defaultValue;

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		// Set by host/ from its build file.
		public static string version;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.pending = sceneName;
	}

	public struct Scene
	{
		public bool isLoaded;
	}
}
