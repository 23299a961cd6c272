// Stands in for the Unity engine's services that the game's scripts call: saved preferences,
// resources, sound, physics bodies and events (no physics is simulated), input, keys and levels.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Save writes every key to the file at path, so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine(Path.GetTempPath(), "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		/// <summary>The host may point it elsewhere; the keys are read again from there.</summary>
		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = null;
			}
		}

		static Dictionary<string, string> all()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
				{
					string[] kv = line.Split('\t', 2);
					values[kv[0]] = kv[1];
				}
			}
			return values;
		}

		public static void SetInt(string key, int value)
		{
			all()[key] = value.ToString();
		}

		public static int GetInt(string key)
		{
			string v;
			return all().TryGetValue(key, out v) ? int.Parse(v) : 0;
		}

		public static void SetString(string key, string value)
		{
			all()[key] = value;
		}

		public static string GetString(string key)
		{
			string v;
			return all().TryGetValue(key, out v) ? v : string.Empty;
		}

		public static void Save()
		{
			File.WriteAllLines(file, all().Select(p => p.Key + "\t" + p.Value));
		}
	}

	/// <summary>Loads from the folder at path: a PNG as a Texture2D, any file as an AudioClip.</summary>
	public static class Resources
	{
		public static string path = "Resources";

		public static Object Load(string name, Type systemTypeInstance)
		{
			string dir = Path.GetDirectoryName(Path.Combine(path, name));
			string found = Directory.Exists(dir)
				? Directory.GetFiles(dir, Path.GetFileName(name) + ".*").FirstOrDefault() : null;
			if (found == null)
			{
				return null;
			}
			if (systemTypeInstance == typeof(Texture2D))
			{
				// A PNG's IHDR chunk holds the width and height, big-endian, at bytes 16 and 20.
				byte[] png = File.ReadAllBytes(found);
				return new Texture2D
				{
					name = name,
					width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)),
					height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))
				};
			}
			return new AudioClip { name = name };
		}

		public static void UnloadUnusedAssets()
		{
		}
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
			return new Sprite { texture = texture };
		}
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	/// <summary>Plays nothing: it records whether it was told to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float minDistance = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public static class Input
	{
		/// <summary>The value that the host set in Engine.axes.</summary>
		public static float GetAxis(string axisName)
		{
			float v;
			return Engine.axes.TryGetValue(axisName, out v) ? v : 0;
		}
	}

	public enum EventType
	{
		KeyUp = 5
	}

	public enum KeyCode
	{
		Backspace = 8,
		Return = 13,
		Escape = 27,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Menu = 319,
		JoystickButton0 = 330,
		JoystickButton1 = 331
	}

	public class Event
	{
		public static Event current;
		public EventType type;
		public KeyCode keyCode;

		public bool isKey
		{
			get { return type == EventType.KeyUp; }
		}
	}

	public static class Application
	{
		/// <summary>The current scene's objects go; the host's sceneLoader builds the level.</summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent is null).ToArray())
			{
				Engine.destroy(g);
			}
			Engine.loadedLevel = name;
			if (Engine.sceneLoader != null)
			{
				Engine.sceneLoader(name);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The namespace that Windows.cs imports; the scripts load levels through Application.</summary>
	public static class SceneManager
	{
	}
}
