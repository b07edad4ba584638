// Stand-in for Unity's immediate-mode GUI (the engine is not rebuilt): controls take the touches that fall inside
// them, and what is drawn is kept as the frame's draw list, the stand-in's screen. GUI y counts from the top.
using System.Collections.Generic;

namespace UnityEngine {

	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public Font font;
		public int fontSize;
		public float fixedHeight, fixedWidth;
	}

	public static class GUI {
		public class Drawn {
			public string kind, background, text;
			public Rect rect;
			public override string ToString () { return kind + " " + rect + " " + background + " \"" + text + "\""; }
		}
		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static GUISkin skin;
		public static bool changed;
		static readonly List<int> taken = new List<int>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 origin;

		internal static void Run (IEnumerable<MonoBehaviour> scripts) {
			drawn.Clear();
			taken.Clear();
			foreach (MonoBehaviour script in scripts) {
				changed = false;
				script.Send("OnGUI");
			}
		}

		public static void Box (Rect position, string text) { Box(position, text, null); }
		public static void Box (Rect position, string text, GUIStyle style) { Draw("Box", position, style?.normal.background, text); }
		public static void DrawTexture (Rect position, Texture image) { Draw("DrawTexture", position, image, ""); }
		public static bool Button (Rect position, string text) { return Button(position, text, null); }
		// True in the frame in which a touch begins inside it, unless a button drawn before took that touch.
		public static bool Button (Rect position, string text, GUIStyle style) {
			Draw("Button", position, style?.normal.background, text);
			return Take(position, true) != null;
		}
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			Draw("HorizontalSlider", position, skin?.horizontalSliderThumb.normal.background, value.ToString("0.##"));
			Vector2? at = Take(position, false);
			return at == null ? value : Slide(leftValue, rightValue, (at.Value.x - position.x) / position.width);
		}
		public static float VerticalScrollbar (Rect position, float value, float size, float topValue, float bottomValue) {
			Draw("VerticalScrollbar", position, null, value.ToString("0.##"));
			Vector2? at = Take(position, false);
			return at == null ? value : Slide(topValue, bottomValue, (at.Value.y - position.y) / position.height);
		}
		static float Slide (float from, float to, float part) {
			changed = true;
			return from + (to - from) * part;
		}
		public static void BeginGroup (Rect position) {
			groups.Push(origin);
			origin = new Vector2(origin.x + position.x, origin.y + position.y);
		}
		public static void EndGroup () { origin = groups.Pop(); }

		static void Draw (string kind, Rect position, Texture background, string text) {
			drawn.Add(new Drawn { kind = kind, rect = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height), background = background?.name, text = text });
		}
		// The point, inside the group, of the first touch in the rect that no control took before.
		static Vector2? Take (Rect position, bool beganOnly) {
			foreach (Touch touch in Input.touches) {
				Vector2 at = new Vector2(touch.position.x, Screen.height - touch.position.y) - origin;
				if (!position.Contains(at) || taken.Contains(touch.fingerId) || (beganOnly && touch.phase != TouchPhase.Began)) continue;
				taken.Add(touch.fingerId);
				return at;
			}
			return null;
		}
	}
}
