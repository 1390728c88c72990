// The host's part: registers the game's scenes, loads the first (thump_splash, or the one named)
// and runs frames of the Unity stand-in on commands read from standard input, one to a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Load(args.Length > 0 ? args[0] : "thump_splash");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line)
	{
		var words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "":
				break;
			case "wait":
				Host.Run(Number(rest));
				break;
			case "click":
				var point = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				Input.mousePosition = new Vector3(Number(point[0]), Number(point[1]), 0);
				Tap("mouse 0");
				break;
			case "press":
				Host.Key(rest, true);
				break;
			case "release":
				Host.Key(rest, false);
				break;
			case "key":
				Tap(rest);
				break;
			case "tilt":
				Input.acceleration = new Vector3(0, Number(rest), 0);
				break;
			case "axis":
				Host.axes["Horizontal"] = Number(rest);
				break;
			case "gui":
				Host.labels.ForEach(Console.WriteLine);
				break;
			case "show":
				Show(rest);
				break;
			case "load":
				Application.LoadLevel(rest);
				Host.Frame();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	// Down for one frame, then up.
	static void Tap(string key)
	{
		Host.Key(key, true);
		Host.Frame();
		Host.Key(key, false);
	}

	// As an inspector would: the object's place, then each component's public values of plain types,
	// the names of the objects it links to and the values of a nameless one, such as a material.
	static void Show(string name)
	{
		var target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("no object named " + name);
			return;
		}
		var transform = target.transform;
		Console.WriteLine(name + ": position " + transform.position + ", rotation " + transform.rotation + ", forward " + transform.rotation * Vector3.forward);
		foreach (var component in target.GetComponents(typeof(Component)))
			Console.WriteLine("  " + component.GetType().Name + ": " + Values(component));
	}

	static string Values(object shown)
	{
		var values = new List<string>();
		foreach (var member in shown.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
		{
			var field = member as FieldInfo;
			var property = member as PropertyInfo;
			var type = field?.FieldType ?? (property != null && property.CanRead ? property.PropertyType : null);
			bool plain = type != null && (type.IsValueType || type == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(type));
			if (!plain || member.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour)))
				continue;
			var value = field != null ? field.GetValue(shown) : property.GetValue(shown);
			if (value is UnityEngine.Object linked)
				value = linked.name ?? "{" + Values(linked) + "}";
			values.Add(member.Name + " " + (value ?? "none"));
		}
		return string.Join(", ", values);
	}
}
