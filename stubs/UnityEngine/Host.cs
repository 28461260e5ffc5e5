// Stand-in for the Unity player's frame loop and its static services (Time, Input, Screen, Debug,
// Application, LayerMask). Host is not Unity API: it is the call a host program makes to load a
// level and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The builders that make each level's objects, by level name.</summary>
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		internal static string pendingLevel;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Drops every object and builds the level; every Awake runs after the build.</summary>
		public static void LoadLevel(string name)
		{
			foreach (Transform root in roots.ToList()) DestroyNow(root.gameObject);
			coroutines.Clear();
			toDestroy.Clear();
			DG.Tweening.Tween.all.Clear();
			Physics2D.touching.Clear();
			Application.loadedLevelName = name;
			building = true;
			try { levels[name](); }
			finally { building = false; }
			foreach (Transform root in roots.ToList()) root.gameObject.Awaken();
		}

		/// <summary>
		/// One frame: pending Awakes and Starts, Updates, coroutines, NGUI and DOTween tweens, 2D triggers,
		/// destroys, then a pending level load.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			foreach (Transform root in roots.ToList()) root.gameObject.Awaken();
			foreach (MonoBehaviour behaviour in Running())
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Running())
			{
				if (behaviour.started && Runs(behaviour)) Call(behaviour, "Update");
			}
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (!coroutine.Step()) coroutines.Remove(coroutine);
			}
			foreach (UITweener tweener in Running().OfType<UITweener>())
			{
				if (Runs(tweener)) Guard(tweener.Tick);
			}
			DG.Tweening.Tween.UpdateAll();
			Physics2D.Step();
			foreach (Object obj in toDestroy.ToList()) DestroyNow(obj);
			toDestroy.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Running()
		{
			return ActiveObjects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Every object that is active in the hierarchy, parents before children.</summary>
		internal static IEnumerable<GameObject> ActiveObjects()
		{
			var stack = new Stack<Transform>(Enumerable.Reverse(roots.ToList()));
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (!t.gameObject.activeSelf || t.gameObject.destroyed) continue;
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				go.transform.SetParentLocal(null);
				roots.Remove(go.transform);
				foreach (Component component in go.components) component.destroyed = true;
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		/// <summary>Runs an action; an exception is printed and the frame goes on, as in Unity.</summary>
		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.Log((e is TargetInvocationException t ? t.InnerException : e).ToString()); }
		}

		/// <summary>
		/// Calls the method of that name declared on the behaviour's class or a base class (the most
		/// derived, whatever its access), with the value where it takes one.
		/// </summary>
		internal static object Call(MonoBehaviour behaviour, string methodName, object value = null)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, methodName), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				}
				methods[(type, methodName)] = method;
			}
			if (method == null) return null;
			object[] arguments = new object[0];
			if (method.GetParameters().Length == 1)
			{
				Type parameter = method.GetParameters()[0].ParameterType;
				if (value == null) value = parameter.IsValueType ? Activator.CreateInstance(parameter) : null;
				else if (!parameter.IsInstanceOfType(value)) value = Convert.ChangeType(value, parameter);
				arguments = new[] { value };
			}
			object result = null;
			Guard(() => result = method.Invoke(behaviour, arguments));
			return result;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 60f;
		public static int frameCount;
	}

	public static class Input
	{
		/// <summary>Set by the host.</summary>
		public static Vector3 mousePosition;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>At the end of the frame every object goes and the level's builder runs.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Hidden" };

		/// <summary>Unity's built-in layers and the project's user layer 8, "Hidden"; -1 for another name.</summary>
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}
}
