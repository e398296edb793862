// Stand-in for the Unity 4 engine (UnityEngine), which is not rebuilt here: only the members that
// src/ calls, and what example/ needs to lay out a scene and run its frames.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// Destroys a GameObject with its components and children, as loading another level does.
		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if (go != null) {
				GameObject.scene.Remove(go);
				foreach (Component c in go.components)
					c.destroyed = true;
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
			}
			obj.destroyed = true;
		}

		// The loaded scene's active objects of that type, in the order they were made.
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.scene.ToArray()) {
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			return found.ToArray();
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in scene)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		// Finds a child by name, or by a path such as "a/b/c" down the children, inactive ones too.
		public Transform Find(string path) {
			Transform current = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform child in current.children)
					if (child.name == part) {
						next = child;
						break;
					}
				if (next == null)
					return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string name) {
			return Find(name);
		}
	}

	public class Rigidbody : Component {
		public float drag;
		public float angularDrag;
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}

	public class GUIText : Component {
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class AudioClip : Object {
	}

	// The art is missing: every clip is a blank placeholder one second long.
	public class Animation : Component {
		const float clipLength = 1;
		string playing;
		float startTime;

		// Plays that clip, from its start when another clip was playing.
		public void CrossFade(string animation, float fadeLength) {
			if (animation != playing) {
				playing = animation;
				startTime = Time.time;
			}
		}

		public void Stop() {
			playing = null;
		}

		public AnimationState this[string name] {
			get {
				AnimationState state = new AnimationState();
				if (name == playing)
					state.normalizedTime = (Time.time - startTime) / clipLength;
				return state;
			}
		}
	}

	public class AnimationState {
		public float normalizedTime;
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			get {
				float m = magnitude;
				return m > 1e-5f ? new Vector3(x / m, y / m, z / m) : new Vector3(0, 0, 0);
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		// Moves current toward target by at most maxDistanceDelta, never past it.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 delta = target - current;
			float distance = delta.magnitude;
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			float k = maxDistanceDelta / distance;
			return new Vector3(current.x + delta.x * k, current.y + delta.y * k, current.z + delta.z * k);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// The rotation that looks along forward with the world's up kept up; a zero direction
		// gives no rotation.
		public static Quaternion LookRotation(Vector3 forward) {
			if (forward.magnitude < 1e-5f)
				return identity;
			forward = forward.normalized;
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = -Math.Asin(Math.Max(-1, Math.Min(1, forward.y))) / 2;
			return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				(float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}

		// Interpolates from a to b by t (clamped to 0..1) along the shorter way, then normalizes.
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Max(0, Math.Min(1, t));
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
				a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return m > 1e-5f ? new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m) : identity;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}

	// Game time, advanced by the host each frame.
	public class Time {
		public static float time;
		public static float deltaTime;
	}

	public class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public enum KeyCode {
		None = 0,
		Backspace = 8
	}

	public class Input {
		// The key the host pressed this frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == keyDown;
		}
	}

	public class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class Random {
		static System.Random random = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max) {
			return max > min ? random.Next(min, max) : min;
		}
	}

	public class Application {
		public static string loadedLevelName = "";
		// The level asked for this frame, which the host builds at the end of the frame.
		public static string levelToLoad;
		public static bool quitRequested;

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}

		public static void Quit() {
			quitRequested = true;
		}
	}

	public enum TextAnchor {
		UpperLeft,
		MiddleCenter
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
	}

	public class GUI {
		public static GUISkin skin = new GUISkin();
		// What OnGUI drew this frame, and the button that the host clicks.
		public static List<string> drawn = new List<string>();
		public static string clicked;

		public static void Label(Rect position, string text) {
			drawn.Add(text);
		}

		public static bool Button(Rect position, string text) {
			drawn.Add("[" + text + "]");
			return text == clicked;
		}
	}
}
