// A plain stand-in for the Unity engine's 2D physics and camera, written for this project and not Unity's code:
// bodies move by their velocity and boxes report when they begin to overlap; nothing is solved or pushed apart.
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
	public enum ForceMode2D
	{
		Impulse
	}
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		public Vector2 position
		{
			get => transform.position;
			set => transform.position = value;
		}
		public float rotation
		{
			get => transform.rotation.z;
			set => transform.rotation = new Quaternion { z = value };
		}
		public void MovePosition(Vector2 position) => this.position = position;
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * (1f / mass);
	}
	// A box of the given size around its transform's position.
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1f, 1f);
		public bool isTrigger;
	}
	public class Collision2D
	{
		public GameObject gameObject;
	}
	public static class Physics2D
	{
		static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}
		// After each physics step, every pair that begins to overlap gets the trigger or the collision message.
		internal static void Step()
		{
			foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
			{
				body.position += body.velocity * Time.fixedDeltaTime;
			}
			List<Collider2D> colliders = Engine.Live<Collider2D>();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Vector2 d = a.transform.position - b.transform.position;
					if (ignored.Contains((a, b)) || System.MathF.Abs(d.x) * 2f >= a.size.x + b.size.x || System.MathF.Abs(d.y) * 2f >= a.size.y + b.size.y || !now.Add((a, b)) || touching.Contains((a, b)))
					{
						continue;
					}
					if (a.isTrigger || b.isTrigger)
					{
						Send(a, "OnTriggerEnter2D", b);
						Send(b, "OnTriggerEnter2D", a);
					}
					else
					{
						Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}
		static void Send(Collider2D to, string message, object other)
		{
			foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				script.Send(message, other);
			}
		}
	}
	// An orthographic camera looking down at its transform's position.
	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public int pixelWidth = 1000;
		public int pixelHeight = 520;
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2f * orthographicSize / pixelHeight;
			return transform.position + new Vector3((position.x - pixelWidth / 2f) * unit, (position.y - pixelHeight / 2f) * unit, 0f);
		}
	}
}
