// Engine stand-in (UnityEngine): the frame loop the host drives, and the engine's static services (input, time, screen, application, log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The engine's part that the host calls: one frame at a time, and where printed lines go.</summary>
	public static class Engine
	{
		internal static HashSet<GameObject> objects = new HashSet<GameObject>();
		internal static List<Component> behaviours = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Where every printed line goes (the console unless the host says otherwise).</summary>
		public static Action<string> Output = Console.WriteLine;

		public static void Print(string line) { Output(line); }

		/// <summary>Makes the object an asset (a prefab): its scripts never run, only its copies'.</summary>
		public static GameObject Prefab(GameObject obj)
		{
			obj.asset = true;
			Unregister(obj);
			return obj;
		}

		/// <summary>Forgets every object and puts time, input, screen and sound back as at launch.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
			Time.Reset();
			Input.mousePosition = new Vector3(); Input.acceleration = new Vector3(); Input.down = Input.up = false;
			Screen.currentResolution = new Resolution { width = 480, height = 800 };
			AudioListener.volume = 1;
			Random.generator = new System.Random(1);
		}

		internal static void Register(GameObject obj)
		{
			objects.Add(obj);
			behaviours.AddRange(obj.components);
			foreach (Transform child in obj.transform.children) Register(child.gameObject);
		}

		static void Unregister(GameObject obj)
		{
			objects.Remove(obj);
			behaviours.RemoveAll(c => c.gameObject == obj);
			foreach (Transform child in obj.transform.children) Unregister(child.gameObject);
		}

		/// <summary>
		/// One frame of 1/60 s: Start for scripts not yet started (in the order they were added), Update,
		/// coroutines, animations, LateUpdate, then the objects given to Destroy go away.
		/// </summary>
		public static void Frame()
		{
			Time.Advance();
			for (int i = 0; i < behaviours.Count; i++)
			{
				Component c = behaviours[i];
				if (c.started || !Runs(c)) continue;
				c.started = true;
				if (c is Animation a) a.AutoPlay(); else Call(c, "Start");
			}
			foreach (Component c in behaviours.ToArray()) if (c.started && Runs(c)) Call(c, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && !c.Step()) coroutines.Remove(c);
			foreach (Component c in behaviours.ToArray()) if (c is Animation a && c.started && Runs(c)) a.Advance(Time.deltaTime);
			foreach (Component c in behaviours.ToArray()) if (c.started && Runs(c)) Call(c, "LateUpdate");
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			Input.down = Input.up = false;
		}

		static bool Runs(Component c)
		{
			return !c.destroyed && (!(c is Behaviour b) || b.enabled) && c.gameObject.activeInHierarchy;
		}

		static void Remove(Object o)
		{
			if (o is GameObject g)
			{
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				Unregister(g);
				MarkDestroyed(g);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				behaviours.Remove(c);
			}
			else o.destroyed = true;
			coroutines.RemoveAll(c => c.owner.destroyed);
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children) MarkDestroyed(child.gameObject);
		}

		static void Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null || m.GetParameters().Length != 0) return;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		/// <summary>An exception out of a script is printed, and the frame goes on, as the engine logs it.</summary>
		internal static void Report(Exception e)
		{
			Print("exception: " + e.GetType().Name + ": " + e.Message);
		}

		// A method of that name declared by the type or a base type, private ones included.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			return methods[(type, name)] = found;
		}
	}

	public static class Input
	{
		/// <summary>Pointer position in screen pixels (set by the host).</summary>
		public static Vector3 mousePosition;
		/// <summary>Device tilt (set by the host).</summary>
		public static Vector3 acceleration;
		internal static bool down, up;

		/// <summary>The host presses (true) or lets go of (false) the pointer for the next frame.</summary>
		public static void SetMouseButton(bool pressed) { if (pressed) down = true; else up = true; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Time
	{
		const float frame = 1f / 60;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get; private set; }
		public static float maximumDeltaTime = 1f / 3;

		internal static void Reset() { time = deltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0; timeScale = 1; maximumDeltaTime = 1f / 3; }

		internal static void Advance()
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			realtimeSinceStartup += frame;
		}
	}

	public static class Screen
	{
		public static Resolution currentResolution = new Resolution { width = 480, height = 800 };
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>Folder for the game's files: the PERSISTENT_DATA_PATH setting, else a folder in the temp directory.</summary>
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "chickcare", "data"); }
		}

		public static void OpenURL(string url) { Engine.Print("url: " + url); }

		/// <summary>Writes a blank placeholder image of the screen into persistentDataPath.</summary>
		public static void CaptureScreenshot(string fileName)
		{
			string path = Path.Combine(persistentDataPath, fileName);
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(path, Texture2D.BlankPng(Screen.currentResolution.width, Screen.currentResolution.height));
			Engine.Print("screenshot: " + path);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
	}
}
