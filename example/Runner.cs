// The host's input: plays an input script (commands in shared/DESIGN.md) on the scene, one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each pointer command moves the pointer, sets Input and then runs frames, so the game reads the
/// new input during the frame that follows.
/// </summary>
public class Runner
{
	readonly Scene scene;
	/// <summary>
	/// The last pointer point in world units, z dropped; it starts at zero and is where "move"
	/// starts from.
	/// </summary>
	Vector3 pointer;

	public Runner(Scene scene) { this.scene = scene; }

	public void Run(IEnumerable<string> lines)
	{
		foreach (string line in lines)
		{
			// Text after '#' is dropped and blank lines are skipped, so "frames 10 # wait" runs
			// "frames 10".
			string command = line.Split('#')[0].Trim();
			if (command.Length > 0) Do(command);
		}
	}

	public void Do(string command)
	{
		// Runs of spaces count as one separator; a command with too few words throws when a
		// missing word is read.
		string[] w = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "frames": Frames(int.Parse(w[1])); break;
			// Words after the third are joined into one string argument, e.g. "send a/b Say hello
			// world" sends "hello world"; with no fourth word the argument is null.
			case "send": Object(w[1]).SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
			case "press":
				GameObject held = Object(w[1]);
				Point(held.transform.position);
				// An inactive object is not recorded as pressed, so a later "release" finds null
				// and sends nothing.
				tk2dUIManager.Instance.pressedObject = held.activeInHierarchy ? held : null;
				Input.SetMouseButton(true);
				if (w.Length > 2) held.SendMessage(w[2]);
				Frames(1);
				break;
			case "down":
				Point(new Vector3(Number(w[1]), Number(w[2])));
				Input.SetMouseButton(true);
				Frames(1);
				break;
			case "move":
				Vector3 from = pointer, to = new Vector3(Number(w[1]), Number(w[2]));
				// Linear steps from the old pointer, one frame each: from (0,0) to (2,4) in 2
				// steps gives (1,2) and then (2,4); a step count of 0 runs no frames and leaves
				// the pointer in place.
				int steps = w.Length > 3 ? int.Parse(w[3]) : 1;
				for (int i = 1; i <= steps; i++)
				{
					Point(from + (to - from) * ((float)i / steps));
					Frames(1);
				}
				break;
			case "release":
				// The pressed object is read before it is cleared, so the release message still
				// reaches it.
				GameObject released = tk2dUIManager.Instance.pressedObject;
				tk2dUIManager.Instance.pressedObject = null;
				Input.SetMouseButton(false);
				if (w.Length > 1 && released != null) released.SendMessage(w[1]);
				Frames(1);
				break;
			// Tilt only sets Input.acceleration; no frame runs until a later command runs one.
			case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
			case "print": Engine.Print(Describe(w[1])); break;
			default: throw new FormatException("unknown command: " + command);
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	GameObject Object(string path)
	{
		GameObject obj = scene.Find(path);
		if (obj == null) throw new ArgumentException("no object at " + path);
		return obj;
	}

	// The pointer at a world point, as screen pixels for Input.
	void Point(Vector3 world)
	{
		pointer = new Vector3(world.x, world.y);
		Vector3 cam = scene.roots["cam"].transform.position;
		// 100 pixels per world unit with the camera at the screen centre: world x 1, camera x 0
		// and width 800 give 100 + 400 = 500.
		Input.mousePosition = new Vector3((world.x - cam.x) * 100 + Screen.currentResolution.width / 2f, (world.y - cam.y) * 100 + Screen.currentResolution.height / 2f);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// One line: active or not, world position, and each component's public state.
	string Describe(string path)
	{
		GameObject obj = Object(path);
		var parts = new List<string> { path + ":", obj.activeInHierarchy ? "active" : "inactive", obj.transform.position.ToString() };
		foreach (Component c in obj.GetComponents(typeof(Component)))
		{
			if (c is Transform) continue;
			var state = new List<string>();
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// Members inherited from Component, UnityEngine.Object and object are skipped, so
				// only the script's own state is listed.
				if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object) || m.DeclaringType == typeof(object)) continue;
				object value;
				// Indexed properties, methods and events are skipped; only fields and plain
				// properties are read.
				if (m is FieldInfo f) value = f.GetValue(c);
				else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0) value = p.GetValue(c);
				else continue;
				state.Add(m.Name + "=" + Show(value));
			}
			parts.Add(c.GetType().Name + "{" + string.Join(", ", state) + "}");
		}
		return string.Join(" ", parts);
	}

	static string Show(object value)
	{
		// Unity objects show their name, or "null" when Unity's == says they are gone; collections
		// other than strings are shown item by item through Show; floats keep at most three
		// decimals, so 0.33333 gives "0.333" and 2.0 gives "2".
		string s = value is UnityEngine.Object o ? (o == null ? "null" : o.name)
			: value is IEnumerable e && !(value is string) ? "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]"
			: value is float x ? x.ToString("0.###", CultureInfo.InvariantCulture)
			: Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null";
		// Anything longer than 80 characters is cut to 77 plus "...", which keeps each printed
		// line bounded.
		return s.Length > 80 ? s.Substring(0, 77) + "..." : s;
	}
}
