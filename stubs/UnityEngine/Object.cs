// Stand-in for the Unity engine's Object, GameObject, Component, Behaviour and MonoBehaviour:
// only what src/, example/ and tests/ call, with Unity's meaning. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null) Host.toDestroy.Add(obj);
		}

		public static Object Instantiate(Object original)
		{
			// Only a Component or a GameObject can be copied in this stub: any other Object throws
			// an InvalidCastException here, while Unity's Instantiate clones any Object.
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = source.CopyInto(null, copies);
			foreach (Component component in copies.Values.OfType<Component>())
				component.RemapReferences(copies);
			copy.Awaken();
			return original is Component ? copies[original] : copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		readonly Transform ownTransform;
		bool active = true;

		public int layer;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.gameObject = this;
			components.Add(ownTransform);
			Host.roots.Add(ownTransform);
		}

		public Transform transform { get { return ownTransform; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unity calls OnEnable and OnDisable when an object is activated or deactivated, or when
		/// enabled is set; this stub never calls them, and activation runs only Awake.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) Awaken();
		}

		/// <summary>Runs Awake on the components of this object and its children that are now active and have not woken.</summary>
		internal void Awaken()
		{
			if (Host.building || !activeInHierarchy) return;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Wake();
			foreach (Transform child in transform)
				child.gameObject.Awaken();
		}

		public T GetComponent<T>()
		{
			return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a component by its class name, as older Unity code does.</summary>
		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => a.GetTypes())
				.First(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
			return AddComponent(type);
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (!Host.building && activeInHierarchy && component is MonoBehaviour behaviour)
				behaviour.Wake();
			return component;
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			// Unity treats a name containing '/' as a path through the hierarchy; this stub
			// matches the whole string against object names only.
			return Host.ActiveObjects().FirstOrDefault(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Unity throws for a tag that is not defined; this stub returns an empty array.
			return Host.ActiveObjects().Where(o => o.tag == tag).ToArray();
		}

		/// <summary>
		/// Calls the method of that name, whatever its access, on each MonoBehaviour of an active object,
		/// with the value where it takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no behaviour has is skipped silently here, while Unity's default
			// RequireReceiver option logs an error.
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				if (!behaviour.destroyed)
					Host.Call(behaviour, methodName, value);
			}
		}

		internal GameObject CopyInto(Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.active = active;
			copy.layer = layer;
			copy.tag = tag;
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.SetParentLocal(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in transform)
				child.gameObject.CopyInto(copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>Components of this object and its active children.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found)
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.Where(c => !c.destroyed).OfType<T>());
			foreach (Transform child in t) Collect(child, found);
		}

		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal virtual Component Clone()
		{
			// MemberwiseClone copies every field, including private non-serialized ones, and
			// shares lists and arrays with the original; Unity copies only serialized fields and
			// gives the clone its own lists.
			return (Component)MemberwiseClone();
		}

		/// <summary>Fields that point into the copied hierarchy point at the copies, as in Unity.</summary>
		internal void RemapReferences(Dictionary<Object, Object> copies)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.GetValue(this) is Object value && copies.TryGetValue(value, out Object copy))
						field.SetValue(this, copy);
				}
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Wake()
		{
			if (awoken) return;
			awoken = true;
			Host.Call(this, "Awake");
		}

		internal override Component Clone()
		{
			var clone = (MonoBehaviour)base.Clone();
			clone.awoken = false;
			clone.started = false;
			return clone;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Call(this, methodName));
		}

		/// <summary>Runs to the first yield at once, then one step a frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// Whatever the routine yields is ignored and it steps once a frame, so a
			// WaitForSeconds or a nested coroutine does not wait here as it does in Unity.
			var coroutine = new Coroutine(this, routine);
			if (coroutine.Step()) Host.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>False once the routine has ended or its object is gone or inactive.</summary>
		internal bool Step()
		{
			if (routine == null || owner == null || !owner.gameObject.activeInHierarchy) return false;
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return false;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
