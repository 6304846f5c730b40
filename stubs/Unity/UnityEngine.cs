// A plain stand-in of the Unity engine API, not Unity itself: only the classes and members that the
// app's scripts call. Player.cs beside it is the player loop that a host (the example) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return GetComponent(typeof(GUIText)) as GUIText; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent(typeof(Rigidbody2D)) as Rigidbody2D; } }

		public Component GetComponent(Type type)
		{
			return gameObject.components.Find(c => type.IsInstanceOfType(c));
		}

		public Component GetComponent(string type)
		{
			return gameObject.components.Find(c => c.GetType().Name == type);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Player.Start(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>
	/// An object of the scene; a new one enters the scene at once, with its Transform.
	/// </summary>
	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			// Like Unity's serializer, a public GUIStyle field holds a style.
			foreach (var field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle) && !field.IsStatic)
					field.SetValue(component, new GUIStyle());
			components.Add(component);
			return component;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Objects have no parents here, so the world position is the local one.
		public Vector3 position { get { return localPosition; } set { localPosition = value; } }

		public void Translate(float x, float y, float z)
		{
			localPosition = new Vector3(localPosition.x + x, localPosition.y + y, localPosition.z + z);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Camera : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public float normalizedTime;

		public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime)
		{
			this.normalizedTime = normalizedTime;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public enum KeyCode { Escape, Home, UpArrow, DownArrow }

	public static class Input
	{
		// Set by the host: keys held now, and keys pressed in this frame.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 865, height = 417;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void Quit() { Player.quit = true; }
		public static void OpenURL(string url) { Player.opened.Add(url); }
		// Takes effect before the next frame, as in Unity at the end of this one.
		public static void LoadLevel(int level) { Player.reload = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.log.Add(message + ""); }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	/// <summary>
	/// Values kept in a file, so they last across restarts; file is where (a setting).
	/// </summary>
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			var values = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
					values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
			return values;
		}

		public static int GetInt(string key)
		{
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value;
			File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A text file of that name in the Resources folder beside the build, or null.
		/// </summary>
		public static Object Load(string path)
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			var file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path);
			return file == null ? null : new TextAsset { text = File.ReadAllText(file) };
		}
	}

	public static class GUI
	{
		public static int depth;

		public static void Label(Rect position, string text, GUIStyle style) { Player.drawn.Add("label: " + text); }
		public static void Box(Rect position, string text, GUIStyle style) { Player.drawn.Add("box: " + text); }

		/// <summary>
		/// True for the first button drawn with the text that the host clicked.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Player.drawn.Add("button: " + text);
			if (text != Player.click) return false;
			Player.click = null;
			return true;
		}
	}

	public class TouchScreenKeyboard
	{
		public string text;
		public bool done;

		// The device: the host types into the keyboard opened last.
		public static TouchScreenKeyboard Open(string text)
		{
			return Player.keyboard = new TouchScreenKeyboard { text = text };
		}
	}

	/// <summary>
	/// A real HTTP GET through HttpClient, which follows the http_proxy setting. It completes
	/// here, so a coroutine that yields it resumes in the next frame.
	/// </summary>
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string error, text = "";
		byte[] bytes = new byte[0];
		string url;

		public WWW(string url)
		{
			this.url = url;
			try {
				var reply = client.GetAsync(url).Result;
				bytes = reply.Content.ReadAsByteArrayAsync().Result;
				text = System.Text.Encoding.UTF8.GetString(bytes);
				if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}

		/// <summary>
		/// Sized from the PNG that came back; anything else gives Unity's 8 x 8 error picture.
		/// </summary>
		public Texture2D texture
		{
			get {
				var png = bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				return new Texture2D { name = url, width = png ? BigEndian(16) : 8, height = png ? BigEndian(20) : 8 };
			}
		}

		int BigEndian(int at)
		{
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}

	public class Coroutine
	{
		public IEnumerator routine;
		public object wait;
		public int frame;
		public bool done;
	}
}

namespace UnityEngine.Windows.Speech
{
	public enum ConfidenceLevel { High, Medium, Low, Rejected }

	/// <summary>
	/// The speech recognizer device: what the host says reaches every started recognizer.
	/// </summary>
	public class DictationRecognizer
	{
		public delegate void DictationResultDelegate(string text, ConfidenceLevel confidence);
		public event DictationResultDelegate DictationResult;

		public void Start() { UnityEngine.Player.listening.Add(this); }
		public void Stop() { UnityEngine.Player.listening.Remove(this); }
		public void Hear(string text) { DictationResult?.Invoke(text, ConfidenceLevel.High); }
	}
}
