// Stand-in for the Unity player loop: messages by name, the frame loop, coroutines, Invoke and scene loading.
// Engine is the host's side of it: the player fills the build list and the assets, then steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public struct Timed
		{
			public MonoBehaviour owner;

			public string method;

			public float time;

			public Action action;
		}

		public const float FrameTime = 1f / 60f;

		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();

		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static readonly List<string> log = new List<string>();

		public static bool buildingAssets;

		public static bool quit;

		internal static int frame;

		public static int loadedLevel;

		public static int drawnLevel;

		internal static bool building;

		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<Object> destroyQueue = new List<Object>();

		internal static readonly List<Timed> invokes = new List<Timed>();

		private static readonly List<Coroutine> coroutines = new List<Coroutine>();

		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		private static int pendingLoad = -1;

		private static int pendingFrame;

		private static AsyncOperation pendingOperation;

		public static IEnumerable<GameObject> Live()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).ToArray();
		}

		public static MonoBehaviour[] Behaviours()
		{
			return Engine.Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToArray();
		}

		public static void Later(float seconds, Action action)
		{
			Engine.invokes.Add(new Timed { action = action, time = Time.realtimeSinceStartup + seconds });
		}

		internal static MethodInfo Method(Type type, string name, int argc)
		{
			string key = type.FullName + "." + name + "/" + argc;
			MethodInfo found;
			if (!Engine.methods.TryGetValue(key, out found))
			{
				for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
				}
				Engine.methods[key] = found;
			}
			return found;
		}

		internal static object Invoke(MonoBehaviour target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		public static bool Call(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo method = Engine.Method(target.GetType(), name, args.Length);
			if (method == null && args.Length > 0)
			{
				method = Engine.Method(target.GetType(), name, 0);
				args = new object[0];
			}
			if (method == null)
			{
				return false;
			}
			IEnumerator routine = Engine.Invoke(target, method, args) as IEnumerator;
			if (routine != null)
			{
				Engine.StartCoroutine(target, routine);
			}
			return true;
		}

		internal static void Send(GameObject target, string name, object[] args, bool optional)
		{
			bool received = false;
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
			{
				received |= Engine.Call(b, name, args ?? new object[0]);
			}
			if (!received && !optional)
			{
				Debug.LogError("SendMessage " + name + " has no receiver!");
			}
		}

		internal static void Broadcast(GameObject target, string name)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray())
			{
				Engine.Call(b, name);
			}
			foreach (Transform child in target.transform.children.ToArray())
			{
				Engine.Broadcast(child.gameObject, name);
			}
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Engine.Call(b, "Awake");
		}

		internal static void Wake(GameObject g)
		{
			if (Engine.building || g.asset || !g.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
			{
				Engine.Awake(b);
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				Engine.Wake(child.gameObject);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			Engine.coroutines.Add(co);
			Engine.Advance(co);
			return co;
		}

		private static bool Ready(Coroutine co)
		{
			object wait = co.current;
			if (wait == null)
			{
				return co.frame < Engine.frame;
			}
			if (wait is WaitForSeconds)
			{
				return Time.time >= co.until;
			}
			if (wait is AsyncOperation)
			{
				return ((AsyncOperation)wait).isDone;
			}
			if (wait is WWW)
			{
				return ((WWW)wait).isDone;
			}
			return !(wait is Coroutine) || ((Coroutine)wait).done;
		}

		private static void Advance(Coroutine co)
		{
			co.frame = Engine.frame;
			try
			{
				if (!co.routine.MoveNext())
				{
					co.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				co.done = true;
				return;
			}
			co.current = co.routine.Current;
			if (co.current is WaitForSeconds)
			{
				co.until = Time.time + ((WaitForSeconds)co.current).seconds;
			}
			else if (co.current is IEnumerator)
			{
				co.current = Engine.StartCoroutine(co.owner, (IEnumerator)co.current);
			}
		}

		private static void RunTimers()
		{
			foreach (Coroutine co in Engine.coroutines.ToArray())
			{
				if (co.owner == null || !co.owner.gameObject.activeInHierarchy)
				{
					co.done = true;
				}
				else if (Engine.Ready(co))
				{
					Engine.Advance(co);
				}
			}
			Engine.coroutines.RemoveAll(co => co.done);
			foreach (Timed t in Engine.invokes.ToArray())
			{
				bool due = t.action != null ? t.time <= Time.realtimeSinceStartup : t.time <= Time.time;
				if (!due)
				{
					continue;
				}
				Engine.invokes.Remove(t);
				if (t.action != null)
				{
					t.action();
				}
				else if (t.owner != null)
				{
					Engine.Call(t.owner, t.method);
				}
			}
		}

		public static void Step()
		{
			Engine.frame++;
			// Each Step counts exactly one sixtieth of a second on both clocks whatever wall time
			// passed, unlike Unity, which measures real frame time; at timeScale 0.5, Time.time
			// gains about 0.0083 per Step while realtimeSinceStartup gains about 0.0167.
			Time.realtimeSinceStartup += Engine.FrameTime;
			Time.deltaTime = Engine.FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Engine.Behaviours().Where(b => b.awoken && !b.started))
			{
				b.started = true;
				Engine.Call(b, "Start");
			}
			if (Time.deltaTime > 0f)
			{
				Physics.Step(Time.deltaTime);
			}
			foreach (MonoBehaviour b in Engine.Behaviours().Where(b => b.started))
			{
				Engine.Call(b, "Update");
			}
			Engine.RunTimers();
			foreach (MonoBehaviour b in Engine.Behaviours().Where(b => b.started))
			{
				Engine.Call(b, "LateUpdate");
			}
			GUI.items.Clear();
			Engine.drawnLevel = Engine.loadedLevel;
			// OnGUI runs once per started behaviour per Step, unlike Unity, which calls it several
			// times a frame for layout, repaint and input events.
			foreach (MonoBehaviour b in Engine.Behaviours().Where(b => b.started))
			{
				GUI.Begin();
				Engine.Call(b, "OnGUI");
			}
			Input.EndFrame();
			Engine.EndFrame();
		}

		private static void EndFrame()
		{
			foreach (Object o in Engine.destroyQueue.ToArray())
			{
				Engine.DestroyNow(o);
			}
			Engine.destroyQueue.Clear();
			if (Engine.pendingLoad >= 0 && Engine.frame > Engine.pendingFrame)
			{
				int index = Engine.pendingLoad;
				Engine.pendingLoad = -1;
				Engine.LoadScene(index);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
			{
				return;
			}
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToArray())
				{
					Engine.DestroyNow(child.gameObject);
				}
				if (g.activeInHierarchy)
				{
					Engine.Broadcast(g, "OnDisable");
				}
				Engine.Broadcast(g, "OnDestroy");
				foreach (Component c in g.components)
				{
					c.destroyed = true;
				}
				g.transform.SetParentRaw(null);
				Engine.objects.Remove(g);
			}
			else
			{
				MonoBehaviour b = o as MonoBehaviour;
				if (b != null && b.awoken)
				{
					Engine.Call(b, "OnDisable");
					Engine.Call(b, "OnDestroy");
				}
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		internal static int SceneIndex(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.Key == name);
			if (index < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			}
			return index;
		}

		internal static AsyncOperation RequestLoad(int index)
		{
			Engine.pendingLoad = index;
			Engine.pendingFrame = Engine.frame;
			Engine.pendingOperation = new AsyncOperation();
			return Engine.pendingOperation;
		}

		public static void LoadScene(int index)
		{
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null && !g.keep).ToArray())
			{
				Engine.DestroyNow(g);
			}
			Engine.loadedLevel = index;
			Engine.building = true;
			try
			{
				Engine.scenes[index].Value();
			}
			finally
			{
				Engine.building = false;
			}
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null).ToArray())
			{
				Engine.Wake(g);
			}
			foreach (MonoBehaviour b in Engine.Behaviours())
			{
				Engine.Call(b, "OnLevelWasLoaded", index);
			}
			if (Engine.pendingOperation != null)
			{
				Engine.pendingOperation.isDone = true;
				Engine.pendingOperation.progress = 1f;
				Engine.pendingOperation = null;
			}
		}

		public static void Reset()
		{
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null).ToArray())
			{
				Engine.DestroyNow(g);
			}
			Engine.destroyQueue.Clear();
			Engine.invokes.Clear();
			Engine.coroutines.Clear();
			Engine.log.Clear();
			Engine.pendingLoad = -1;
			Engine.quit = false;
			Time.timeScale = 1f;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;

		internal IEnumerator routine;

		internal object current;

		internal float until;

		internal int frame;

		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;

		public float progress;
	}

	public static class Time
	{
		public static float deltaTime;

		public static float time;

		public static float realtimeSinceStartup;

		public static float timeScale = 1f;
	}

	public enum RuntimePlatform
	{
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform
		{
			// The platform is always LinuxPlayer, unlike Unity, which reports the device the
			// player runs on.
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static int loadedLevel
		{
			get { return Engine.loadedLevel; }
		}

		public static string loadedLevelName
		{
			get { return Engine.scenes[Engine.loadedLevel].Key; }
		}

		public static int levelCount
		{
			get { return Engine.scenes.Count; }
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestLoad(index);
		}

		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index >= 0)
			{
				Engine.RequestLoad(index);
			}
		}

		public static void OpenURL(string url)
		{
			// The URL is only logged, unlike Unity, which opens it.
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			// Quit only logs and raises the quit flag for the host, unlike a Unity player, which
			// shuts down.
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// Messages go to Engine.log, unlike Unity, which writes them to the console and the
			// player log.
			Engine.log.Add(Convert.ToString(message));
		}

		public static void LogWarning(object message)
		{
			Engine.log.Add("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Engine.log.Add("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			// Only the exception's type name, message and first stack trace line are kept, unlike
			// Unity, which logs the full trace.
			Engine.log.Add(exception.GetType().Name + ": " + exception.Message + " " + exception.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return Engine.RequestLoad(sceneBuildIndex);
		}
	}
}
