// Stand-in for the rest of the game engine that the scripts call: Time, PlayerPrefs (a text file),
// Application, audio (no sound device: a sound that would play is printed), Animator, Collider,
// Rigidbody, Random, Debug and Input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public const float frame = 0.02f;
		public static float timeScale = 1;
		public static float deltaTime => frame * timeScale;
	}

	/// <summary>
	/// Saved progress: key=value lines in the file named by PLAYERPREFS (default playerprefs.txt),
	/// read at first use and written on each change.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs;
		static string file => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return prefs;
			}
		}

		public static int GetInt(string key)
		{
			return Prefs.TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			File.Delete(file);
		}
	}

	public static class Application
	{
		public static int loadedLevel => SceneManager.loadedLevel;

		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void LoadLevel(int index)
		{
			SceneManager.pending = index;
		}

		public static void LoadLevelAsync(int index)
		{
			LoadLevel(index);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open " + url);
		}

		public static void Quit()
		{
			Debug.Log("quit");
			SceneManager.quit = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void Stop()
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1)
		{
			if (clip != null && enabled && gameObject.activeInHierarchy && !AudioListener.pause && AudioListener.volume > 0)
				Debug.Log("sound: " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		internal SortedSet<string> set;

		public void SetBool(string name, bool value)
		{
			set ??= new SortedSet<string>(StringComparer.Ordinal);
			if (value)
				set.Add(name);
			else
				set.Remove(name);
		}
	}

	public class Collider : Component
	{
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotation = 112
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>max is exclusive.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}
}
