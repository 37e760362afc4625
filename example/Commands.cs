// The example's typed commands: each but `show` runs one frame after it (`wait` and `hold` run
// frames for their time). See the README for the list.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// A button on the example's screen: pressing it calls what its scene wired it to.
public class Button : MonoBehaviour
{
	/// <summary>
	/// The "Type.method" text that Scenes stores for each button; `press` matches it as well as the
	/// object's name, so a button can be found by what it does.
	/// </summary>
	public string wiredTo;
	/// <summary>
	/// Set only by Scenes; `press` and `slide` invoke it directly, with no check that it is set.
	/// </summary>
	internal Action onClick;
}

public static class Commands
{
	/// <summary>
	/// Numbers parse and print the same on any machine culture: "0.5" stays one half, and a comma
	/// is never read as a decimal point.
	/// </summary>
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	/// <summary>
	/// Program calls this before Host.Load, so that the name given on the command line, or "Menu",
	/// has a builder to run.
	/// </summary>
	public static void Setup()
	{
		Host.Register("Menu", Scenes.Menu);
		Host.Register("GamePlay", Scenes.GamePlay);
		Host.Register("Gameover", Scenes.Gameover);
		Host.Register("Prototype", Scenes.Prototype);
	}

	public static void Run(string line)
	{
		// Runs of spaces collapse, so "wait   2" splits into two words; a blank line gives no
		// words and returns before any frame runs.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		switch (w[0])
		{
		case "press":
			// The first button on an active object wins, in Host.Objects order. Rest joins the
			// words with single spaces, so "press LevelSelection.levelSelection 2" matches the
			// wiredTo text of Scenes' second level icon.
			Button button = Active<Button>().FirstOrDefault(b => b.gameObject.name == Rest(w) || b.wiredTo == Rest(w));
			if (button == null)
				Console.WriteLine("no button to press: " + Rest(w));
			else
				button.onClick();
			break;
		case "call":
			// w[1] is "Type.Method" and every word after it is one argument, so "call A.B 1 2"
			// passes two strings for Call to convert.
			Call(w[1], w.Skip(2).ToArray());
			break;
		case "wait":
			// Returns rather than breaks: Frames has already run the frames for this time, and the
			// shared Host.Frame at the end would add one more.
			Frames(Number(w[1]));
			return;
		case "drag":
			Host.Touch(Number(w[1]), Number(w[2]));
			break;
		case "click":
			Host.Click();
			break;
		case "hold":
			// The key must be written as a KeyCode member name, for example "Space", with matching
			// case. It is down for the frames of the given time and is released before the command
			// returns.
			KeyCode key = Enum.Parse<KeyCode>(w[1]);
			Host.Hold(key, true);
			Frames(Number(w[2]));
			Host.Hold(key, false);
			return;
		case "slide":
			// First() throws when no active object has a Slider. The value is set before the
			// Button on the same object is invoked, so the handler Scenes wired there reads the
			// new value.
			Slider slider = Active<Slider>().First();
			slider.value = Number(w[1]);
			slider.GetComponent<Button>().onClick();
			break;
		// Runs no frame, so looking at the scene never moves time.
		case "show":
			if (w.Length > 1)
				Inspect(Rest(w));
			else
				Show();
			return;
		default:
			Console.WriteLine("unknown command: " + w[0]);
			return;
		}
		// Reached by `press`, `call`, `drag`, `click` and `slide`, which each run exactly one
		// frame.
		Host.Frame();
	}

	static string Rest(string[] w)
	{
		return string.Join(" ", w.Skip(1));
	}

	static float Number(string text)
	{
		return float.Parse(text, inv);
	}

	static void Frames(float seconds)
	{
		// The count is worked out from the frame time and rechecked on each pass: 1 second at a
		// deltaTime of 0.02 gives 50 frames. The loop stops early once the game quits.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Host.quit; i++)
			Host.Frame();
	}

	static IEnumerable<T> Active<T>() where T : class
	{
		// Each active object contributes at most its first component of type T, even when it holds
		// several.
		return Host.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null);
	}

	// The object of that name, an active one first.
	public static GameObject Named(string name)
	{
		// OrderBy is stable and false sorts before true, so an active object comes first; among
		// objects equally active, Host.Objects order decides.
		return Host.Objects.OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name);
	}

	// A public method of the first active component of that type, its arguments converted to the
	// parameter types.
	static void Call(string target, string[] args)
	{
		string[] parts = target.Split('.');
		// The type is matched by its short name only, and the first component of that type on an
		// active object is used.
		Component c = Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(k => k.GetType().Name == parts[0]);
		// Overloads are chosen by name and argument count alone, so the first public method with
		// as many parameters as given words is used, whatever its parameter types are.
		MethodInfo method = c?.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
		if (method == null)
		{
			Console.WriteLine("nothing to call: " + target);
			return;
		}
		ParameterInfo[] ps = method.GetParameters();
		object[] values = new object[args.Length];
		for (int i = 0; i < args.Length; i++)
		{
			Type t = ps[i].ParameterType;
			// An object parameter takes the name of an object and gets null if none has that name.
			// A Vector3 is written "x,y,z", as in "1,0,2.5". Any other type goes through
			// Convert.ChangeType.
			if (t == typeof(GameObject))
				values[i] = Named(args[i]);
			else if (t == typeof(Transform))
				values[i] = Named(args[i])?.transform;
			else if (t == typeof(Vector3))
			{
				float[] xyz = args[i].Split(',').Select(Number).ToArray();
				values[i] = new Vector3(xyz[0], xyz[1], xyz[2]);
			}
			else
				values[i] = Convert.ChangeType(args[i], t, inv);
		}
		// Anything the called method throws comes out of Invoke wrapped in a
		// TargetInvocationException.
		method.Invoke(c, values);
	}

	// The scene, its time, each active object as a tree, and what the centre of the main camera
	// sees.
	static void Show()
	{
		Console.WriteLine("scene " + Host.scene + ", time " + Time.time.ToString("F2", inv));
		foreach (GameObject g in Host.Objects)
			if (g.transform.parent == null)
				Tree(g, "");
		Camera main = Camera.main;
		RaycastHit hit;
		// The ray goes through the middle of the screen; with no main camera, or when nothing is
		// hit, this prints "nothing".
		if (main != null && Physics.Raycast(main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2)), out hit))
			Console.WriteLine("centre of view: " + hit.transform.gameObject.name + " at " + hit.point);
		else
			Console.WriteLine("centre of view: nothing");
	}

	static void Tree(GameObject g, string indent)
	{
		// Returning here also skips the whole subtree, so children under an inactive object never
		// print.
		if (!g.activeInHierarchy)
			return;
		string line = indent + g.name + " " + g.transform.position;
		if (g.GetComponent<Text>() is Text text)
			line += " text \"" + text.text + "\"";
		if (g.GetComponent<GUIText>() is GUIText gui)
			line += " text \"" + gui.text + "\"";
		if (g.GetComponent<Camera>() is Camera camera)
			line += " fov " + camera.fieldOfView.ToString("F1", inv);
		Console.WriteLine(line);
		for (int i = 0; i < g.transform.childCount; i++)
			Tree(g.transform.GetChild(i).gameObject, indent + "  ");
	}

	// An object's components with their public values, as an inspector would.
	static void Inspect(string name)
	{
		GameObject g = Named(name);
		if (g == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		// activeSelf is the object's own flag, so an object under an inactive parent can still
		// show "active True".
		Console.WriteLine(g.name + " active " + g.activeSelf + ", tag " + g.tag + ", position " + g.transform.position + ", forward " + g.transform.forward);
		foreach (Component c in g.GetComponents<Component>())
		{
			// Only public instance fields are listed, not properties; "name" is left out because
			// it repeats the object's name.
			List<string> values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.Name != "name")
				.Select(f => f.Name + " " + Value(f.GetValue(c))).ToList();
			if (c is Behaviour b)
				values.Insert(0, "enabled " + b.enabled);
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	/// <summary>
	/// The checks run in order. An array is printed element by element through this same method,
	/// and Color is caught before the general IFormattable case. A destroyed engine object tests
	/// false and prints "null", and a component prints as the name of its object.
	/// </summary>
	static string Value(object v)
	{
		if (v is Array a)
			return "[" + string.Join(", ", a.Cast<object>().Select(Value)) + "]";
		if (v is Material m)
			return (m.name + " " + (m.mainTexture?.name ?? "none")).Trim();
		if (v is Color color)
			return color.ToString();
		if (v is IFormattable f)
			return f.ToString(null, inv);
		if (v == null || (v is UnityEngine.Object o && !o))
			return "null";
		return v is Component c ? c.gameObject.name : v.ToString();
	}
}
