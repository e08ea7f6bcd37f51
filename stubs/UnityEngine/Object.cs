// Stands in for Unity's engine: objects, game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed here: a component fails the cast, while Unity
			// removes just that component.
			SceneManager.toDestroy.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return SceneManager.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		/// <summary>Copies the object and its components' field values into the scene.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = (GameObject)(Object)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			// Children are not copied here, unlike Unity, which copies the object's whole
			// hierarchy.
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return (T)(Object)copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return SceneManager.objects.FirstOrDefault(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs the named IEnumerator method up to its first yield; the frame loop resumes it.</summary>
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)SceneManager.Method(GetType(), methodName).Invoke(this, null);
			SceneManager.Resume(this, routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		/// <summary>
		/// Setting parent does not link positions here, unlike Unity, where a child moves with its
		/// parent.
		/// </summary>
		public Transform parent;

		public void Translate(float x, float y, float z)
		{
			position = position + new Vector3(x, y, z);
		}

		public IEnumerator GetEnumerator()
		{
			return SceneManager.objects.Select(o => o.transform).Where(t => t.parent == this).GetEnumerator();
		}
	}
}
