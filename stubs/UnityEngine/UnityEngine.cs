// Stand-in for the Unity engine, not the engine: only the members that src/ calls, with no renderer,
// plus a small frame loop (Engine) that the host drives in place of the engine's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class GameObject : Object {
		public readonly Transform transform;
		public bool activeSelf = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name, GameObject parent = null) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (parent != null) {
				transform.parent = parent.transform;
				parent.transform.children.Add(transform);
			}
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }
		public IEnumerable<Component> Components { get { return components; } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Transform GetChild(int index) { return children[index]; }
	}

	public struct Vector3 {
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's part: scenes by name, the loaded scene's objects, and one frame at a time.</summary>
	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string loadedLevelName, levelToLoad;
		public static bool quit;
		static readonly Dictionary<IEnumerator, double> waiting = new Dictionary<IEnumerator, double>();
		static double now;

		public static void Release(KeyCode key) { Input.released.Add(key); }

		internal static void Resume(IEnumerator routine) {
			bool running = false;
			waiting.Remove(routine);
			Catch(() => running = routine.MoveNext());
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			if (running)
				waiting[routine] = now + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>Start before each script's first Update, then Update, then the coroutines that are due.</summary>
		public static void Frame(float deltaTime) {
			KeyValuePair<IEnumerator, double>[] due = waiting.ToArray();
			Time.deltaTime = deltaTime;
			now += deltaTime;
			MonoBehaviour[] scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				Send(script, "Start");
			}
			foreach (MonoBehaviour script in scripts)
				Send(script, "Update");
			foreach (KeyValuePair<IEnumerator, double> routine in due)
				if (routine.Value <= now + 1e-6)
					Resume(routine.Key);
			Input.released.Clear();
			if (levelToLoad != null) {
				objects.Clear();
				waiting.Clear();
				loadedLevelName = levelToLoad;
				levelToLoad = null;
				scenes[loadedLevelName]();
			}
		}

		/// <summary>Runs frames at 60 a second until that much game time has passed, or the game quits.</summary>
		public static void Run(float seconds) {
			for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)) && !quit; i++)
				Frame(1f / 60);
		}

		static void Send(MonoBehaviour script, string message) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				Catch(() => method.Invoke(script, null));
		}

		/// <summary>As in Unity's console, a script's exception is printed and the game goes on.</summary>
		public static void Catch(Action action) {
			try {
				action();
			} catch (Exception e) {
				Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Mathf {
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum ScreenOrientation { Landscape }

	public static class Screen {
		public static ScreenOrientation orientation;
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working directory, one "key\tvalue" a line, written at each Set.</summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() {
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(new[] { '\t' }, 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static string GetString(string key, string defaultValue = "") {
			string value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			Dictionary<string, string> values = Read();
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue) { return int.Parse(GetString(key, defaultValue.ToString())); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void Save() { }
	}

	public class AudioClip : Object {
	}

	public static class Resources {
		/// <summary>A clip named after the file under Resources/ beside the program, or null.</summary>
		public static T Load<T>(string path) where T : Object, new() {
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
				return null;
			return new T { name = Path.GetFileName(path) };
		}
	}

	/// <summary>The speaker's stand-in: prints the clip it plays.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() { Console.WriteLine(name + " plays " + (clip == null ? "nothing" : clip.name)); }
	}

	/// <summary>A real HTTP POST, sent when it is made; yielding it resumes on the next frame.</summary>
	public class WWW {
		public readonly string text, error;

		public WWW(string url, byte[] postData, Dictionary<string, string> headers) {
			using (WebClient client = new WebClient()) {
				// Content-Length may not be set by hand here; the client sends it from the body.
				foreach (KeyValuePair<string, string> header in headers)
					if (header.Key != "Content-Length")
						client.Headers[header.Key] = header.Value;
				try {
					text = Encoding.UTF8.GetString(client.UploadData(url, postData));
				} catch (WebException e) {
					error = e.Message;
				}
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class InputField : Component {
		public string text;
	}
}
