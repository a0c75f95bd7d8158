// Stand-in for Unity's immediate-mode GUI: each OnGUI pass records what it draws, and a Button answers the
// host's pending click once. Also the GUI skin and texture types, GUITexture and the editor's Gizmos.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIItem
	{
		public string kind;

		public string text;

		public string style;

		public string texture;

		public Rect rect;

		public bool enabled;

		public override string ToString()
		{
			string what = this.texture != null && this.text == null ? this.texture : "\"" + this.text + "\"";
			string extra = (this.style != null && this.style != this.kind && this.style != "box" ? " style " + this.style : string.Empty) + (this.kind == "button" && this.texture != null && this.text != null ? " texture " + this.texture : string.Empty);
			return this.kind + " " + what + extra + " at " + this.rect + (this.enabled ? string.Empty : " (disabled)");
		}
	}

	public class GUIClick
	{
		public string text;

		public Vector2? point;
	}

	public static class GUI
	{
		public static readonly List<GUIItem> items = new List<GUIItem>();

		public static GUIClick click;

		private static readonly GUISkin defaultSkin = new GUISkin();

		private static GUISkin currentSkin;

		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static bool enabled = true;

		public static Color color = Color.white;

		public static int depth;

		public static GUISkin skin
		{
			get { return GUI.currentSkin ?? GUI.defaultSkin; }
			set { GUI.currentSkin = value; }
		}

		internal static void Begin()
		{
			GUI.currentSkin = null;
			GUI.matrix = Matrix4x4.identity;
			GUI.enabled = true;
			GUI.color = Color.white;
		}

		private static GUIItem Record(string kind, Rect r, string text, GUIStyle style, Texture image)
		{
			GUIItem item = new GUIItem { kind = kind, text = text, style = style != null ? style.name : null, texture = image != null ? image.name : null, enabled = GUI.enabled };
			// Only the matrix scale is applied, x by m00 and y by m11, with no translation or
			// rotation, unlike Unity's full GUI matrix; at a scale of 2, Rect(10, 20, 30, 40) is
			// recorded as 20,40 60x80.
			item.rect = new Rect(r.x * GUI.matrix.m00, r.y * GUI.matrix.m11, r.width * GUI.matrix.m00, r.height * GUI.matrix.m11);
			GUI.items.Add(item);
			return item;
		}

		private static bool Clicked(GUIItem item)
		{
			GUIClick c = GUI.click;
			if (c == null || !item.enabled)
			{
				return false;
			}
			// A click given as a point hits an enabled item whose scaled rect holds it, otherwise
			// one whose text, style name or texture name equals the click's text; unlike Unity, no
			// mouse event is read.
			bool hit = c.point.HasValue ? item.rect.Contains(c.point.Value) : (c.text == item.text || c.text == item.style || c.text == item.texture);
			if (hit)
			{
				GUI.click = null;
			}
			return hit;
		}

		public static bool Button(Rect position, string text)
		{
			return GUI.Button(position, text, GUI.skin.button);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return GUI.Clicked(GUI.Record("button", position, text, style, null));
		}

		public static bool Button(Rect position, Texture image)
		{
			return GUI.Clicked(GUI.Record("button", position, null, GUI.skin.button, image));
		}

		public static void Label(Rect position, string text)
		{
			GUI.Label(position, text, GUI.skin.label);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			GUIItem last = GUI.items.LastOrDefault();
			if (last == null || last.kind != "label" || last.text != text || System.Math.Abs(last.rect.x - position.x * GUI.matrix.m00) > 2f || System.Math.Abs(last.rect.y - position.y * GUI.matrix.m11) > 2f)
			{
				GUI.Record("label", position, text, style, null);
			}
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			GUI.Record("texture", position, null, null, image);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };

		public GUIStyle label = new GUIStyle { name = "label" };

		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle FindStyle(string styleName)
		{
			return this.customStyles.FirstOrDefault(s => s.name == styleName);
		}
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public enum TextAnchor
	{
		UpperCenter,
		MiddleCenter
	}

	public class GUIStyle
	{
		public string name;

		public int fontSize;

		public TextAnchor alignment = TextAnchor.MiddleCenter;

		public GUIStyleState normal = new GUIStyleState();

		public static implicit operator GUIStyle(string styleName)
		{
			return GUI.skin.FindStyle(styleName) ?? new GUIStyle { name = styleName };
		}
	}

	public class Texture : Object
	{
		public int width;

		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;

		public Rect pixelInset;

		public Color color = Color.white;

		public bool HitTest(Vector2 screenPosition)
		{
			return this.pixelInset.Contains(screenPosition);
		}
	}

	public static class Gizmos
	{
		public static readonly List<string> drawn = new List<string>();

		public static Color color = Color.white;

		public static void DrawIcon(Vector3 center, string name)
		{
			Gizmos.drawn.Add("icon " + name + " at " + center);
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Gizmos.drawn.Add("line " + from + " to " + to);
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
			Gizmos.drawn.Add("sphere " + radius + " at " + center);
		}
	}
}
