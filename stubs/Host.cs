// Stand-in for Unity 4's GUI, screen, time, input, application and PlayerPrefs: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}

	// Labels and textures are recorded through GUI.matrix, so that the player can print the screen.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text, GUIStyle style) { Player.Record("label", text, position); }

		public static void DrawTexture(Rect position, Texture image) { Player.Record("texture", image ? image.name : "", position); }

		// True in the OnGUI of the frame in which the mouse was released inside the rect (top-left origin, through the matrix).
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (!Input.GetMouseButtonUp(0)) return false;
			float x = (Input.mousePosition.x - matrix.tx) / matrix.sx;
			float y = (Screen.height - Input.mousePosition.y - matrix.ty) / matrix.sy;
			return x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	// The layout's native portrait size.
	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		internal static float scaledTime, unscaledTime, frameDelta;

		public static float time { get { return scaledTime; } }
		public static float deltaTime { get { return frameDelta; } }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
	}

	// The mouse: pressed and released by the player's commands.
	public static class Input
	{
		internal static bool mouseDown, mouseUp;
		internal static Vector3 mouse;

		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		internal static string levelName = "", levelToLoad;

		public static string loadedLevelName { get { return levelName; } }
		public static bool isLoadingLevel { get { return levelToLoad != null; } }

		// The level is loaded at the end of the frame.
		public static void LoadLevel(string name) { levelToLoad = name; }

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }

		public static void Quit() { Player.Quit(); }
	}

	// Kept in a file, so that a second start sees what the first saved: BRAINLAB_PREFS names it, else PlayerPrefs.txt beside the program.
	public static class PlayerPrefs
	{
		internal static string path;
		static Dictionary<string, int> values;

		internal static void Load()
		{
			path = Environment.GetEnvironmentVariable("BRAINLAB_PREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
			values = new Dictionary<string, int>();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.LastIndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}
}
