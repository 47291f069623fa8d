// Stand-in for Unity 4's UnityEngine objects: only the members the game's scripts call, doing the work the scripts rely on
// (see ../shared/ENGINE.md). The engine's frame loop and the player are in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Objects, components and coroutine handles that the frame loop in Player drives; a destroyed
	/// flag makes an object test false and compare equal to null, as Unity's objects do.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Player.Instantiate(original, position, rotation);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.dontDestroyOnLoad = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live, dontDestroyOnLoad;
		bool isActive = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
		}

		internal GameObject() { }

		public Transform transform { get { return (Transform)components[0]; } }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		// Setting it to false stops the Update, OnGUI and coroutines of its scripts.
		public bool active
		{
			get { return isActive; }
			set { isActive = value; if (!value) Player.StopCoroutines(this); }
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.owner = this;
			components.Add(c);
			if (live && c is MonoBehaviour) Player.Call(c, "Awake");
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName) { Send(methodName, null, false, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { Send(methodName, value, true, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, false, options); }

		// Calls the named method, whatever its visibility, on every script of this object.
		void Send(string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != methodName) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length > 1) continue;
					received = true;
					object[] args = ps.Length == 0 ? new object[0] : new object[] { hasValue ? value : null };
					Player.Invoke(c, m, args);
					break;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Player.liveObjects)
				if (!go.destroyed && go.active && go.name == name) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public GUITexture guiTexture { get { return owner.guiTexture; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
	}

	public class GUIElement : Behaviour { }

	// Shows its texture in its pixelInset (bottom-left origin) while both width and height are above 0.
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here, whereas Unity's texture keeps them.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	// The clips are blank placeholders: a looping one plays until stopped, any other for one second of game time.
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool loop;
		float endTime = -1f;

		public bool isPlaying { get { return endTime >= 0 && (loop || Time.time < endTime); } }

		public void Play()
		{
			endTime = Time.time + 1f;
			if (!Player.sounds.Contains(this)) Player.sounds.Add(this);
		}

		public void Stop() { endTime = -1f; }

		/// <summary>
		/// Pause acts as Stop here, whereas Unity's Pause keeps the playback position for UnPause.
		/// </summary>
		public void Pause() { endTime = -1f; }
	}

	public class YieldInstruction { }

	/// <summary>
	/// Yielding one of these only resumes the caller on the next frame, whereas Unity waits until
	/// that coroutine has finished.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeTime;
		internal int resumeFrame;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Yielding one resumes on the next frame here, like any other yielded value, rather than at
	/// the end of the current frame as in Unity.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}
}
