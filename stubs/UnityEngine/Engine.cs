// Stand-in for the Unity engine's player loop (UnityEngine): the scene's objects, the lifecycle
// messages found by name, Invoke timers on scaled time, Destroy at the end of the frame, Instantiate
// as a deep copy. No renderer and no physics: the host steps the frames and delivers the triggers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static double now;

		internal class PendingInvoke
		{
			public MonoBehaviour target;
			public string methodName;
			public double due;
			public float repeatRate;
		}

		/// <summary>
		/// One frame of dt seconds: Start for what has not started, Update, the Invokes that fall due,
		/// LateUpdate, then the frame's Destroys.
		/// </summary>
		public static void Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> waiting;
			while ((waiting = Running(b => !b.started)).Count > 0)
			{
				foreach (MonoBehaviour b in waiting) if (!b.started && IsRunning(b)) { b.started = true; Call(b, "Start"); }
			}
			foreach (MonoBehaviour b in Running(b => b.started)) if (IsRunning(b)) Call(b, "Update");
			foreach (PendingInvoke i in invokes.OrderBy(i => i.due).ToArray())
			{
				while (invokes.Contains(i) && i.due <= now)
				{
					if (i.repeatRate > 0f) i.due += i.repeatRate; else invokes.Remove(i);
					Call(i.target, i.methodName);
				}
			}
			foreach (MonoBehaviour b in Running(b => b.started)) if (IsRunning(b)) Call(b, "LateUpdate");
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				DestroyNow(o);
			}
		}

		/// <summary>Ends the scene as quitting does (OnDestroy runs) and starts the clock again.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null) DestroyNow(o);
			objects.Clear();
			invokes.Clear();
			doomed.Clear();
			now = 0;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Input.mousePosition = new Vector3();
		}

		static bool IsRunning(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Running(Predicate<MonoBehaviour> match)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components) if (c is MonoBehaviour b && b.enabled && match(b)) found.Add(b);
			}
			return found;
		}

		internal static void Schedule(MonoBehaviour target, string methodName, float time, float repeatRate)
		{
			invokes.Add(new PendingInvoke { target = target, methodName = methodName, due = now + time, repeatRate = repeatRate });
		}

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		// Awake once when the object first becomes active, OnEnable each time it does while enabled.
		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (ReferenceEquals(b, null) || b.destroyed) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		// Every script of the object hears the message, disabled ones included.
		internal static void Send(GameObject go, string methodName, object value)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Call(c, methodName, value);
		}

		/// <summary>Calls the method of that name on the whole class chain, private ones included.</summary>
		internal static bool Call(Component target, string methodName, object value = null)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				}
				methods[key] = method;
			}
			if (method == null) return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !doomed.Contains(obj)) doomed.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			List<MonoBehaviour> farewells = new List<MonoBehaviour>();
			if (obj is GameObject go)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				Doom(go, farewells);
			}
			else
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				Doom(c, farewells);
			}
			invokes.RemoveAll(i => i.target.destroyed);
			foreach (MonoBehaviour b in farewells) Call(b, "OnDestroy");
		}

		// The whole tree is marked first, so an OnDestroy no longer finds any of it.
		static void Doom(Object obj, List<MonoBehaviour> farewells)
		{
			obj.destroyed = true;
			if (obj is MonoBehaviour b && b.awoken) farewells.Add(b);
			if (!(obj is GameObject go)) return;
			objects.Remove(go);
			go.transform.destroyed = true;
			foreach (Component c in go.components) Doom(c, farewells);
			foreach (Transform child in go.transform.children) Doom(child.gameObject, farewells);
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject o in objects)
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components) if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		/// <summary>
		/// A deep copy of the object's tree. Public and [SerializeField] fields are copied, and those
		/// that point into the copied tree point into the copy.
		/// </summary>
		internal static Object Instantiate(Object original)
		{
			Component component = original as Component;
			GameObject source = ReferenceEquals(component, null) ? (GameObject)original : component.gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			Activate(copy);
			return ReferenceEquals(component, null) ? copy : map[component];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) map[c] = copy.Attach(c.GetType());
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object o) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
			return copy;
		}
	}
}
