// Plain stand-in for Unity's Time, Input, Application and PlayerPrefs: plain values that the host
// sets and reads; the host builds the scene that LoadLevel names.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Application
	{
		// The build settings' scene list, set by the host.
		public static string[] scenes = new string[0];
		public static int loadedLevel;
		public static bool isLoadingLevel;
		public static bool isPlaying;

		public static string loadedLevelName { get { return scenes[loadedLevel]; } }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			isLoadingLevel = true;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(System.Array.IndexOf(scenes, name));
		}

		public static void Quit()
		{
			isPlaying = false;
		}
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}
}
