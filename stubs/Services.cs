// Stand-in for the Unity engine's services and plain components (Time, Input, Application, Debug,
// QualitySettings, PlayerPrefs kept in memory, Resources, scene loading, audio that nobody hears,
// Rigidbody, MeshRenderer, Material): only the members the game's scripts call. Fields that the
// engine fills itself are set by play/.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { A, D, S, W, LeftArrow, RightArrow, Escape }

	public static class Time {
		public static float time;
		public static readonly float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return fixedDeltaTime; } }
	}

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 acceleration;
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>Stand-in only: the key goes down, or up, for the next frame.</summary>
		public static void Press(KeyCode key, bool isDown) { (isDown ? down : up).Add(key); }
	}

	public static class Application {
		public static bool isMobilePlatform;
		/// <summary>Stand-in only: set once Quit is called.</summary>
		public static bool quit;
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
		public static void Quit() { quit = true; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class QualitySettings {
		static int level;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { return prefs.TryGetValue(key, out object v) ? (T)v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public static class Resources {
		public static Object Load(string path) { return Engine.assets.GetValueOrDefault(path); }
	}

	public class AsyncOperation {
		public float progress;
		public bool isDone;
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1, pitch = 1;
		bool playing;
		float from;
		public bool isPlaying { get { return playing && clip && (loop || Time.time < from + clip.length); } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) {
			playing = true;
			from = Time.time + delay;
		}
		public void Stop() { playing = false; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity, centerOfMass;
		/// <summary>A kinematic body keeps its velocity but the engine does not move it.</summary>
		public bool isKinematic;
	}

	public class Material : Object {
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color color) { colors[name] = color; }
		public Color GetColor(string name) { return colors[name]; }
		internal override Object Copy() {
			Material m = (Material)MemberwiseClone();
			m.colors = new Dictionary<string, Color>(colors);
			return m;
		}
	}

	public class MeshRenderer : Component {
		public Material material;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			Engine.pendingScene = sceneName;
			Engine.pendingLoad = null;
		}
		/// <summary>The load shows progress over two frames, then is done.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName) {
			LoadScene(sceneName);
			return Engine.pendingLoad = new AsyncOperation();
		}
	}
}
