// Stand-in for the engine's player loop: the least host entry a program needs. It builds nothing
// itself; a start builds its objects, Load makes them live, Frame runs one frame and Quit asks the
// run to end. Lifecycle methods are found by name, any visibility, the most derived one winning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		static List<Object> doomed = new List<Object>();
		static List<Invocation> invocations = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool loadingLevel, quitCancelled;
		internal static int frameCount;

		/// <summary>Seconds of game time one frame lasts at time scale 1.</summary>
		public static float frameStep = 1f / 60f;

		/// <summary>Set once Application.Quit has gone through; a host stops running frames.</summary>
		public static bool hasQuit;

		/// <summary>Application.dataPath of this run.</summary>
		public static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");

		/// <summary>The file PlayerPrefs are read from at start and written to by Save.</summary>
		public static string prefsFile
		{
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.Open(value); }
		}

		/// <summary>A new object as a prefab or a bundle holds it: an asset that gets no lifecycle calls.</summary>
		public static GameObject Asset(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		/// <summary>Makes an asset built in code live, as loading the engine scene that held it did.</summary>
		public static void Load(GameObject root)
		{
			root.asset = false;
			Awaken(components.Where(c => c.go.transform.root == root.transform).ToList());
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			loadingLevel = false;
			Time.deltaTime = frameStep * Time.timeScale;
			// What is live at the frame's start takes part in it; what is made during the frame
			// starts in the next one. Of one frame's new components, those created last start first.
			List<Component> live = Live();
			foreach (Component c in Enumerable.Reverse(live))
			{
				if (!c.started && Enabled(c))
				{
					c.started = true;
					Call(c, "Start");
				}
			}
			Each(live, "FixedUpdate");
			Each(live, "Update");
			foreach (Invocation i in invocations.ToList())
			{
				if (i.owner.destroyed) invocations.Remove(i);
				else if (Time.time >= i.due)
				{
					if (i.rate < 0) invocations.Remove(i);
					else i.due += i.rate;
					Call(i.owner, i.method);
				}
			}
			foreach (Routine r in routines.ToList())
			{
				if (r.owner == null || !r.owner.go.live) routines.Remove(r);
				else if (r.Ready()) r.Step();
			}
			Each(live, "LateUpdate");
			Render(live);
			foreach (Object o in doomed.ToList()) Remove(o);
			doomed.Clear();
			Time.time += Time.deltaTime;
			frameCount++;
		}

		// Each enabled camera renders: OnPostRender, then its image effects pass the image along.
		static void Render(List<Component> live)
		{
			foreach (Camera cam in live.OfType<Camera>().Where(c => c.enabled && !c.destroyed))
			{
				List<Component> own = cam.go.components.Where(c => Enabled(c)).ToList();
				foreach (Component c in own) Call(c, "OnPostRender");
				RenderTexture source = new RenderTexture(Screen.width, Screen.height, 24);
				List<Component> effects = own.Where(c => Find(c.GetType(), "OnRenderImage") != null).ToList();
				for (int i = 0; i < effects.Count; i++)
				{
					RenderTexture destination = i == effects.Count - 1 ? cam.targetTexture
						: new RenderTexture(source.width, source.height, 24);
					Call(effects[i], "OnRenderImage", source, destination);
					source = destination;
				}
			}
		}

		static bool Enabled(Component c) { return !(c is Behaviour) || ((Behaviour)c).enabled; }

		static List<Component> Live() { return components.Where(c => c.awoken && !c.destroyed && c.go.live).ToList(); }

		static void Each(List<Component> live, string method)
		{
			foreach (Component c in live)
				if (c.started && Enabled(c) && !c.destroyed) Call(c, method);
		}

		internal static void Awaken(List<Component> list)
		{
			foreach (Component c in list)
			{
				if (c.awoken) continue;
				c.awoken = true;
				Call(c, "Awake");
				if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable");
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(x => x.Name == name);
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static object Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invocations.Add(new Invocation { owner = owner, method = method, due = Time.time + delay, rate = rate });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			routines.Add(r);
			r.Step();
			return r.handle;
		}

		internal static void Destroy(Object obj, bool now)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (now) Remove(obj);
			else doomed.Add(obj);
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
				foreach (Component c in go.components.ToList()) Remove(c);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			Component comp = obj as Component;
			if (comp != null && comp.awoken && comp.go.live)
			{
				if (comp is Behaviour && ((Behaviour)comp).enabled) Call(comp, "OnDisable");
				Call(comp, "OnDestroy");
			}
			obj.destroyed = true;
			if (comp != null)
			{
				comp.go.components.Remove(comp);
				components.Remove(comp);
			}
		}

		internal static void LoadLevel()
		{
			loadingLevel = true;
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null && go.live && !go.kept) doomed.Add(go);
		}

		internal static void Quit()
		{
			quitCancelled = false;
			foreach (Component c in Live()) Call(c, "OnApplicationQuit");
			if (!quitCancelled) hasQuit = true;
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public Coroutine handle = new Coroutine();
			object wait;
			float resumeAt;
			int yieldedFrame;

			public bool Ready()
			{
				if (wait is WaitForSeconds) return Time.time >= resumeAt;
				if (wait is WWW) return ((WWW)wait).isDone;
				if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
				if (wait is Coroutine) return ((Coroutine)wait).done;
				return frameCount > yieldedFrame;
			}

			public void Step()
			{
				while (stack.Count > 0)
				{
					IEnumerator top = stack.Peek();
					bool more;
					try
					{
						more = top.MoveNext();
					}
					catch (Exception e)
					{
						Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
						more = false;
						stack.Clear();
					}
					if (!more)
					{
						if (stack.Count > 0) stack.Pop();
						continue;
					}
					wait = top.Current;
					if (wait is IEnumerator)
					{
						stack.Push((IEnumerator)wait);
						continue;
					}
					if (wait is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)wait).seconds;
					yieldedFrame = frameCount;
					return;
				}
				handle.done = true;
				routines.Remove(this);
			}
		}
	}

	public class YieldInstruction {}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
