// Stand-in for the Mad Level Manager library: levels by name over the configuration the host gives, each
// optionally behind a loading-screen scene, and the completed flags of the player's profile.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type
		{
			Other,
			Level
		}

		public class Entry
		{
			public string name;

			public string scene;

			public Type type;

			public string loadingScene;
		}

		public static readonly List<Entry> configuration = new List<Entry>();

		private static Entry next;

		private static string lastName;

		private static Entry Current
		{
			get { return MadLevel.configuration.FirstOrDefault(e => e.scene == Application.loadedLevelName) ?? MadLevel.configuration.FirstOrDefault(e => e.name == MadLevel.lastName); }
		}

		public static string currentLevelName
		{
			get { return MadLevel.Current != null ? MadLevel.Current.name : null; }
		}

		public static void LoadLevelByName(string levelName)
		{
			Entry entry = MadLevel.configuration.FirstOrDefault(e => e.name == levelName);
			if (entry == null)
			{
				Debug.LogError("Level not found: " + levelName);
				return;
			}
			MadLevel.lastName = levelName;
			if (entry.loadingScene != null)
			{
				MadLevel.next = entry;
				Application.LoadLevel(entry.loadingScene);
			}
			else
			{
				Application.LoadLevel(entry.scene);
			}
		}

		public static void Continue()
		{
			if (MadLevel.next != null)
			{
				Application.LoadLevel(MadLevel.next.scene);
				MadLevel.next = null;
			}
		}

		public static void ReloadCurrent()
		{
			MadLevel.LoadLevelByName(MadLevel.currentLevelName);
		}

		private static Entry Following(Type type)
		{
			int index = MadLevel.configuration.IndexOf(MadLevel.Current);
			return MadLevel.configuration.Skip(index + 1).FirstOrDefault(e => e.type == type);
		}

		public static bool HasNext(Type levelType)
		{
			return MadLevel.Following(levelType) != null;
		}

		public static void LoadNext()
		{
			MadLevel.LoadLevelByName(MadLevel.Following(MadLevel.Current.type).name);
		}
	}

	public static class MadLevelProfile
	{
		public static IMadLevelProfileBackend backend = new MadLevelPlayerPrefsBackend();

		public static string profile = "_default";

		public static void SetCompleted(string levelName, bool completed)
		{
			MadLevelProfile.backend.Start();
			List<string> entries = MadLevelProfile.backend.LoadProfile(MadLevelProfile.profile).Split(';').Where(e => e.Length > 0 && e != levelName + ":completed").ToList();
			if (completed)
			{
				entries.Add(levelName + ":completed");
			}
			MadLevelProfile.backend.SaveProfile(MadLevelProfile.profile, string.Join(";", entries));
			MadLevelProfile.backend.Flush();
		}
	}

	public class MadLevelPlayerPrefsBackend : IMadLevelProfileBackend
	{
		public void Start()
		{
		}

		public string LoadProfile(string profileName)
		{
			return PlayerPrefs.GetString("MadLevelProfile_" + profileName);
		}

		public void SaveProfile(string profileName, string value)
		{
			PlayerPrefs.SetString("MadLevelProfile_" + profileName, value);
		}

		public void Flush()
		{
		}

		public bool CanWorkInEditMode()
		{
			return false;
		}
	}
}
