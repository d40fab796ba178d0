// Stand-in for the Unity engine (Unity is not rebuilt here): the frame loop, driven by the host
// (example/ or the tests). One frame is FixedUpdate, then Update, then the coroutines that are due,
// then the Destroys that are due; each frame is 0.02 s of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float step = 0.02f;
		internal static float time;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object waiting;
			public float since;
		}

		// Host side: empties the scene, for a test that builds its own.
		public static void Clear()
		{
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			time = 0;
			Input.Clear();
		}

		// Host side: takes an object and its children out of the scene, to be used with Instantiate.
		public static void Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform)
			{
				Prefab(child.gameObject);
			}
		}

		// Host side: runs one frame.
		public static void Frame()
		{
			Run("FixedUpdate");
			Run("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (routines.Contains(r) && Due(r))
				{
					Resume(r);
				}
			}
			Input.EndFrame();
			foreach (GameObject go in new List<GameObject>(doomed.Keys))
			{
				float when;
				if (doomed.TryGetValue(go, out when) && when <= time + 0.0001f)
				{
					Remove(go);
				}
			}
			time += step;
		}

		static void Run(string method)
		{
			for (bool more = true; more; )
			{
				more = false;
				foreach (Behaviour b in Behaviours())
				{
					if (!b.started && b.enabled)
					{
						b.started = true;
						more = true;
						Call(b, "OnEnable");
						Call(b, "Start");
					}
				}
			}
			foreach (Behaviour b in Behaviours())
			{
				if (b.started && b.enabled && !b.gameObject.destroyed)
				{
					Call(b, method);
				}
			}
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component part in go.components)
				{
					if (part is MonoBehaviour)
					{
						all.Add((Behaviour)part);
					}
				}
			}
			return all;
		}

		// Scripts' Start, Update and the like are private, so they are found by name; an exception is
		// printed and the frame goes on, as in the editor's console.
		internal static void Call(Behaviour b, string method)
		{
			for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					try
					{
						m.Invoke(b, null);
					}
					catch (TargetInvocationException e)
					{
						Console.Error.WriteLine(e.InnerException);
					}
					return;
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Resume(r);
		}

		static bool Due(Routine r)
		{
			if (r.owner.gameObject.destroyed)
			{
				routines.Remove(r);
				return false;
			}
			WaitForSeconds wait = r.waiting as WaitForSeconds;
			if (wait != null)
			{
				return time + 0.0001f >= r.since + wait.seconds;
			}
			WWW www = r.waiting as WWW;
			return www == null || www.isDone;
		}

		static void Resume(Routine r)
		{
			bool more = false;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			if (more)
			{
				r.waiting = r.body.Current;
				r.since = time;
			}
			else
			{
				routines.Remove(r);
			}
		}

		internal static void Destroy(GameObject go, float t)
		{
			float when = time + t;
			if (!doomed.ContainsKey(go) || doomed[go] > when)
			{
				doomed[go] = when;
			}
		}

		static void Remove(GameObject go)
		{
			doomed.Remove(go);
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform)
			{
				Remove(child.gameObject);
			}
			if (go.transform.parent != null && !go.transform.parent.gameObject.destroyed)
			{
				go.transform.Attach(null);
			}
		}
	}
}
