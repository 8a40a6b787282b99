// Stand-in for the Unity engine, not Unity: nothing is rendered. Each GUI call adds a line to what
// the frame drew, and buttons answer the click or held point that the host sets for the frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class GUIStyle : Object
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static GUISkin skin = new GUISkin();
		// Set by the host, in screen pixels: the frame's click (taken by the first button under it)
		// and the point held down.
		public static Vector3? click, held;
		public static List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, skin.button);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			bool clicked = Draw("Button", position, text, style, click);
			if (clicked)
				click = null;
			return clicked;
		}

		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			return Draw("RepeatButton", position, text, style, held);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, text, style, null);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("Box", position, text, style, null);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("DrawTexture", position, null, image, null);
		}

		static bool Draw(string kind, Rect position, string text, Object asset, Vector3? point)
		{
			drawn.Add(kind + " " + (string.IsNullOrEmpty(text) ? asset?.name : text.Replace('\n', ' ')) + " " + position);
			return point.HasValue && position.Contains(new Vector3(point.Value.x / matrix.scale.x, point.Value.y / matrix.scale.y, 0));
		}
	}
}
