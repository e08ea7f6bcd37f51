// Stands in for Unity's engine: the plain 2D physics, rendering, sound and animation components.
using System;

namespace UnityEngine
{
	public enum RigidbodyConstraints2D { None, FreezeRotation }

	/// <summary>Mass 1, no gravity: velocity += force x dt, position += velocity x dt.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public RigidbodyConstraints2D constraints;
		Vector2 force;

		public void AddForce(Vector2 added)
		{
			force = force + added;
		}

		internal void Step(float dt)
		{
			velocity = velocity + force * dt;
			force = Vector2.zero;
			transform.position = transform.position + new Vector3(velocity.x * dt, velocity.y * dt, 0);
		}
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("sound " + gameObject.name + ": " + clip.name);
		}
	}

	public class Animator : Component
	{
		public void SetTrigger(string name)
		{
			Console.WriteLine("anim " + gameObject.name + ": " + name);
		}
	}
}
