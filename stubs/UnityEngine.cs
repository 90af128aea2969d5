// Stand-in for the Unity engine: only the members that the game's scripts and the start call.
// The screen is text: each frame GUI writes the windows on screen into GUI.screen, and the start
// prints it and clicks the control whose number or text a player types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class GameObject {
		internal List<MonoBehaviour> components = new List<MonoBehaviour>();

		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Calls the method of that name, private too, on each component.
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour component in components) {
				MethodInfo method = component.GetType().GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) method.Invoke(component, null);
			}
		}
	}

	public class MonoBehaviour {
		public GameObject gameObject;

		public T GetComponent<T>() {
			return gameObject.components.OfType<T>().FirstOrDefault();
		}
	}

	public class AudioSource {
		public string name;
		public bool loop;

		public void Play() {
			Console.WriteLine("(sound: " + name + (loop ? ", looping)" : ")"));
		}
	}

	// Blank placeholders: there are no pixels here.
	public class Texture {}
	public class GUISkin {}

	public class GUIStyle {
		public static GUIStyle none = new GUIStyle();
		public string name;

		public static implicit operator GUIStyle(string name) {
			return new GUIStyle { name = name };
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x; this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	public struct Matrix4x4 {
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4();
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Application {
		internal static bool quit;

		public static void Quit() {
			quit = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) {
			random = new System.Random(seed);
		}

		// max excluded
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public enum TouchScreenKeyboardType { NumberPad }

	// The device's keyboard: reads the typed text as one line of standard input.
	public class TouchScreenKeyboard {
		public bool done;
		public string text;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) {
			Console.Write("keyboard> ");
			return new TouchScreenKeyboard { text = Console.ReadLine() ?? "", done = true };
		}
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static Matrix4x4 matrix;

		internal static StringBuilder screen = new StringBuilder();
		internal static List<string> controls = new List<string>();
		internal static int click;
		static bool onScreen;

		// Calls the window function every frame; only a window whose centre is on screen prints and takes clicks.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			float centreX = clientRect.x + clientRect.width / 2, centreY = clientRect.y + clientRect.height / 2;
			onScreen = centreX >= 0 && centreX < Screen.width && centreY >= 0 && centreY < Screen.height;
			if (onScreen) screen.AppendLine("------");
			func(id);
			onScreen = false;
			return clientRect;
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			if (onScreen) screen.AppendLine(style.name == "redPlaintext" ? "\u001b[31m" + text + "\u001b[0m" : text);
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			return Control(text, "");
		}

		public static bool Toggle(Rect position, bool value, string text) {
			return Control(text, value ? "[x] " : "[ ] ") ? !value : value;
		}

		// Numbers the control from 1 over the frame and tells whether it is the one clicked.
		static bool Control(string text, string mark) {
			if (!onScreen) return false;
			controls.Add(text);
			screen.AppendLine("[" + controls.Count + "] " + mark + text);
			return controls.Count == click;
		}

		// No mouse and no pixels: these draw nothing.
		public static void DrawTexture(Rect position, Texture image) {}
		public static void DragWindow(Rect position) {}
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			return scrollPosition;
		}
		public static void EndScrollView() {}
	}

	public static class GUILayout {
		public static void BeginVertical() {}
		public static void EndVertical() {}
		public static void BeginHorizontal() {}
		public static void EndHorizontal() {}
		public static void Space(float pixels) {}

		public static void Label(string text, GUIStyle style) {
			GUI.Label(new Rect(), text, style);
		}

		public static bool Button(string text) {
			return GUI.Button(new Rect(), text, GUIStyle.none);
		}

		public static bool Toggle(bool value, string text) {
			return GUI.Toggle(new Rect(), value, text);
		}
	}
}
