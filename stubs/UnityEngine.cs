// Stand-in for the Unity engine (its 4.x API): only the UnityEngine members that the game's
// scripts call, and Engine, the frame loop that a host drives. It draws and plays nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		internal T Get<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return Get<Transform>(); } }
		public GUITexture guiTexture { get { return Get<GUITexture>(); } }
		public GUIText guiText { get { return Get<GUIText>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.Get<AudioSource>(); } }
		public GUITexture guiTexture { get { return gameObject.Get<GUITexture>(); } }

		/// <summary>
		/// The components of type T on this object and on every object below it.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			Func<Transform, bool> below = t => { for (; t != null; t = t.parent) if (t == transform) return true; return false; };
			return Engine.objects.Where(o => below(o.transform)).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// For a GUITexture, in viewport units: 0 to 1 across the screen.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		public void StartCoroutine(string methodName)
		{
			Engine.Resume((IEnumerator)Engine.Call(this, methodName));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		/// <summary>
		/// The alpha of the texture's colour, which iTween.FadeTo changes.
		/// </summary>
		public float alpha = 1;

		public Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Input
	{
		internal static bool down;
		/// <summary>
		/// In pixels, origin at the bottom left of the screen.
		/// </summary>
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Kept as key=value lines in PlayerPrefs.txt in the working directory, so that they last from
	/// one run to the next.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int number;
			return Load().TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Opens " + url);
		}
	}

	/// <summary>
	/// The frame loop that Unity runs, for a host to drive; not a member of Unity's API.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		/// <summary>
		/// Builds the objects of the scene of that name, as Unity loads a scene file.
		/// </summary>
		public static Action<string> buildScene;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour who, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(IEnumerator routine, float at)> coroutines = new List<(IEnumerator, float)>();
		internal static string levelToLoad;
		static int frames;

		/// <summary>
		/// Destroys every object of the scene, with its Invokes, coroutines and tweens, and builds
		/// the scene of that name.
		/// </summary>
		public static void Load(string name)
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			levelToLoad = null;
			Application.loadedLevelName = name;
			Debug.Log("Loads scene " + name);
			buildScene(name);
		}

		public static void Frame()
		{
			Time.deltaTime = frameTime;
			Time.time = ++frames * frameTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
				Call(behaviour, "Update");
			foreach (var invoke in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				Call(invoke.who, invoke.method);
			}
			foreach (var coroutine in coroutines.Where(c => c.at <= Time.time).ToList())
			{
				coroutines.Remove(coroutine);
				Resume(coroutine.routine);
			}
			Input.down = false;
			if (levelToLoad != null)
				Load(levelToLoad);
		}

		/// <summary>
		/// Presses at pixel (x, y) for one frame.
		/// </summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
			Frame();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
				Frame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static object Call(object target, string method)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info == null ? null : info.Invoke(target, null);
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}
