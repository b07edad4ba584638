// Stand-in for Unity's engine services (the engine is not rebuilt): the frame loop, input, time, screen, saved
// preferences, resources and the web request, with only the members that the scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine {

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum SystemLanguage { English }

	public static class Application {
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double paced;
		static double fixedTime;
		static AsyncOperation loading;
		public static bool isPlaying = true;
		public static int targetFrameRate;
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		// The host registers the code that builds each scene.
		public static void RegisterLevel (string name, Action build) { levels[name] = build; }
		// The level is built at the end of the frame, in place of the objects of the last one.
		public static AsyncOperation LoadLevelAsync (string levelName) { return loading = new AsyncOperation { level = levelName }; }
		public static void OpenURL (string url) { Debug.Log("OpenURL " + url); }
		public static void Quit () {
			Debug.Log("Quit");
			PlayerPrefs.Save();
			isPlaying = false;
		}
		// The host sends the game to the background and back.
		public static void Pause (bool paused) {
			foreach (MonoBehaviour script in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray()) script.Send("OnApplicationPause", paused);
		}

		// One frame of 1/60 s, never ahead of the clock.
		public static void Frame () {
			double now = clock.Elapsed.TotalSeconds;
			paced = Math.Max(paced + Time.deltaTime, now);
			Thread.Sleep(TimeSpan.FromSeconds(paced - now));
			Time.now += 1 / 60.0;
			foreach (MonoBehaviour script in Running()) {
				if (script.started) continue;
				script.started = true;
				if (script.Send("Start") is IEnumerator routine) script.Run(routine, "Start");
			}
			for (; fixedTime + 0.02 <= Time.now; fixedTime += 0.02) Send("FixedUpdate");
			Send("Update");
			MonoBehaviour.RunInvokes();
			MonoBehaviour.RunCoroutines();
			GUI.Run(Running());
			Input.keysDown.Clear();
			if (loading == null) return;
			foreach (Component component in GameObject.scene.SelectMany(g => g.components)) component.destroyed = true;
			GameObject.scene.Clear();
			MonoBehaviour.Clear();
			levels[loading.level]();
			loading.progress = 1;
			loading = null;
		}
		static void Send (string method) {
			foreach (MonoBehaviour script in Running()) script.Send(method);
		}
		// Enabled scripts on objects active in the hierarchy, checked as each one's turn comes.
		static IEnumerable<MonoBehaviour> Running () {
			return GameObject.scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(s => s.enabled && !s.destroyed && s.gameObject.activeInHierarchy);
		}
	}

	public class AsyncOperation {
		internal string level;
		public float progress { get; internal set; }
		public bool isDone { get { return progress >= 1; } }
	}

	public static class Time {
		public const float deltaTime = 1 / 60f;
		// Kept as a double, so that many frames of 1/60 s add up without drift.
		internal static double now;
		public static float time { get { return (float)now; } }
	}

	public static class Screen {
		public static int width = 1080, height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public static class SystemInfo {
		public static string deviceModel { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static bool supportsGyroscope { get { return true; } }
	}

	public static class QualitySettings {
		public static void SetQualityLevel (int index) { Debug.Log("quality level " + index); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public class Gyroscope {
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	// The host sets what the phone's sensors and screen read.
	public static class Input {
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly Gyroscope gyro = new Gyroscope();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool anyKeyDown { get { return keysDown.Count > 0 || touches.Any(t => t.phase == TouchPhase.Began); } }
	}

	// Kept in a file beside the program: read at start, written by Save and on quit.
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, string> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static int GetInt (string key, int defaultValue) { return prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static float GetFloat (string key, float defaultValue) {
			return prefs.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}
		public static void SetInt (string key, int value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat (string key, float value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void DeleteAll () { prefs.Clear(); }
		public static void Save () { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	// Loads from the Resources folder beside the program; the file's ending gives the type, its path the name.
	public static class Resources {
		static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, string> files = (Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories) : new string[0])
			.ToDictionary(f => Path.ChangeExtension(Path.GetRelativePath(folder, f), null));

		public static Object Load (string path) {
			if (!files.TryGetValue(path, out string file)) return null;
			Object asset = Path.GetExtension(file) switch { ".png" => new Texture2D(), ".wav" => new AudioClip(), ".ttf" => new Font(), ".guiskin" => new GUISkin(), _ => new Object() };
			asset.name = path;
			return asset;
		}
		public static void UnloadAsset (Object assetToUnload) { }
		public static void UnloadUnusedAssets () { }
	}

	// A real GET in the background; error is null on success, else what failed.
	public class WWW {
		readonly Task<string> request;
		public WWW (string url) { request = Task.Run(() => Get(url)); }
		static async Task<string> Get (string url) {
			try {
				using (HttpClient client = new HttpClient()) {
					HttpResponseMessage answer = await client.GetAsync(url);
					return answer.IsSuccessStatusCode ? null : (int)answer.StatusCode + " " + answer.ReasonPhrase;
				}
			} catch (Exception e) {
				return e.Message;
			}
		}
		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return request.Result; } }
	}
}
