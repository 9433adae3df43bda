// A plain stand-in for the Unity engine, not Unity itself: the player's loop (frames, coroutines,
// box triggers, level loads), the input that its host passes on, and saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	// What the host (the example, or a test) drives; Unity's player does this itself.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static bool tapAsked;
		public static bool quit;
		// What a service answers on the next frame, as a real one answers later.
		internal static Action later;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resume;
		}

		public static void Reset() {
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			touching.Clear();
			Time.time = 0;
			tapAsked = quit = false;
			later = null;
			Application.next = -1;
			Social.Active = null;
		}

		// A single touch that begins on the next frame.
		public static void Tap() { tapAsked = true; }

		public static void Click(GameObject target) {
			Send(target, "OnMouseDown");
			Send(target, "OnMouseUp");
		}

		public static void Send(GameObject target, string message, params object[] args) {
			foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToArray())
				behaviour.Call(message, args);
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !quit; i--)
				Frame();
		}

		public static void Frame() {
			Input.touchCount = tapAsked ? 1 : 0;
			tapAsked = false;
			var answers = later;
			later = null;
			answers?.Invoke();
			foreach (var behaviour in behaviours.ToArray()) {
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.active) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (var behaviour in behaviours.ToArray()) {
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.active)
					behaviour.Call("Update");
			}
			foreach (var routine in routines.ToArray()) {
				if (routine.owner.gameObject.active && Time.time + 0.001f >= routine.resume)
					Resume(routine);
			}
			Physics();
			Load();
			Time.time += Time.deltaTime;
		}

		internal static void Resume(Routine routine) {
			routines.Remove(routine);
			if (!routine.body.MoveNext())
				return;
			var wait = routine.body.Current as WaitForSeconds;
			routine.resume = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
			routines.Add(routine);
		}

		static void Physics() {
			foreach (var body in objects.Where(o => o.active).Select(o => o.rigidbody2D).Where(b => b != null)) {
				if (!body.isKinematic)
					body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position.x += body.velocity.x * Time.deltaTime;
				body.transform.position.y += body.velocity.y * Time.deltaTime;
			}
			var colliders = objects.Where(o => o.active).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					if ((a.rigidbody2D != null || b.rigidbody2D != null)
							&& Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y)
						now.Add((a, b));
				}
			}
			var was = touching;
			touching = now;
			foreach (var (a, b) in now.Where(pair => !was.Contains(pair))) {
				Send(a.gameObject, "OnTriggerEnter2D", b);
				Send(b.gameObject, "OnTriggerEnter2D", a);
			}
			foreach (var (a, b) in was.Where(pair => !now.Contains(pair))) {
				Send(a.gameObject, "OnTriggerExit2D", b);
				Send(b.gameObject, "OnTriggerExit2D", a);
			}
		}

		// Carries out a level load that was asked for: what DontDestroyOnLoad kept stays.
		public static void Load() {
			int level = Application.next;
			if (level < 0)
				return;
			Application.next = -1;
			foreach (var gone in objects.Where(o => !o.kept).ToArray()) {
				Send(gone, "OnDestroy");
				objects.Remove(gone);
			}
			behaviours.RemoveAll(b => !objects.Contains(b.gameObject));
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
			touching.Clear();
			Application.loadedLevel = level;
			Application.loadedLevelName = Application.levels[level].name;
			Application.levels[level].build();
		}
	}

	public static class Application {
		// The host's scenes in build order: each one's name and what creates its objects.
		public static List<(string name, Action build)> levels = new List<(string, Action)>();
		public static int loadedLevel;
		public static string loadedLevelName;
		internal static int next = -1;
		public static void LoadLevel(int index) { next = index; }
		public static void LoadLevel(string name) {
			int index = levels.FindIndex(level => level.name == name);
			if (index < 0)
				Debug.Log("Level '" + name + "' couldn't be loaded");
			else
				next = index;
		}
		public static void Quit() { Engine.quit = true; }
	}

	public static class Time {
		/// <summary>
		/// deltaTime is a fixed 0.02 s in this stub, unlike Unity, where it is the measured time of
		/// the last frame.
		/// </summary>
		public const float deltaTime = 0.02f;
		public static float time;
	}

	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
	}

	public static class Input {
		public static int touchCount { get; internal set; }
		/// <summary>
		/// GetTouch ignores its index and always gives phase Began here, whereas Unity reports each
		/// touch's actual phase.
		/// </summary>
		public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began };
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Kept in a small file, a "key=value" line each, so that a best score survives a restart.
	public static class PlayerPrefs {
		public static string file = "playerprefs.txt";
		static Dictionary<string, int> read() => File.Exists(file)
			? File.ReadLines(file).Select(line => line.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
			: new Dictionary<string, int>();
		public static int GetInt(string key) {
			int value;
			read().TryGetValue(key, out value);
			return value;
		}
		public static void SetInt(string key, int value) {
			var prefs = read();
			prefs[key] = value;
			// SetInt writes the file at once in this stub; Unity keeps changes in memory and
			// writes them on PlayerPrefs.Save or on quitting.
			File.WriteAllLines(file, prefs.Select(kv => kv.Key + "=" + kv.Value));
		}
	}
}
