// Stand-in of the Unity engine (not Unity): time, screen, input, immediate-mode GUI, saved
// preferences, application and debug services, only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow, UpArrow, DownArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Vector2? tap;
		internal static readonly List<KeyCode> keys = new List<KeyCode>();

		/// <summary>Bottom-left origin, as in Unity.</summary>
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && tap.HasValue; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static Touch[] touches
		{
			get { return tap.HasValue ? new[] { new Touch { position = mousePosition, phase = TouchPhase.Began } } : new Touch[0]; }
		}
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none { get { return new GUIStyle(); } }
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static void Draw(string kind, Rect r, string what) { Host.drawList.Add(kind + " " + r + " " + what); }
		static string Name(Object o) { return o ? o.name : "none"; }

		public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, Name(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Draw("Box", position, Name(image)); }

		/// <summary>True in the frame of a tap whose point, mapped into GUI space, lies in the rect.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) { Draw("Button", position, text); return Pressed(position); }
		public static bool Button(Rect position, Texture image) { Draw("Button", position, Name(image)); return Pressed(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }

		static bool Pressed(Rect position)
		{
			if (!Input.tap.HasValue) return false;
			Vector2 t = Input.tap.Value;
			return position.Contains(matrix.inverse.MultiplyPoint(new Vector3(t.x, t.y, 0)));
		}
	}

	public enum EventType { Repaint }

	/// <summary>OnGUI runs once a frame here, as the frame's repaint.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type { get { return EventType.Repaint; } }
	}

	public class TouchScreenKeyboard
	{
		public string text;
		public bool active = true;
		public bool done;
		internal static TouchScreenKeyboard current;

		public static TouchScreenKeyboard Open(string text)
		{
			current = new TouchScreenKeyboard { text = text };
			return current;
		}
	}

	public static class PlayerPrefs
	{
		internal class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		internal static Store store = new Store();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		internal static void Load()
		{
			store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
		}

		public static int GetInt(string key) { int v; return store.Ints.TryGetValue(key, out v) ? v : 0; }
		public static string GetString(string key) { string v; return store.Strings.TryGetValue(key, out v) ? v : ""; }
		public static void SetInt(string key, int value) { store.Strings.Remove(key); store.Ints[key] = value; }
		public static void SetString(string key, string value) { store.Ints.Remove(key); store.Strings[key] = value; }
		public static bool HasKey(string key) { return store.Ints.ContainsKey(key) || store.Strings.ContainsKey(key); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string persistentDataPath { get; internal set; }

		public static void LoadLevel(int index) { Host.pendingLevel = index; }

		public static void OpenURL(string url) { Host.Event("url " + url); }

		/// <summary>No renderer: the file written is blank.</summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, new byte[0]);
			Host.Event("screenshot " + filename);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Event("debug " + message); }
		public static void LogError(object message) { Host.Event("error " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
