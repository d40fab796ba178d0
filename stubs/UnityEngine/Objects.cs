// Stand-in for the Unity engine (Unity is not rebuilt here): objects, components, game objects and
// Instantiate/Destroy. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownname;

		public virtual string name
		{
			get { return ownname; }
			set { ownname = value; }
		}

		// Copies the hierarchy and its components' fields; references inside the copy point into the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, copies);
			copy.name = source.name + "(Clone)";
			foreach (Object made in copies.Values)
			{
				if (made is Component && !(made is Transform))
				{
					for (Type t = made.GetType(); t != typeof(Component); t = t.BaseType)
					{
						foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							Object value = field.GetValue(made) as Object;
							if (value != null && copies.ContainsKey(value))
							{
								field.SetValue(made, copies[value]);
							}
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copies[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component part in source.components)
			{
				if (!(part is Transform))
				{
					Component made = part.Clone();
					made.gameObject = copy;
					copy.components.Add(made);
					copies[part] = made;
				}
			}
			foreach (Transform child in source.transform)
			{
				Copy(child.gameObject, copies).transform.Attach(copy.transform);
			}
			return copy;
		}

		// Takes effect at the end of the frame, or t seconds later.
		public static void Destroy(Object obj, float t = 0)
		{
			// Only a GameObject is destroyed here; a component passed in is ignored, whereas Unity
			// removes that component from its object.
			GameObject target = obj as GameObject;
			if (target != null)
			{
				Engine.Destroy(target, t);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool started;

		public bool enabled
		{
			get { return on; }
			set
			{
				// Turning a behaviour off calls nothing in this stub, where Unity calls OnDisable.
				bool waking = value && !on;
				on = value;
				if (waking && started)
				{
					Engine.Call(this, "OnEnable");
				}
			}
		}

		internal override Component Clone()
		{
			Behaviour copy = (Behaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component part in components)
			{
				if (part is T)
				{
					return (T)part;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity runs Awake and OnEnable as the component is added. Here nothing is called, and
			// the frame loop calls OnEnable and Start on the next frame.
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag no object carries gives an empty array here, while Unity throws when the tag
			// is not defined in the project.
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only. Unity's Find also accepts a path such as Parent/Child
			// and skips inactive objects.
			return Engine.objects.Find(o => o.name == name);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform up;
		List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return up == null ? localPosition : up.TransformPoint(localPosition); }
			set { localPosition = up == null ? value : up.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		// Keeps the world position and rotation.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach(Transform newparent)
		{
			if (up != null)
			{
				up.children.Remove(this);
			}
			up = newparent;
			if (up != null)
			{
				up.children.Add(this);
			}
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return up == null ? q : up.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(localRotation) * ((up == null ? p : up.InverseTransformPoint(p)) - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
