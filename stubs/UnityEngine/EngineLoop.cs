// Stand-in for the Unity player's frame loop (not Unity API): the registry of live GameObjects, Start/Update/
// LateUpdate, Invoke, coroutines, the Destroy queue and Application.LoadLevel. The player and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		sealed class Invocation { public MonoBehaviour target; public string method; public float due, repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();

		public static Action<string> SceneLoader;
		public static IEnumerable<GameObject> RootObjects { get { return objects.Where(g => g.transform.parent == null).ToArray(); } }
		internal static GameObject[] AllObjects { get { return objects.ToArray(); } }

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Unregister(GameObject go) { objects.Remove(go); }
		internal static void Track(Behaviour b) { behaviours.Add(b); }
		internal static void Forget(Behaviour b)
		{
			behaviours.Remove(b);
			invokes.RemoveAll(i => i.target == (object)b);
			foreach (Coroutine c in coroutines) if (c.owner == (object)b) c.done = true;
		}

		public static void RunFrame()
		{
			// input delivered between frames (player, tests) belongs to the frame that ended: its Destroy calls land first
			RunDestroyQueue();
			Time.Advance();
			Behaviour[] list = behaviours.ToArray();
			foreach (Behaviour b in list)
				if (b.live && !b.started && !b.destroyed) { b.started = true; Magic.Call(b, "Start", null); }
			// FixedUpdate runs exactly once per frame here, while Unity runs it zero, one or
			// several times per frame on its fixed timestep.
			foreach (Behaviour b in list) if (b.live && b.started && !b.destroyed) Magic.Call(b, "FixedUpdate", null);
			Physics.StepTriggers();
			foreach (Behaviour b in list) if (b.live && b.started && !b.destroyed) Magic.Call(b, "Update", null);
			RunInvokes();
			StepCoroutines(false);
			foreach (Behaviour b in list) if (b.live && b.started && !b.destroyed) Magic.Call(b, "LateUpdate", null);
			StepCoroutines(true);
			RunDestroyQueue();
			if (Application.pendingLevel != null) LoadLevelNow();
		}

		public static void Reset()
		{
			// objects made while others are destroyed (an OnDestroy asking a timer) go too
			while (RootObjects.Any()) foreach (GameObject go in RootObjects) go.DestroyNow();
			objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
			Application.pendingLevel = null;
			Application.quitRequested = false;
			Time.Reset();
			Input.Reset();
		}

		static void LoadLevelNow()
		{
			string level = Application.pendingLevel;
			Application.pendingLevel = null;
			foreach (GameObject go in RootObjects) if (!go.keepOnLoad) go.DestroyNow();
			Application.loadedLevelName = level;
			SceneLoader?.Invoke(level);
		}

		internal static void QueueDestroy(Object obj, float delay) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }
		static void RunDestroyQueue()
		{
			var due = destroyQueue.Where(p => p.Value <= Time.time).ToList();
			destroyQueue.RemoveAll(p => p.Value <= Time.time);
			foreach (var p in due) if (p.Key) p.Key.DestroyNow();
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.time + delay, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(i => i.target == (object)target && (method == null || i.method == method));
		}
		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.time || !invokes.Contains(i)) continue;
				if (i.repeat < 0f) invokes.Remove(i); else i.due += Math.Max(i.repeat, 1e-4f);
				if (i.target) Magic.Call(i.target, i.method, null); else invokes.Remove(i);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			c.Step();
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)owner && match(c)) c.done = true;
		}
		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && (!c.owner || !c.owner.gameObject.activeInHierarchy)) c.done = true;
				if (!c.done && c.Ready(endOfFrame)) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				if (t != null) return t;
			}
			return null;
		}
	}

	// Unity calls its message methods (Awake, Start, Update, OnClick, ...) by name, public or not: found by reflection.
	static class Magic
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
			found = list.ToArray();
			cache[(type, name)] = found;
			return found;
		}

		// Calls the method if the object has it; exceptions are logged like Unity does, and the caller goes on.
		public static bool Call(object target, string name, object arg)
		{
			MethodInfo[] methods = Find(target.GetType(), name);
			if (methods.Length == 0) return false;
			try { Run(target, methods, arg); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}

		public static object Invoke(object target, string name, object arg)
		{
			MethodInfo[] methods = Find(target.GetType(), name);
			return methods.Length == 0 ? null : Run(target, methods, arg);
		}

		static object Run(object target, MethodInfo[] methods, object arg)
		{
			MethodInfo m = arg == null ? methods.FirstOrDefault(x => x.GetParameters().Length == 0)
				: methods.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg));
			m = m ?? methods[0];
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return m.Invoke(target, null);
			object value = arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
			return m.Invoke(target, new[] { value });
		}
	}
}
