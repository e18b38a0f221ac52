// The host's part: turns typed lines into what a player does (taps, keys) and what the physics
// engine reports (triggers, collisions), and shows the screen as text. At least one frame runs after
// each command.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static void Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null)
			Do(line);
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		switch (words.FirstOrDefault())
		{
			case null: return;
			case "click": Click(words); break;
			case "key": EngineHost.Press(Enum.Parse<KeyCode>(words[1])); break;
			case "gui": EngineHost.Tap(string.Join(" ", words.Skip(1))); break;
			case "enter": Touch(words, "OnTriggerEnter"); break;
			case "exit": Touch(words, "OnTriggerExit"); break;
			case "hit": Touch(words, "OnCollisionEnter"); break;
			case "wait": frames = Math.Max(1, (int)Math.Round(float.Parse(words[1]) / EngineHost.FrameTime)); break;
			case "show": if (words.Length > 1) Show(string.Join(" ", words.Skip(1))); else Show(); break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
		for (int i = 0; i < frames; i++)
			EngineHost.Frame();
	}

	static GameObject Find(string name)
	{
		var found = GameObject.Find(name);
		if (found == null)
			Console.WriteLine("No active object named " + name);
		return found;
	}

	// A tap on a UI button wired to the method, picked as SendMessage picks it (at most one parameter);
	// the argument is read as that parameter's type. Billing's answers are not buttons.
	static void Click(string[] words)
	{
		if (typeof(IGSSInAppPurchases).GetMethod(words[2]) != null)
		{
			Console.WriteLine(words[2] + " is billing's answer to a purchase, not a button");
			return;
		}
		var target = Find(words[1]);
		var method = target?.GetComponents<MonoBehaviour>().SelectMany(s => s.GetType().GetMethods()).FirstOrDefault(m => m.Name == words[2] && m.GetParameters().Length <= 1);
		if (method == null)
		{
			if (target != null)
				Console.WriteLine("No method " + words[2] + " on " + words[1]);
			return;
		}
		Type type = method.GetParameters().FirstOrDefault()?.ParameterType;
		string arg = string.Join(" ", words.Skip(3));
		object value = arg;
		try
		{
			if (type == typeof(GameObject))
				value = Find(arg);
			else if (type != null && type.IsEnum)
				value = Enum.Parse(type, arg);
			else if (type != null && type != typeof(string))
				value = Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
		{
			Console.WriteLine("Can't read '" + arg + "' as the " + type.Name + " that " + words[2] + " takes");
			return;
		}
		target.SendMessage(words[2], value);
	}

	// OTHER's collider enters or leaves OBJECT's trigger, or the two collide (both are told).
	static void Touch(string[] words, string message)
	{
		GameObject obj = Find(words[1]), other = Find(words[2]);
		if (obj == null || other == null)
			return;
		if (message != "OnCollisionEnter")
			obj.SendMessage(message, other.GetComponentInChildren<Collider>());
		else
		{
			obj.SendMessage(message, new Collision { gameObject = other });
			other.SendMessage(message, new Collision { gameObject = obj });
		}
	}

	public static void Show()
	{
		Console.WriteLine("[" + Application.loadedLevelName + "]" + (RenderSettings.skybox ? " sky: " + RenderSettings.skybox.name : ""));
		foreach (var root in EngineHost.Roots())
			Show(root, 0);
	}

	static void Show(GameObject g, int depth)
	{
		if (!g.activeSelf)
			return;
		var text = g.GetComponent<Text>();
		var image = g.GetComponent<Image>();
		Console.WriteLine(new string(' ', 2 * depth) + g.name + (text != null ? ": " + text.text : "") + (image != null ? " [fill " + image.fillAmount.ToString("0.##") + "]" : ""));
		foreach (Transform child in g.transform)
			Show(child.gameObject, depth + 1);
	}

	// show OBJECT: a line a component, with its public fields and simple properties.
	static void Show(string name)
	{
		var g = Find(name);
		if (g == null)
			return;
		foreach (var component in g.GetComponents<Component>())
		{
			var members = component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
				.Where(m => m.DeclaringType != typeof(UnityEngine.Object) && m.DeclaringType != typeof(Component))
				.OrderBy(m => m.DeclaringType != typeof(Behaviour));
			string line = component.GetType().Name;
			foreach (var member in members)
			{
				object value;
				try
				{
					if (member is FieldInfo field)
						value = field.GetValue(component);
					else if (member is PropertyInfo property && property.CanRead && property.GetIndexParameters().Length == 0)
						value = property.GetValue(component);
					else
						continue;
				}
				catch (TargetInvocationException)
				{
					continue;
				}
				string text = Value(value);
				if (text != null)
					line += " " + member.Name + "=" + text;
			}
			Console.WriteLine(line);
		}
	}

	// Numbers, flags, text and vectors as values, an engine object by its name (a material with its
	// texture); anything else is left out.
	static string Value(object value)
	{
		switch (value)
		{
			case null: return "null";
			case UnityEngine.Object o: return !o ? "null" : o is Material m && m.mainTexture ? m.name + " (" + m.mainTexture.name + ")" : o.name;
			case Quaternion q: return q.eulerAngles.ToString();
			case Vector3 or bool or string or Enum: return value.ToString();
			case IFormattable number: return number.ToString("0.###", CultureInfo.InvariantCulture);
			case IEnumerable list:
				var items = list.Cast<object>().Select(Value).ToList();
				return items.Contains(null) ? null : "[" + string.Join(", ", items) + "]";
			default: return null;
		}
	}
}
