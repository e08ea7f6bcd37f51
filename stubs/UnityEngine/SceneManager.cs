// Stands in for Unity's engine: the frame loop, scene loading and messages, plus the host side that
// registers scenes in build order, steps frames and clicks objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> toDestroy = new List<GameObject>();
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static int pendingLoad = -1;
		static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static bool quit;

		/// <summary>Empties the engine: no scenes, no objects, time 0, no input.</summary>
		public static void Reset()
		{
			objects.Clear();
			toDestroy.Clear();
			scenes.Clear();
			routines.Clear();
			touching.Clear();
			pendingLoad = -1;
			quit = false;
			Time.time = 0;
			Application.loadedLevelName = "";
			Input.horizontal = Input.vertical = 0;
			Input.acceleration = new Vector3(0, 0, 0);
			Input.touchCount = 0;
			Input.heldKey = "";
		}

		/// <summary>Registers the next scene in build order with the code that builds its objects.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		/// <summary>An object outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		public static void Click(string name)
		{
			Send(GameObject.Find(name), "OnMouseDown");
		}

		internal static void Load(int index)
		{
			pendingLoad = index;
		}

		/// <summary>
		/// A name not registered gives -1, so nothing loads and nothing is reported; Unity logs an
		/// error for a scene missing from the build.
		/// </summary>
		internal static void Load(string name)
		{
			pendingLoad = scenes.FindIndex(s => s.name == name);
		}

		/// <summary>
		/// Sends no Awake or OnEnable, which Unity calls when an object is made, and runs
		/// FixedUpdate exactly once per frame, while Unity may run it zero or several times.
		/// </summary>
		public static void Frame()
		{
			List<MonoBehaviour> live = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			live.ForEach(b => Call(b, "FixedUpdate"));
			Physics();
			live.ForEach(b => Call(b, "Update"));
			foreach (var r in routines.ToList())
			{
				if (r.owner.gameObject.destroyed)
				{
					routines.Remove(r);
				}
				else if (Time.time >= r.wake)
				{
					routines.Remove(r);
					Resume(r.owner, r.routine);
				}
			}
			live.ForEach(b => Call(b, "LateUpdate"));
			foreach (GameObject o in toDestroy.Where(o => !o.destroyed).ToList())
			{
				o.destroyed = true;
				objects.Remove(o);
				Console.WriteLine("destroy " + o.name);
			}
			toDestroy.Clear();
			if (pendingLoad >= 0)
			{
				int index = pendingLoad;
				pendingLoad = -1;
				foreach (GameObject o in objects.Where(o => !o.kept).ToList())
				{
					o.destroyed = true;
					objects.Remove(o);
				}
				Application.loadedLevelName = scenes[index].name;
				Console.WriteLine("load " + scenes[index].name);
				scenes[index].build();
				objects.ToList().ForEach(o => Send(o, "OnLevelWasLoaded", index));
			}
			Time.time += Time.deltaTime;
		}

		/// <summary>Moves bodies, then sends trigger messages to both objects of each overlapping pair.</summary>
		static void Physics()
		{
			foreach (Rigidbody2D body in objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
			{
				body.Step(Time.deltaTime);
			}
			List<Collider2D> colliders = objects.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b))
					{
						now.Add((a, b));
					}
				}
			}
			// No OnTriggerExit2D is ever sent here, unlike Unity, and overlapping colliders never
			// push each other apart.
			foreach ((Collider2D a, Collider2D b) in now)
			{
				if (!touching.Contains((a, b)))
				{
					Send(a.gameObject, "OnTriggerEnter2D", b);
					Send(b.gameObject, "OnTriggerEnter2D", a);
				}
				Send(a.gameObject, "OnTriggerStay2D", b);
				Send(b.gameObject, "OnTriggerStay2D", a);
			}
			touching = now;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((owner, routine, Time.time + (wait != null ? wait.seconds : Time.deltaTime / 2)));
			}
		}

		/// <summary>A message method found by name, private or public, as Unity finds it.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = method;
			}
			return method;
		}

		static void Send(GameObject target, string message, params object[] args)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
			{
				Call(b, message, args);
			}
		}

		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = Method(b.GetType(), message);
			if (method != null)
			{
				method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			}
		}
	}
}
