// Stands in for the Unity engine: the scene graph (Object, GameObject, Component, Transform,
// MonoBehaviour) with only the members that the game's scripts call. Engine.cs runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;

		public string name { get; set; }

		/// <summary>Copies a GameObject with its components and children, as Engine.clone says.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return Engine.clone(original as GameObject) as T;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject g)
			{
				Engine.destroy(g);
			}
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.wake(this);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			attach(c);
			Engine.wake(this);
			return c;
		}

		internal void attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		/// <summary>Calls the method of that name on every script of this object (the host uses it
		/// for the events that physics would send).</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.call(b, methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.live().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.live().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.live().Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
			internal set { owner = value; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public string tag
		{
			get { return owner.tag; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return owner.components.FirstOrDefault(c => c.GetType().Name == type);
		}
	}

	/// <summary>
	/// Position ignores rotation and scale: position = parent's position + localPosition. The
	/// rotation only turns about z.
	/// </summary>
	public class Transform : Component
	{
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;

		public Vector3 position
		{
			get { return _parent is null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent is null ? value : value - _parent.position; }
		}

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value); }
		}

		/// <summary>Keeps the world position, as the engine does.</summary>
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			setParentLocal(p);
			position = world;
			Engine.wake(gameObject);
		}

		internal void setParentLocal(Transform p)
		{
			if (!(_parent is null))
			{
				_parent.children.Remove(this);
			}
			_parent = p;
			if (!(p is null))
			{
				p.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = Quaternion.Euler(rotation.eulerAngles + eulers);
		}
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call(this, methodName, time, -1));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Call(this, methodName, time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName);
		}
	}
}
