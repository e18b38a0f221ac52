// The host's part: turns typed lines into what a player does (taps, keys) and what the physics
// engine reports (triggers, collisions), and shows the screen as text. At least one frame runs after
// each command.
using System;
using System.IO;
using System.Linq;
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
			case "show": Show(); break;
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

	// A tap on a UI button wired to the method; the argument is read as the method's parameter wants.
	static void Click(string[] words)
	{
		var target = Find(words[1]);
		var method = target?.GetComponents<MonoBehaviour>().Select(s => s.GetType().GetMethod(words[2])).FirstOrDefault(m => m != null);
		if (method == null)
		{
			if (target != null)
				Console.WriteLine("No method " + words[2] + " on " + words[1]);
			return;
		}
		Type type = method.GetParameters().FirstOrDefault()?.ParameterType;
		string arg = string.Join(" ", words.Skip(3));
		object value = type == typeof(int) ? int.Parse(arg) : type == typeof(GameObject) ? Find(arg) : arg;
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
		Console.WriteLine("[" + Application.loadedLevelName + "]");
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
}
