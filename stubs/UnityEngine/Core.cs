// A stand-in for the Unity engine, not the engine: objects, components, the clock, the screen,
// level loading and input. The host (example/) sets the clock, the screen and the input.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a null reference gives false here; Unity also gives false for an object that has
		/// been destroyed.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Unity copies the original's components; this stub gives a new object holding only a
			// Transform.
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Console.WriteLine("Instantiate " + clone.name + " at " + position);
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		// Calls the named method of this script, private ones too, as the engine does.
		public void SendMessage (string methodName, object value = null) {
			// Only this script is searched and a missing method does nothing; Unity tries every
			// script on the object and logs an error when none has the method.
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		class Timer {
			public string methodName;
			public float next;
			public float rate;
		}
		List<Timer> timers = new List<Timer>();

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			timers.Add(new Timer { methodName = methodName, next = Time.time + time, rate = repeatRate });
		}

		// The host calls this each frame: every timer whose time the clock has passed runs.
		public void RunDueTimers () {
			foreach (Timer timer in timers) {
				while (Time.time >= timer.next) {
					SendMessage(timer.methodName);
					timer.next += timer.rate;
				}
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T)
					return (T)component;
			}
			return null;
		}
	}

	// No hierarchy: position and localPosition hold what was last set to each.
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public Vector3 TransformPoint (Vector3 point) {
			return position + rotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	public static class Application {
		public static string loadedLevelName;

		/// <summary>
		/// Only records the name; Unity loads the scene.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// What the player presses this frame, set by the host.
	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static Vector2? click;

		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetButton (string buttonName) {
			return buttons.Contains(buttonName);
		}

		public static bool GetKeyUp (KeyCode key) {
			return keysUp.Contains(key);
		}
	}
}
