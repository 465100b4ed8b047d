// A plain stand-in for the Unity engine, which can't be had here. It holds only the members that
// the camera scripts and their fader call, in the engine's older API, each doing the work that
// they ask of it, and Host, with which a program plays the engine's part: it lays out the scene
// that a level loads, plays frames and queues a player's clicks. What a script tells the scene is
// written to standard output, a line each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object Instantiate (Object original) {
			GameObject source = (GameObject) original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject) original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components) {
				Component part = (Component) component.MemberwiseClone();
				part.gameObject = copy;
				if (part is MonoBehaviour) {
					((MonoBehaviour) part).started = false;
				}
				copy.components.Add(part);
			}
			Console.WriteLine("made " + copy.name);
			return copy;
		}
	}

	public class GameObject : Object {
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject (string name) {
			this.name = name;
			Host.scene.Add(this);
		}

		public Animation animation { get { return (Animation) GetComponent("Animation"); } }
		public Camera camera { get { return (Camera) GetComponent("Camera"); } }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent (string type) {
			return components.Find(component => component.GetType().Name == type);
		}

		// Calls the method on each of the object's behaviours that has it; where none has, the line
		// shows what the script told the object.
		public void SendMessage (string methodName) {
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
				received |= active && behaviour.Call(methodName);
			if (!received) {
				Console.WriteLine(name + " <- " + methodName);
			}
		}

		public void SetActive (bool value) {
			active = value;
		}

		public static GameObject Find (string name) {
			return Host.scene.Find(gameObject => gameObject.active && gameObject.name == name);
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return (AudioSource) gameObject.GetComponent("AudioSource"); } }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			float due = Host.time + time;
			Host.invokes.Insert(Host.invokes.FindLastIndex(invoke => invoke.due <= due) + 1, (this, methodName, due));
		}

		internal bool Call (string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			method?.Invoke(this, null);
			return method != null;
		}
	}

	public class Animation : Component {
		public void Play (string animation) {
			Console.WriteLine(gameObject.name + " plays " + animation);
		}
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine(gameObject.name + " sounds " + clip.name);
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;
	}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object {
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public struct Quaternion {
	}

	public struct Color {
		public static readonly Color clear = new Color(0, 0, 0, 0);
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Time {
		// 64 frames a second: a step that float sums hold exactly, so Invokes fall due on time.
		public static float deltaTime { get { return 1 / 64f; } }
	}

	public static class GUI {
		public static Color backgroundColor;
		public static Color color;

		public static void DrawTexture (Rect position, Texture image) {
			Host.drawn.Add(image.name + " " + Place(position));
		}

		// True in the frame in which the host's click lands inside the button; the click is used up.
		public static bool Button (Rect position, Texture image) {
			Host.drawn.Add("[" + image.name + "] " + Place(position));
			Vector3? click = Host.click;
			if (click == null || click.Value.x < position.x || click.Value.x >= position.x + position.width
				|| click.Value.y < position.y || click.Value.y >= position.y + position.height) {
				return false;
			}
			Host.click = null;
			return true;
		}

		static string Place (Rect position) {
			return position.x + "," + position.y + "," + position.width + "," + position.height;
		}
	}

	public static class Application {
		// Ends the loaded scene, its objects and waiting Invokes; the scripts' static fields stay.
		public static void LoadLevel (string name) {
			Console.WriteLine("level " + name);
			Host.scene.Clear();
			Host.invokes.Clear();
			Host.layOut?.Invoke(name);
		}
	}

	/// <summary>The engine's part, for the program that hosts the scripts.</summary>
	public static class Host {
		/// <summary>Lays out the scene of the level that LoadLevel names.</summary>
		public static Action<string> layOut;
		public static float time;
		/// <summary>What OnGUI drew in the last frame: texture name and rect, buttons in brackets.</summary>
		public static List<string> drawn = new List<string>();
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static Vector3? click;

		/// <summary>A player's click at a screen point, for the next frame.</summary>
		public static void Click (float x, float y) {
			click = new Vector3 { x = x, y = y };
		}

		/// <summary>Plays one frame: Start for new behaviours, Invokes that are due, Update, OnGUI.</summary>
		public static void Frame () {
			time += Time.deltaTime;
			drawn.Clear();
			Each("Start", false);
			while (invokes.Count > 0 && invokes[0].due <= time) {
				var invoke = invokes[0];
				invokes.RemoveAt(0);
				invoke.behaviour.Call(invoke.method);
			}
			Each("Update", true);
			Each("OnGUI", true);
			click = null;
		}

		// A level loaded inside a phase ends the behaviours of the old scene that it has not reached.
		static void Each (string method, bool started) {
			foreach (MonoBehaviour behaviour in scene.Where(gameObject => gameObject.active).SelectMany(gameObject => gameObject.components)
				.OfType<MonoBehaviour>().Where(behaviour => behaviour.started == started).ToList()) {
				if (scene.Contains(behaviour.gameObject)) {
					behaviour.started = true;
					behaviour.Call(method);
				}
			}
		}
	}
}
