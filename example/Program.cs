// The start: does the Unity engine's part as host. It builds each scene (Scenes), runs the frames
// and turns the commands typed on standard input into touches, keys and physics events.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Program's float.Parse and int.Parse calls pass no culture, so the invariant culture
		// makes "0.5" parse the same way on every machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// This is set before the first frame because Frame.Run hands each level recorded by
		// Application.LoadLevel to this builder, after the old objects are destroyed.
		Frame.sceneBuilder = Scenes.Build;
		Scenes.Build("startUpScene");
		Frame.Run();
		string line;
		// Reading stops at the end of input, at a line that trims to "quit", or once a script has
		// called Application.Quit.
		while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	/// <summary>
	/// Runs one command; each but show and screen runs a frame after it.
	/// </summary>
	public static void Run(string line)
	{
		// Runs of spaces give no empty words, so a blank line returns before any frame runs.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// Object names that contain spaces survive the rejoin: "show Main Camera" gives rest "Main
		// Camera".
		string rest = string.Join(" ", words.Skip(1));
		int frames = 1;
		// Only collide and trigger set this, and Frame.Run calls it once per frame, after Start
		// and before Update.
		Action physics = null;
		try
		{
			switch (words[0])
			{
				case "click": GUI.click = Point(words); break;
				case "hold": GUI.held = Point(words); break;
				case "release": GUI.held = null; break;
				case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(rest)); break;
				case "axis": Input.axes[words[1]] = float.Parse(words[2]); break;
				case "collide":
					GameObject hit = Named(rest);
					physics = () => hit.SendMessage("OnCollisionEnter", new Collision());
					break;
				case "trigger":
					// All words but the last name the car, and the last word names the other
					// object: "trigger PlayerCar 3" sends the collider of checkpoint "3" to
					// PlayerCar.
					GameObject car = Named(Before(words, 1));
					Collider other = Named(words[^1]).collider;
					physics = () => car.SendMessage("OnTriggerEnter", other);
					break;
				case "send": Named(Before(words, 1)).SendMessage(words[^1]); break;
				// "set Main Camera damping 5" splits into object "Main Camera", member "damping"
				// and value "5".
				case "set": Set(Named(Before(words, 2)), words[^2], words[^1]); break;
				case "load":
					if (!Scenes.Has(rest))
						throw new ArgumentException("no scene " + rest);
					// LoadLevel only records the level; the scene is swapped at the end of the
					// frame that runs next.
					Application.LoadLevel(rest);
					break;
				// This runs the given count of frames with no other input, and "frames 0" runs
				// none.
				case "frames": frames = int.Parse(rest); break;
				case "show": Show(Named(rest)); return;
				case "screen": GUI.drawn.ForEach(Console.WriteLine); return;
				default: Console.WriteLine("unknown command " + words[0]); return;
			}
		}
		catch (Exception e)
		{
			// Errors from parsing, from missing words (index out of range) and from Named are
			// printed here, and no frame runs; reflection wraps a script's exception, so its inner
			// message is the one shown.
			Console.WriteLine((e.InnerException ?? e).Message);
			return;
		}
		for (int i = 0; i < frames && !Application.quit; i++)
			Frame.Run(physics);
	}

	static Vector3? Point(string[] words)
	{
		return new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
	}

	static Vector3 Vector(string text)
	{
		// "1,2,3" gives (1, 2, 3); fewer than three parts throws, and Run catches that.
		float[] xyz = text.Split(',').Select(float.Parse).ToArray();
		return new Vector3(xyz[0], xyz[1], xyz[2]);
	}

	static string Before(string[] words, int last)
	{
		// This skips the command word and the given count of last words: for "set Main Camera
		// damping 5" with last 2, Take(5 - 1 - 2) keeps "Main Camera".
		return string.Join(" ", words.Skip(1).Take(words.Length - 1 - last));
	}

	static GameObject Named(string name)
	{
		// The search covers every object, active or not, unlike GameObject.Find.
		return Frame.objects.Find(go => go.name == name) ?? throw new ArgumentException("no object " + name);
	}

	static void Set(GameObject go, string member, string text)
	{
		// The first component, in the order added, that has a public field or a writable property
		// of that name takes the value, and later components are not touched.
		foreach (Component component in go.GetComponents<Component>())
		{
			FieldInfo field = component.GetType().GetField(member);
			PropertyInfo property = component.GetType().GetProperty(member);
			Type type = field?.FieldType ?? (property != null && property.CanWrite ? property.PropertyType : null);
			if (type == null)
				continue;
			// Vector3 values are written as x,y,z; other types go through Convert.ChangeType, so
			// "5" becomes 5f for a float field.
			object value = type == typeof(Vector3) ? Vector(text) : Convert.ChangeType(text, type);
			if (field != null)
				field.SetValue(component, value);
			else
				property.SetValue(component, value);
			return;
		}
		Console.WriteLine("no member " + member + " on " + go.name);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeSelf ? " active" : " inactive") + " at " + go.transform.position);
		foreach (Component component in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			Console.WriteLine("  " + component.GetType().Name);
			// Static fields are listed too, so a shared value such as the camera's distance shows
			// on each instance.
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				if (field.DeclaringType != typeof(UnityEngine.Object))
					Console.WriteLine("    " + field.Name + " = " + Text(field.GetValue(component)));
			}
		}
	}

	static string Text(object value)
	{
		// Strings are IEnumerable of chars, so they are excluded here; arrays print as [a, b],
		// with each element passed through Text again.
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
		return value == null ? "null" : value.ToString();
	}
}
