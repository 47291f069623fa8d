// Stand-in for the Unity 4 player: the frame loop (60 frames a second of game time), Instantiate, coroutines, level loading,
// and the commands a player gives it, one a line: click X Y, tap NAME, wait SECONDS, screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		const float FrameTime = 1f / 60f;
		internal static List<GameObject> liveObjects = new List<GameObject>();
		internal static List<AudioSource> sounds = new List<AudioSource>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<string> drawn = new List<string>(), lastDrawn = new List<string>();
		static Action<string> makeScene;
		static int frame;
		static bool quitting;

		public static bool HasQuit { get { return quitting; } }

		// A new start: the engine's state is laid anew, PlayerPrefs are read from their file and the first level is loaded.
		public static void Start(string firstLevel, Action<string> sceneMaker)
		{
			liveObjects.Clear();
			sounds.Clear();
			coroutines.Clear();
			drawn.Clear();
			lastDrawn.Clear();
			Android.purchases.Clear();
			frame = 0;
			quitting = false;
			Time.timeScale = 1f;
			Time.scaledTime = Time.unscaledTime = Time.frameDelta = 0f;
			Input.mouseDown = Input.mouseUp = false;
			Application.levelName = "";
			makeScene = sceneMaker;
			PlayerPrefs.Load();
			Application.LoadLevel(firstLevel);
			LoadPendingLevel();
		}

		// Reads commands until the end of input, which quits as Application.Quit does.
		public static void Run(TextReader input)
		{
			string line;
			while (!quitting && (line = input.ReadLine()) != null)
			{
				string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) continue;
				try
				{
					switch (words[0])
					{
						case "click": Click(Number(words[1]), Number(words[2])); break;
						case "tap": if (!Tap(words[1])) Console.WriteLine("no image " + words[1] + " is shown"); break;
						case "wait": Wait(Number(words[1])); break;
						case "screen": Console.Write(Screen()); break;
						default: Console.WriteLine("commands: click X Y, tap NAME, wait SECONDS, screen"); break;
					}
				}
				catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
				{
					Console.WriteLine("commands: click X Y, tap NAME, wait SECONDS, screen");
				}
			}
			if (!quitting) Quit();
		}

		static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

		// Presses the mouse at the point (screen pixels from the bottom-left) on one frame and releases it on the next.
		public static void Click(float x, float y)
		{
			Input.mouse = new Vector3(x, y, 0);
			Input.mouseDown = true;
			Frame();
			Input.mouseDown = false;
			Input.mouseUp = true;
			Frame();
			Input.mouseUp = false;
		}

		// Clicks the centre of the front shown image whose texture has that name; false where none is shown.
		public static bool Tap(string textureName)
		{
			GUITexture shown = ShownImages().LastOrDefault(g => g.texture.name == textureName);
			if (shown == null) return false;
			Rect r = shown.pixelInset;
			Click(r.x + r.width / 2, r.y + r.height / 2);
			return true;
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quitting; i--) Frame();
		}

		// The loaded level, each shown image (texture, x, y, width, height from the bottom-left), each GUI label and texture
		// of the last frame, and the playing AudioSources.
		public static string Screen()
		{
			StringBuilder s = new StringBuilder("level " + Application.loadedLevelName + "\n");
			foreach (GUITexture g in ShownImages())
				s.Append("image " + g.texture.name + " " + Rounded(g.pixelInset) + "\n");
			foreach (string d in lastDrawn) s.Append(d + "\n");
			foreach (AudioSource a in sounds.Where(a => a.isPlaying)) s.Append("audio " + a.name + "\n");
			return s.ToString();
		}

		static string Rounded(Rect r)
		{
			return string.Join(" ", new[] { r.x, r.y, r.width, r.height }.Select(v => Math.Round(v).ToString(CultureInfo.InvariantCulture)));
		}

		static IEnumerable<GUITexture> ShownImages()
		{
			return liveObjects.Where(go => !go.destroyed && go.active)
				.Select(go => go.guiTexture)
				.Where(g => g != null && g.texture && g.pixelInset.width > 0 && g.pixelInset.height > 0)
				.OrderBy(g => g.transform.position.z).ToList();
		}

		internal static void Record(string kind, string text, Rect r)
		{
			Matrix4x4 m = GUI.matrix;
			Rect onScreen = new Rect(r.x * m.sx + m.tx, 0, r.width * m.sx, r.height * m.sy);
			onScreen.y = UnityEngine.Screen.height - (r.y * m.sy + m.ty) - onScreen.height;
			drawn.Add(kind + " \"" + text + "\" " + Rounded(onScreen));
		}

		// One frame: Start for new scripts, Update, the coroutines, OnGUI, then the level asked for is loaded.
		static void Frame()
		{
			frame++;
			Time.frameDelta = FrameTime * Time.timeScale;
			Time.scaledTime += Time.frameDelta;
			Time.unscaledTime += FrameTime;
			foreach (MonoBehaviour s in Scripts().Where(s => !s.started).ToList())
			{
				s.started = true;
				Call(s, "Start");
			}
			foreach (MonoBehaviour s in Scripts().Where(s => s.started).ToList())
				if (Alive(s)) Call(s, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!coroutines.Contains(c) || frame < c.resumeFrame || Time.time < c.resumeTime) continue;
				Step(c);
			}
			drawn.Clear();
			foreach (MonoBehaviour s in Scripts().Where(s => s.started).ToList())
			{
				if (!Alive(s)) continue;
				GUI.matrix = Matrix4x4.identity;
				Call(s, "OnGUI");
			}
			(lastDrawn, drawn) = (drawn, lastDrawn);
			LoadPendingLevel();
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return liveObjects.Where(go => !go.destroyed && go.active).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Alive(Component c) { return c && c.gameObject.active; }

		static void LoadPendingLevel()
		{
			string level = Application.levelToLoad;
			if (level == null) return;
			foreach (GameObject go in liveObjects.Where(go => !go.dontDestroyOnLoad).ToList())
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				liveObjects.Remove(go);
			}
			coroutines.RemoveAll(c => !c.owner);
			Application.levelName = level;
			Application.levelToLoad = null;
			makeScene(level);
		}

		internal static void Quit()
		{
			Console.WriteLine("Application.Quit");
			foreach (MonoBehaviour s in Scripts()) Call(s, "OnApplicationQuit");
			quitting = true;
		}

		// A live copy: each component a new instance of its type with the original's public fields; Awake runs on its scripts.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject { name = source.name + "(Clone)" };
			foreach (Component c in source.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (!f.IsNotSerialized) f.SetValue(n, f.GetValue(c));
				n.owner = copy;
				copy.components.Add(n);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.live = true;
			liveObjects.Add(copy);
			foreach (MonoBehaviour s in copy.components.OfType<MonoBehaviour>().ToList()) Call(s, "Awake");
			return original is GameObject ? (Object)copy : copy.GetComponent(original.GetType());
		}

		// Runs the routine at once up to its first yield, then on later frames.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (!Alive(c.owner)) { coroutines.Remove(c); return; }
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			c.resumeFrame = frame + 1;
			c.resumeTime = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		internal static void StopCoroutines(GameObject go) { coroutines.RemoveAll(c => c.owner.gameObject == go); }

		// The engine calls its messages by name, whatever their visibility; an exception ends only that call.
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		internal static void Call(Component script, string methodName)
		{
			if (!messages.TryGetValue((script.GetType(), methodName), out MethodInfo m))
				messages[(script.GetType(), methodName)] = m = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) Invoke(script, m, new object[0]);
		}

		internal static void Invoke(Component script, MethodInfo m, object[] args)
		{
			try { m.Invoke(script, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e) { Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}
}
