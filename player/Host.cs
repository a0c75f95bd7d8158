/*
 * Drives the game from typed text. Start clears the engine, points PlayerPrefs at the given file,
 * registers the scene list and loads the named scene. After that, Run takes one command line at a
 * time. It turns the command into input the engine reads while stepping (touches, key presses, a
 * GUI click, a UI callback or a SendMessage), steps the frames that command needs and returns any
 * notes followed by Screen's text. Screen lists the recorded GUI items, the touch pads and the UI
 * entries. Each reply ends with only the log lines not printed before, which logShown tracks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The host's loop: starts a build, takes one typed command at a time and prints the screen after it.
/// </summary>
public static class Host
{
	/// <summary>
	/// Number of Engine.log entries already printed. NewLog prints from here on and then moves it
	/// to the end of the log; Start sets it back to 0 for a fresh run.
	/// </summary>
	private static int logShown;

	public static bool Quit
	{
		get { return Engine.quit; }
	}

	public static void Start(bool classic, string scene, string prefs)
	{
		// The engine is reset and the prefs file reloaded before scenes are registered and loaded,
		// so the first scene already sees the stored values.
		Engine.Reset();
		PlayerPrefs.file = prefs;
		PlayerPrefs.Reload();
		Scenes.Register(classic);
		// A null name picks scene 0. An unknown name makes FindIndex give -1, which Math.Max turns
		// into 0, so it also starts the first scene. In the classic build, "Hole 3" gives index 3.
		int index = scene == null ? 0 : Engine.scenes.FindIndex(s => s.Key == scene);
		Engine.LoadScene(Math.Max(0, index));
		Host.logShown = 0;
	}

	public static void Frames(int count)
	{
		// Stops early once the engine has quit. A count of zero or less steps nothing.
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			Engine.Step();
		}
	}

	private static float F(string s)
	{
		// Invariant culture makes "1.5" parse the same on every machine. Bad text throws
		// FormatException, which Run reports as bad arguments.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	private static void Touch(float x, float y, TouchPhase phase)
	{
		// Each call queues one touch on finger 0 and steps exactly one frame, so every phase is
		// seen in its own frame.
		Input.frameTouches.Add(new Touch { position = new Vector2(x, y), fingerId = 0, phase = phase, tapCount = 1 });
		Host.Frames(1);
	}

	public static string Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// An empty or blank line has no words and is treated as "frames", which steps one frame.
		string command = words.Length > 0 ? words[0] : "frames";
		// rest is everything after the first word, trimmed. For example, "click Tap to play" gives
		// "Tap to play", so button labels with spaces still match.
		string rest = line.Trim().Length > command.Length ? line.Trim().Substring(command.Length).Trim() : string.Empty;
		StringBuilder output = new StringBuilder();
		float x;
		try
		{
			switch (command)
			{
				case "frames":
					Host.Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
					break;
				case "click":
					// A UI button is matched on its whole label and must have a callback; entries
					// without one are text only and are skipped here.
					UiButton ui = Engine.Behaviours().OfType<UiButton>().FirstOrDefault(b => b.label == rest && b.onClick != null);
					if (ui != null)
					{
						ui.onClick();
						Host.Frames(1);
						break;
					}
					// Exactly two words with a numeric first word become a point click, so "click
					// 100 200" clicks (100, 200). Anything else, such as "click Start", is matched
					// by text.
					GUI.click = words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ? new GUIClick { point = new Vector2(x, Host.F(words[2])) } : new GUIClick { text = rest };
					Host.Frames(1);
					// A click still pending after the frame was taken by nothing drawn. It is
					// reported and cleared so it cannot fire in a later frame.
					if (GUI.click != null)
					{
						output.AppendLine("(nothing to click for \"" + rest + "\")");
						GUI.click = null;
					}
					Host.Frames(1);
					break;
				case "tap":
					// A tap is a Began frame then an Ended frame at the same spot, two frames in
					// all.
					Host.Touch(Host.F(words[1]), Host.F(words[2]), TouchPhase.Began);
					Host.Touch(Host.F(words[1]), Host.F(words[2]), TouchPhase.Ended);
					break;
				case "drag":
					Host.Touch(Host.F(words[1]), Host.F(words[2]), TouchPhase.Began);
					// Twenty Moved touches interpolate linearly between the ends, 22 frames with
					// Began and Ended. For example, from (0,0) to (100,40), step 10 lands at
					// (50,20).
					for (int i = 1; i <= 20; i++)
					{
						Host.Touch(Host.F(words[1]) + (Host.F(words[3]) - Host.F(words[1])) * i / 20f, Host.F(words[2]) + (Host.F(words[4]) - Host.F(words[2])) * i / 20f, TouchPhase.Moved);
					}
					Host.Touch(Host.F(words[3]), Host.F(words[4]), TouchPhase.Ended);
					break;
				case "rightclick":
					Input.mouseButtonsUp.Add(1);
					Host.Frames(1);
					break;
				case "key":
					// Key names ignore case, so "space" works. An unknown name throws
					// ArgumentException and becomes "bad arguments". Down and up fall in separate
					// frames.
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
					Input.keysDown.Add(key);
					Host.Frames(1);
					Input.keysUp.Add(key);
					Host.Frames(1);
					break;
				case "send":
					GameObject target = GameObject.Find(words[1]);
					if (target == null)
					{
						output.AppendLine("(no active object " + words[1] + ")");
						break;
					}
					if (words.Length > 3)
					{
						int n;
						// The argument is tried as an int first, then as an invariant float, and
						// is otherwise sent as text: "3" goes as int 3, "2.5" as float, "fast" as
						// a string.
						target.SendMessage(words[2], int.TryParse(words[3], out n) ? (object)n : (float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ? (object)x : words[3]));
					}
					else
					{
						target.SendMessage(words[2]);
					}
					Host.Frames(1);
					break;
				case "show":
					// Show steps no frame and prints no screen, only the object and any new log
					// lines.
					return Host.Show(rest) + Host.NewLog();
				case "gizmos":
					// The buffer is cleared first so the reply holds only what this pass of
					// OnDrawGizmos drew.
					Gizmos.drawn.Clear();
					foreach (MonoBehaviour b in Engine.Behaviours())
					{
						Engine.Call(b, "OnDrawGizmos");
					}
					return string.Join("\n", Gizmos.drawn) + "\n" + Host.NewLog();
				case "ad":
					// "offline" and "online" switch interstitial loading. Any other word sets the
					// next video result: "skip" gives Skipped, "fail" gives Failed, anything else
					// gives Finished. With no word, indexing throws and the reply is bad
					// arguments.
					if (words[1] == "offline" || words[1] == "online")
					{
						InterstitialAd.failLoads = words[1] == "offline";
						return "interstitial loads " + (InterstitialAd.failLoads ? "fail" : "succeed");
					}
					Advertisement.nextResult = words[1] == "skip" ? ShowResult.Skipped : (words[1] == "fail" ? ShowResult.Failed : ShowResult.Finished);
					return "next video result: " + Advertisement.nextResult;
				case "quit":
					Engine.quit = true;
					return "bye";
				default:
					return "unknown command: " + command;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// Only parse, index and argument errors become this reply; any other exception leaves
			// Run. For example, "tap 5" fails on the missing y.
			return "bad arguments: " + line;
		}
		// Commands that fall through here reply with their notes followed by the full screen.
		return output + Host.Screen();
	}

	private static string NewLog()
	{
		StringBuilder s = new StringBuilder();
		foreach (string entry in Engine.log.Skip(Host.logShown))
		{
			s.AppendLine("log: " + entry);
		}
		Host.logShown = Engine.log.Count;
		return s.ToString();
	}

	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		// Header: the drawn scene's index and name, the time to two decimals, "(paused)" at time
		// scale 0, quit, and the loaded scene when it differs from the drawn one.
		s.AppendLine("== scene " + Engine.drawnLevel + " \"" + Engine.scenes[Engine.drawnLevel].Key + "\", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s" + (Time.timeScale == 0f ? " (paused)" : string.Empty) + (Engine.quit ? ", quit" : string.Empty) + (Engine.drawnLevel != Engine.loadedLevel ? ", then loaded scene " + Engine.loadedLevel + " \"" + Engine.scenes[Engine.loadedLevel].Key + "\"" : string.Empty));
		// Merging works on a copy so GUI.items itself is left unchanged.
		List<GUIItem> items = GUI.items.ToList();
		foreach (GUIItem button in items.Where(i => i.kind == "button").ToArray())
		{
			// The nearest earlier texture drawn at the same rect, compared by printed form, is
			// folded into a button that has no texture of its own. Outlined labels repeating the
			// button's text are dropped, so a texture, a "Play" button and a "Play" label at one
			// rect print as one button line.
			GUIItem under = items.LastOrDefault(i => i.kind == "texture" && i.rect.ToString() == button.rect.ToString() && items.IndexOf(i) < items.IndexOf(button));
			if (under != null && button.texture == null)
			{
				button.texture = under.texture;
				items.Remove(under);
			}
			items.RemoveAll(i => i.kind == "label" && button.text != null && i.text == button.text);
		}
		foreach (GUIItem item in items)
		{
			s.AppendLine(item.ToString());
		}
		// Pad rectangles are printed in touch coordinates with y up, so they can be fed straight
		// to tap or drag.
		foreach (GUITexture pad in Engine.Live().Select(g => g.GetComponent<GUITexture>()).Where(p => p != null && p.enabled))
		{
			s.AppendLine("pad " + pad.name + " at " + pad.pixelInset + " (touch coordinates, y up)");
		}
		foreach (UiButton ui in Engine.Behaviours().OfType<UiButton>())
		{
			s.AppendLine((ui.onClick != null ? "ui button \"" : "ui text \"") + ui.label + "\"");
		}
		return s + Host.NewLog();
	}

	private static string Value(object value)
	{
		if (value is float)
		{
			// At most three decimals, so 1.5f prints "1.5" and 0.12345f prints "0.123".
			return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		}
		if (value is UnityEngine.Object)
		{
			return value == null ? "none" : ((UnityEngine.Object)value).name;
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	public static string Show(string name)
	{
		// With duplicate names, the last object in Engine.objects is shown.
		GameObject g = Engine.objects.LastOrDefault(o => o.name == name);
		if (g == null)
		{
			return "(no object " + name + ")\n";
		}
		StringBuilder s = new StringBuilder();
		s.AppendLine(g.name + (g.activeInHierarchy ? " active" : " inactive") + ", tag " + g.tag + ", position " + g.transform.position + ", rotation " + g.transform.eulerAngles);
		foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Only public instance fields of value type, string or Material are listed; a material
			// prints its name and main texture offset, and other reference fields are left out.
			IEnumerable<string> fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(Material).IsAssignableFrom(f.FieldType)).Select(f => f.Name + "=" + (f.GetValue(c) is Material ? ((Material)f.GetValue(c)).name + " offset " + ((Material)f.GetValue(c)).mainTextureOffset : Host.Value(f.GetValue(c))));
			s.AppendLine("  " + c.GetType().Name + ": " + string.Join(" ", fields));
		}
		return s.ToString();
	}
}
