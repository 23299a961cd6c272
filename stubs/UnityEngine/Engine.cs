// Stands in for the Unity engine's own part, as small as the game's scripts need: the messages
// (Awake, Start, FixedUpdate, Update, the invokes, OnGUI), a clock that the host advances, key events
// that the host queues, Instantiate and Destroy. No physics or rendering: the host sends the events
// that physics would with GameObject.SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One frame is 20 ms; the clock counts milliseconds.</summary>
		public const int frameMs = 20;
		public static long timeMs;
		/// <summary>Builds a level's objects when Application.LoadLevel asks for it.</summary>
		public static Action<string> sceneLoader;
		public static string loadedLevel;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly Queue<Event> keys = new Queue<Event>();

		internal class Call
		{
			public readonly MonoBehaviour target;
			public readonly string method;
			public long due;
			public readonly long rateMs;

			public Call(MonoBehaviour target, string method, float delay, float rate)
			{
				this.target = target;
				this.method = method;
				due = timeMs + (long)Math.Round(delay * 1000);
				rateMs = rate < 0 ? -1 : (long)Math.Round(rate * 1000);
			}
		}

		public static void KeyUp(KeyCode key)
		{
			keys.Enqueue(new Event { type = EventType.KeyUp, keyCode = key });
		}

		/// <summary>Runs frames for that many seconds of the clock.</summary>
		public static void Run(float seconds)
		{
			for (long end = timeMs + (long)Math.Round(seconds * 1000); timeMs < end;)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			timeMs += frameMs;
			foreach (MonoBehaviour b in scripts())
			{
				if (!b.started && running(b))
				{
					b.started = true;
					call(b, "Start");
				}
			}
			foreach (string message in new[] { "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour b in scripts())
				{
					if (b.started && running(b))
					{
						call(b, message);
					}
				}
			}
			foreach (Call c in invokes.ToArray())
			{
				if (c.target.destroyed)
				{
					invokes.Remove(c);
				}
				else if (c.due <= timeMs && invokes.Contains(c))
				{
					if (c.rateMs < 0)
					{
						invokes.Remove(c);
					}
					c.due += c.rateMs;
					call(c.target, c.method);
				}
			}
			while (keys.Count > 0)
			{
				Event.current = keys.Dequeue();
				foreach (MonoBehaviour b in scripts())
				{
					if (running(b))
					{
						call(b, "OnGUI");
					}
				}
			}
		}

		internal static IEnumerable<GameObject> live()
		{
			return objects.Where(g => g.activeInHierarchy);
		}

		static MonoBehaviour[] scripts()
		{
			return live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool running(MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.activeInHierarchy;
		}

		/// <summary>Calls Awake, once, on the scripts of an object that is active in the hierarchy,
		/// and on its children.</summary>
		internal static void wake(GameObject g)
		{
			foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
			{
				if (g.activeInHierarchy && !b.awoken)
				{
					b.awoken = true;
					call(b, "Awake");
				}
			}
			foreach (Transform child in g.activeInHierarchy ? g.transform.children.ToArray() : new Transform[0])
			{
				wake(child.gameObject);
			}
		}

		/// <summary>Calls a script's method by name, private or inherited, if it has one.</summary>
		internal static void call(Behaviour b, string name, params object[] args)
		{
			for (Type t = b.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance
					| BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
				{
					try
					{
						m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
			}
		}

		/// <summary>
		/// Copies an object with its components and children to the root, named "(Clone)". As in the
		/// engine, a script's public fields are copied (the engine's own components copy all their
		/// state), and those that point at parts of the original point at the copy's parts.
		/// </summary>
		internal static GameObject clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = copyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = original.transform.position;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component c && !(c is Transform))
				{
					copyFields(c, (Component)pair.Value, map);
				}
			}
			wake(copy);
			return copy;
		}

		static GameObject copyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(g.name) { tag = g.tag, active = g.active };
			copy.transform.setParentLocal(parent);
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localScale = g.transform.localScale;
			copy.transform.rotation = g.transform.rotation;
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (Component c in g.components.Where(c => !(c is Transform)))
			{
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				copy.attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in g.transform.children)
			{
				copyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance
					| BindingFlags.Public | BindingFlags.NonPublic))
				{
					if ((f.IsPublic || t.Assembly == typeof(Engine).Assembly) && !f.IsDefined(typeof(NonSerializedAttribute)))
					{
						f.SetValue(to, remap(f.GetValue(from), map));
					}
				}
			}
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped))
			{
				return mapped;
			}
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			return value;
		}

		internal static void destroy(GameObject g)
		{
			if (g.destroyed)
			{
				return;
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				destroy(child.gameObject);
			}
			g.transform.setParentLocal(null);
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
		}
	}
}
