// A stand-in for Unity's immediate-mode GUI (UnityEngine): each draw is recorded as a line of text in
// GUI.draws, and a button takes the frame's click (Input.click) when it falls in its rect.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Texture : Object { }

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<string> draws = new List<string>();
		static Stack<Rect> groups = new Stack<Rect>();
		static float left, top;

		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void Box(Rect position, object content) { Draw("Box", position, content); }

		public static bool Button(Rect position, object content)
		{
			Draw("Button", position, content);
			if (Input.click == null) return false;
			Vector3 c = Input.click.Value;
			if (c.x < left + position.x || c.x >= left + position.x + position.width || c.y < top + position.y || c.y >= top + position.y + position.height) return false;
			Input.click = null;
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(position);
			left += position.x;
			top += position.y;
		}

		public static void EndGroup()
		{
			Rect position = groups.Pop();
			left -= position.x;
			top -= position.y;
		}

		static void Draw(string kind, Rect r, object content)
		{
			Texture image = content as Texture;
			draws.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.#},{2:0.#} {3}x{4} {5}", kind, left + r.x, top + r.y, r.width, r.height, image ? image.name : content));
		}
	}
}
