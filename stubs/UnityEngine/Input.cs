// Stand-in for the Unity engine (Unity is not rebuilt here): the input the host feeds in, frame by frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		LeftShift,
		Return
	}

	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();
		static HashSet<string> up = new HashSet<string>();

		public static Vector3 mousePosition { get; set; }

		public static string inputString { get; set; } = "";

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key.ToString());
		}

		public static bool GetKeyUp(string name)
		{
			return up.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key.ToString());
		}

		// Host side: an axis keeps its value until it is set again.
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		// Host side: a key pressed or let go now is down or up for the next frame only.
		public static void SetKey(string name, bool pressed)
		{
			if (pressed && held.Add(name))
			{
				down.Add(name);
			}
			else if (!pressed && held.Remove(name))
			{
				up.Add(name);
			}
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			inputString = "";
		}

		internal static void Clear()
		{
			EndFrame();
			axes.Clear();
			held.Clear();
			mousePosition = new Vector3(0, 0, 0);
		}
	}
}
