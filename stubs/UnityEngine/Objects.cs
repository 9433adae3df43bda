// A plain stand-in for the Unity engine, not Unity itself: the objects and components that the
// scripts in src/ and the example use, with only the members that they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool kept;
		public static void DontDestroyOnLoad(Object target) { target.kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool active { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public GameObject gameObject => this;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		/// <summary>
		/// SetActive only sets the flag in this stub; Unity also sends OnEnable or OnDisable to the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			var behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				Engine.behaviours.Add(behaviour);
				behaviour.Call("Awake");
			}
			return component;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.active && o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUIText guiText => GetComponent<GUIText>();
		public Camera camera => GetComponent<Camera>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }
		public static void print(object message) { Console.WriteLine(message); }
		// Unity calls the scripts' message methods by name, private ones too.
		internal void Call(string message, params object[] args) {
			var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
	}

	// Every collider here is a box trigger of the given size, centred on its object.
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		/// <summary>
		/// isPlaying stays true once set here; in Unity it turns false when the clip ends or Stop
		/// is called.
		/// </summary>
		public bool isPlaying;
		public void Play() {
			Console.WriteLine("plays " + clip.name);
			isPlaying = true;
		}
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
	}

	public class Camera : Component {
		public float aspect;
	}

	public class GUISkin : Object { }
}
