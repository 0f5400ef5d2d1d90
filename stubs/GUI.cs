// Stand-in for the engine's immediate GUI (UnityEngine.GUI, GUILayout): every control drawn is kept
// with its kind, text and screen rectangle, and a click or typing that the host aims at a point or
// at a control's text answers in the next OnGUI pass.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Drawn
	{
		public string kind;
		public string text;
		public Rect rect;
		public string skin;

		public Vector2 center
		{
			get { return new Vector2 (rect.x + rect.width / 2, rect.y + rect.height / 2); }
		}

		public override string ToString ()
		{
			return kind + " \"" + text + "\" " + rect;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		internal static readonly List<Drawn> drawn = new List<Drawn> ();
		internal static Vector2? clickPoint;
		internal static string clickText;
		internal static string typeInto;
		internal static string typed;

		// Records the control, and says whether the host's pending click or typing is aimed at it.
		private static bool Draw (string kind, Rect position, string text, bool clickable)
		{
			Vector3 corner = matrix.MultiplyPoint (new Vector3 (position.x, position.y, 0));
			Vector3 far = matrix.MultiplyPoint (new Vector3 (position.x + position.width, position.y + position.height, 0));
			Rect rect = new Rect (System.Math.Min (corner.x, far.x), System.Math.Min (corner.y, far.y), System.Math.Abs (far.x - corner.x), System.Math.Abs (far.y - corner.y));
			drawn.Add (new Drawn { kind = kind, text = text, rect = rect, skin = skin == null ? null : skin.name });
			// A click goes to the first clickable control drawn whose text or rectangle matches,
			// and is then cleared; Unity's buttons answer mouse or touch events instead.
			if (!clickable || !(clickText == text || clickPoint.HasValue && rect.Contains (clickPoint.Value)))
				return false;
			clickText = null;
			clickPoint = null;
			return true;
		}

		private static string Name (Texture image)
		{
			return image == null ? null : image.name;
		}

		public static void Box (Rect position, string text)
		{
			Draw ("Box", position, text, false);
		}

		public static void Box (Rect position, Texture image)
		{
			Draw ("Box", position, Name (image), false);
		}

		public static void Label (Rect position, string text)
		{
			Draw ("Label", position, text, false);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw ("Texture", position, Name (image), false);
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			// This stub ignores scaleMode and alphaBlend, which Unity uses to fit and blend the
			// image.
			Draw ("Texture", position, Name (image), false);
		}

		public static bool Button (Rect position, string text)
		{
			return Draw ("Button", position, text, true);
		}

		public static bool Button (Rect position, Texture image)
		{
			return Draw ("Button", position, Name (image), true);
		}

		public static bool Toggle (Rect position, bool value, string text)
		{
			return Draw ("Toggle", position, text, true) ? !value : value;
		}

		public static string TextField (Rect position, string text, int maxLength)
		{
			Draw ("TextField", position, text, false);
			// Unity edits the field from keyboard input; here only the host's typed text replaces
			// it, cut to maxLength.
			if (typed == null || typeInto != text)
				return text;
			string value = typed.Length > maxLength ? typed.Substring (0, maxLength) : typed;
			typed = null;
			return value;
		}
	}

	public sealed class GUILayoutOption
	{
	}

	// Automatic layout places nothing that the scripts read back.
	public static class GUILayout
	{
		public static void Space (float pixels)
		{
		}

		public static void FlexibleSpace ()
		{
		}

		public static void BeginHorizontal (params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal ()
		{
		}

		public static void BeginVertical (params GUILayoutOption[] options)
		{
		}

		public static void EndVertical ()
		{
		}
	}
}
