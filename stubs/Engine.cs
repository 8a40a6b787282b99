// Stand-in for the Unity engine, not Unity: screen, saved settings, levels, input, time and sound.
// What the host sets is returned; sounds and level loads are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	// Kept in the file that PLAYERPREFS names, else PlayerPrefs.txt, one key=value a line.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> saved
		{
			get
			{
				if (values == null)
					values = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return saved.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return HasKey(key) && int.TryParse(saved[key], out int value) ? value : 0;
		}

		public static float GetFloat(string key)
		{
			return HasKey(key) ? float.Parse(saved[key], CultureInfo.InvariantCulture) : 0;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void DeleteAll()
		{
			saved.Clear();
			Save();
		}

		static void Set(string key, string value)
		{
			saved[key] = value;
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(path, saved.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public class AsyncOperation
	{
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// Read by the host: the level that loads when the frame ends, and whether Quit was called.
		public static string levelToLoad;
		public static bool quit;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
			return new AsyncOperation();
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application quit");
			quit = true;
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		// Set by the host: the keys pressed in this frame, the axes and the tilt.
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		public void Play()
		{
			Console.WriteLine("Play " + clip?.name + " at volume " + volume);
		}

		public void Stop()
		{
			Console.WriteLine("Stop " + clip?.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("Play once " + clip?.name + " at volume " + volume);
		}
	}

	// Editor drawing: nothing to draw here.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawIcon(Vector3 center, string name)
		{
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}
}
