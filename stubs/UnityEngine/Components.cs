// Stand-in for Unity's input, screen, cursor, saved preferences, resources, rendering, audio and camera parts
// that the game calls, plus the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;

		public int fingerId;

		public TouchPhase phase;

		public int tapCount;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static readonly List<Touch> frameTouches = new List<Touch>();

		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static readonly HashSet<int> mouseButtonsUp = new HashSet<int>();

		public static int touchCount
		{
			get { return Input.frameTouches.Count; }
		}

		public static Touch[] touches
		{
			get { return Input.frameTouches.ToArray(); }
		}

		public static Touch GetTouch(int index)
		{
			return Input.frameTouches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Input.keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Input.keysUp.Contains(key);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return Input.mouseButtonsUp.Contains(button);
		}

		internal static void EndFrame()
		{
			Input.frameTouches.Clear();
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			Input.mouseButtonsUp.Clear();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size is a fixed 1024 by 768 that any code may assign, unlike Unity, where width
		/// and height are read-only and follow the real window.
		/// </summary>
		public static int width = 1024;

		public static int height = 768;

		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum CursorLockMode
	{
		None,
		Locked
	}

	public static class Cursor
	{
		public static CursorLockMode lockState;

		public static bool visible = true;
	}

	public static class PlayerPrefs
	{
		public static string file;

		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (PlayerPrefs.values == null)
				{
					PlayerPrefs.values = new Dictionary<string, string>();
					if (PlayerPrefs.file != null && File.Exists(PlayerPrefs.file))
					{
						foreach (string line in File.ReadAllLines(PlayerPrefs.file).Where(l => l.Contains('\t')))
						{
							PlayerPrefs.values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
						}
					}
				}
				return PlayerPrefs.values;
			}
		}

		public static void Reload()
		{
			PlayerPrefs.values = null;
		}

		private static void Set(string key, string value)
		{
			if (value == null)
			{
				PlayerPrefs.Values.Remove(key);
			}
			else
			{
				PlayerPrefs.Values[key] = value;
			}
			if (PlayerPrefs.file != null)
			{
				// Every set or delete rewrites the whole file at once as tab-separated key and
				// value lines, unlike Unity, which writes its preferences on Save or when the
				// player quits.
				File.WriteAllLines(PlayerPrefs.file, PlayerPrefs.Values.Select(p => p.Key + "\t" + p.Value));
			}
		}

		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			int result;
			return PlayerPrefs.Values.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key)
		{
			string value;
			return PlayerPrefs.Values.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			// Newlines become spaces here so that each value fits on one line of the file, unlike
			// Unity, which keeps the string as given.
			PlayerPrefs.Set(key, value.Replace("\n", " "));
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.Set(key, null);
		}
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			return Engine.assets.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Projector : Behaviour
	{
		public int ignoreLayers;
	}

	public class Animation : Behaviour
	{
		public string[] clips = new string[0];

		public string playing;

		public bool Play(string animation)
		{
			if (!this.clips.Contains(animation))
			{
				return false;
			}
			this.playing = animation;
			return true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public string lastOneShot;

		public void PlayOneShot(AudioClip clip)
		{
			// Only the clip's name is kept and no sound plays, unlike Unity.
			this.lastOneShot = clip != null ? clip.name : null;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
