// Stand-in for the Unity engine: objects, components, behaviours and the math types the scripts use.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object o) => Engine.doomed.Add(o);

		/// <summary>
		/// A component as target throws InvalidCastException here, where Unity keeps its whole
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

		public static Object Instantiate(Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, new Quaternion { z = t.angle });
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var o = (GameObject)original;
			var copy = new GameObject(o.name + "(Clone)") { tag = o.tag };
			copy.transform.position = position;
			copy.transform.angle = rotation.z;
			copy.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components)
			{
				// Components are shallow copies, so their reference fields still point at the
				// prefab's objects, and children are not copied; Unity remaps references within
				// the copy, copies children and calls Awake.
				copy.Add((Component)c.MemberwiseClone());
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new();
		internal bool keep;

		public SceneManagement.Scene scene => new SceneManagement.Scene { isLoaded = !Engine.unloading };

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
			foreach (Type type in components)
			{
				Add((Component)Activator.CreateInstance(type));
			}
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => Engine.Stop(Engine.invokes, this, methodName);

		public void StartCoroutine(string methodName)
		{
			var timer = new Engine.Timer { owner = this, method = methodName, routine = (IEnumerator)Engine.Call(this, methodName) };
			if (timer.Resume())
			{
				Engine.routines.Add(timer);
			}
		}

		public void StopCoroutine(string methodName) => Engine.Stop(Engine.routines, this, methodName);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Transform parent;
		Vector3 local;
		internal float angle;
		public Vector3 localScale = new(1, 1, 1);

		public Vector3 position
		{
			// The parent's rotation and scale are ignored here, unlike Unity.
			get => parent == null ? local : parent.position + local;
			set => local = parent == null ? value : value - parent.position;
		}

		public Vector3 up => Turn(new Vector3(0, 1, 0));

		// Turns a vector by the z rotation, from the object's own axes into the world's.
		Vector3 Turn(Vector3 v)
		{
			double r = angle * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
		}

		public void Translate(Vector3 translation) => Translate(translation, Space.Self);

		public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : Turn(translation);

		/// <summary>
		/// Only the z angle turns; Unity also turns about x and y.
		/// </summary>
		public void Rotate(Vector3 eulers) => angle += eulers.z;
	}

	public class RectTransform : Component
	{
		public Vector2 offsetMax;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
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

		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	}

	// A 2D game turns only about z, so the rotation keeps just that angle.
	public struct Quaternion
	{
		/// <summary>
		/// This z holds an angle in degrees, not a quaternion component as Unity's z does.
		/// </summary>
		internal float z;

		public static Quaternion Euler(float x, float y, float z) => new() { z = z };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new();

		// From 0 to 1, both ends in.
		public static float value => random.Next(0x1000001) / (float)0x1000000;

		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}
}
