// Stand-in for the Unity engine: camera, plain 2D physics, renderers and sound, with no output but text.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// Any object tagged MainCamera counts here, enabled or not; Unity's Camera.main returns
		/// only an enabled camera.
		/// </summary>
		public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * Screen.width / Screen.height,
				c.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + position.z);
		}
	}

	[Flags]
	public enum RigidbodyConstraints2D { FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

	public class Rigidbody2D : Component
	{
		public RigidbodyConstraints2D constraints;
		public float gravityScale = 1;
		public Vector2 velocity;

		public float rotation
		{
			get => transform.angle;
			set => transform.angle = value;
		}

		// The mass is 1.
		public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new();

		// Enabled and inside the main camera's view.
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				if (!enabled || cam == null) return false;
				Vector3 d = transform.position - cam.transform.position;
				// Only the object's centre is tested here, where Unity tests the renderer's bounds
				// against every camera.
				return Math.Abs(d.x) <= cam.orthographicSize * Screen.width / Screen.height && Math.Abs(d.y) <= cam.orthographicSize;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new(1, 1, 1, 1);
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void Play()
		{
			if (!mute) Console.WriteLine("sound: " + gameObject.name);
		}
	}
}
