// Stand-in for the Unity engine, not the engine: time, scene loads, saved keys, input, screen, console,
// GUI, audio (which makes no sound) and animation, as plain as the scripts allow.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// Game time is real time times timeScale: at 0, invokes, waits and timed destroys hold.
		/// </summary>
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;

		/// <summary>
		/// Switches at the end of the frame; the old scene's objects go, but those kept by DontDestroyOnLoad.
		/// </summary>
		public static void LoadLevel(int index) {
			if(Engine.scenes.ContainsKey(index))
				Engine.loading = index;
			else
				Console.WriteLine("scene " + index + " is not in the build");
		}

		public static void OpenURL(string url) { Console.WriteLine("opened " + url); }
		public static void Quit() { Console.WriteLine("the game quit"); }
	}

	/// <summary>
	/// Held in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> keys = new Dictionary<string, int>();
		public static int GetInt(string key) { return keys.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { keys[key] = value; }
		public static bool HasKey(string key) { return keys.ContainsKey(key); }
		public static void DeleteAll() { keys.Clear(); }
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>
	/// Keys (KeyCode) and mouse buttons (int) down this frame; the host presses them for the next frame.
	/// </summary>
	public static class Input {
		static List<object> down = new List<object>(), pressed = new List<object>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return down.Contains(button); }
		public static void press(KeyCode key) { pressed.Add(key); }
		public static void press(int button) { pressed.Add(button); }
		internal static void next() {
			down = pressed;
			pressed = new List<object>();
		}
	}

	public static class Screen {
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class Texture : Object { }

	public static class GUI {
		public static Color color;
		/// <summary>
		/// What was drawn this frame, for the host to show.
		/// </summary>
		public static List<Texture> drawn = new List<Texture>();
		public static void DrawTexture(Rect position, Texture image) { drawn.Add(image); }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, minDistance = 1, time;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Animation : Behaviour {
		/// <summary>
		/// The clip last cross-faded to.
		/// </summary>
		public string playing;
		public void CrossFade(string animation) { playing = animation; }
	}
}
