// Stand-in for the Unity engine (Unity is not rebuilt here): textures, renderers, sound, text, the
// camera and clicks on box colliders, and the application. Nothing is drawn or played.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		// There is no sound device: a played clip is not heard.
		public void Play()
		{
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// An orthographic camera looking along its forward axis, onto a screen of pixelWidth by pixelHeight.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 1600;
		public int pixelHeight = 900;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					return go.GetComponent<Camera>();
				}
				return null;
			}
		}

		float unit { get { return 2 * orthographicSize / pixelHeight; } }

		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 offset = new Vector3((pos.x - pixelWidth / 2f) * unit, (pos.y - pixelHeight / 2f) * unit, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x / unit + pixelWidth / 2f, local.y / unit + pixelHeight / 2f, local.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Collider : Component
	{
	}

	// An axis-aligned box of size, scaled by the object's scale, around the object's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			foreach (GameObject go in Engine.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null)
				{
					continue;
				}
				Vector3 c = go.transform.position;
				Vector3 half = Vector3.Scale(box.size, Scale(go.transform)) * 0.5f;
				float[] lo = { c.x - Math.Abs(half.x), c.y - Math.Abs(half.y), c.z - Math.Abs(half.z) };
				float[] hi = { c.x + Math.Abs(half.x), c.y + Math.Abs(half.y), c.z + Math.Abs(half.z) };
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
						{
							far = -1;
						}
						continue;
					}
					float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
				{
					hitInfo.collider = box;
					hitInfo.distance = near;
				}
			}
			return hitInfo.collider != null;
		}

		static Vector3 Scale(Transform t)
		{
			Vector3 s = t.localScale;
			return t.parent == null ? s : Vector3.Scale(s, Scale(t.parent));
		}
	}

	public static class Application
	{
		// The host listens here to end the game.
		public static event Action quitting;

		public static void Quit()
		{
			if (quitting != null)
			{
				quitting();
			}
		}

		// There is no browser: the address is printed for the player to open.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}
}
