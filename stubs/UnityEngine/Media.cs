// A stand-in for the Unity engine, not the engine. There is no renderer and no sound: each
// thing drawn or played is written as one line to standard output.
using System;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		float level = 1;
		public float pitch = 1;
		public AudioClip clip;

		public float volume {
			get { return level; }
			set { level = Mathf.Clamp(value, 0, 1); }
		}

		public void Play () {
			Console.WriteLine("Play " + (clip ? clip.name : "nothing") + " pitch " + Mathf.Text(pitch));
		}
	}

	// A blank placeholder with a name.
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUITexture : Behaviour {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest (Vector2 screenPosition) {
			return pixelInset.Contains(screenPosition);
		}
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle { alignment = TextAnchor.MiddleCenter };
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;

		public static void DrawTexture (Rect position, Texture image) {
			Console.WriteLine("DrawTexture " + position + " " + (image ? image.name : "nothing"));
		}

		// True when the host's click for this frame lies inside the button.
		public static bool Button (Rect position, string text) {
			Console.WriteLine("Button " + position + " \"" + text + "\" " + color + " size " + skin.button.fontSize);
			return Input.click.HasValue && position.Contains(Input.click.Value);
		}

		public static bool Button (Rect position, Texture image) {
			return Button(position, image ? image.name : "nothing");
		}

		public static void Label (Rect position, string text) {
			Console.WriteLine("Label " + position + " \"" + text + "\" " + color + " size " + skin.label.fontSize);
		}
	}
}
