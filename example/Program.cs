// The start: does the host's part for the game's scripts. It builds the scenes, loads the one named
// (Splash when none), runs frames and reads commands from standard input until it ends or the game quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from standard input: each line is one command run against the current scene, and
/// results or problems are printed back as plain lines.
/// </summary>
public static class Program
{
	/// <summary>
	/// Reads lines until input ends or Host.quit is set, as Application.Quit does. An exception
	/// from any command is printed and the loop goes on, using the inner exception's message when
	/// there is one, so errors raised inside reflected calls show their own text.
	/// </summary>
	public static void Main(string[] args)
	{
		Scenes.RegisterAll();
		Host.Load(args.Length > 0 ? args[0] : "Splash");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so repeated spaces make no empty words and a blank line
			// gives none, which the check below skips.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0)
					Command(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Command(string[] words)
	{
		// All words after the command, joined with single spaces, so a name with spaces works:
		// "click Level 1" gives "Level 1".
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			// A command that reads words[1] or words[2] throws when that word is missing; Main
			// catches it and prints the message.
			case "wait":
				Host.Run(Number(words[1]));
				break;
			case "click":
				if (!Host.Click(rest))
					Console.WriteLine("nothing to click at " + rest);
				break;
			case "slide":
				if (!Host.Slide(words[1], Number(words[2])))
					Console.WriteLine("no slider " + words[1]);
				break;
			case "mouse":
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "gui":
				// Only the exact form "gui slider V" moves the slider; anything else, even "gui
				// slider" alone, is taken as a button label. Step then runs one frame so OnGUI
				// sees the pending value, and GUI.Button sets guiClickTaken when its label
				// matches.
				bool slide = words.Length == 3 && words[1] == "slider";
				if (slide)
					Host.guiSlider = Number(words[2]);
				else
					Host.guiClick = rest;
				Host.Step();
				if (!slide && !Host.guiClickTaken)
					Console.WriteLine("no OnGUI button " + rest);
				break;
			case "show":
				if (words.Length == 1)
					ShowScene();
				else
					ShowObject(rest);
				break;
			default:
				Console.WriteLine("unknown command " + words[0] + "; commands: wait S, click NAME, slide NAME V, mouse X Y, gui LABEL, gui slider V, show [NAME]");
				break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" read the same under any locale; text that is not a number
	/// throws a FormatException.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>A line per active object, then what OnGUI drew.</summary>
	static void ShowScene()
	{
		Console.WriteLine($"-- {Host.scene} at {Time.time:0.00} s");
		// Each line lists only what differs from a default: position off zero, scale off one,
		// alpha off one, colour off white, and so on.
		foreach (GameObject go in Host.SceneObjects().Where(go => go.activeInHierarchy))
		{
			List<string> parts = new List<string> { go.name };
			Vector3 p = go.transform.position, s = go.transform.localScale;
			if (p.x != 0 || p.y != 0 || p.z != 0)
				parts.Add("at " + p);
			if (s.x != 1 || s.y != 1 || s.z != 1)
				parts.Add("scale " + s);
			if (go.GetComponent<Text>() is Text text)
				parts.Add("\"" + text.text + "\"");
			if (go.GetComponent<Graphic>() is Graphic graphic && graphic.shownAlpha != 1)
				parts.Add($"alpha {graphic.shownAlpha:0.##}");
			if (go.GetComponent<Image>() is Image image)
				parts.Add($"fill {image.fillAmount:0.##}");
			if (go.GetComponent<Renderer>() is Renderer renderer)
			{
				Material material = renderer.sharedMaterial;
				if (!material.color.Equals(Color.white))
					parts.Add("colour " + material.color);
				if (material.mainTexture != null)
					parts.Add("texture " + material.mainTexture.name);
				if (material.mainTextureOffset.x != 0 || material.mainTextureOffset.y != 0)
					parts.Add("offset " + material.mainTextureOffset);
				foreach (var value in material.floats)
					parts.Add($"{value.Key} {value.Value:0.##}");
			}
			if (go.GetComponent<ProgressBarController>() is ProgressBarController bar)
				parts.Add($"bar {bar.Absolute:0.###}");
			if (go.GetComponent<Button>() is Button button && !button.interactable)
				parts.Add("button off");
			if (go.GetComponent<ParticleSystem>() is ParticleSystem particles)
				parts.Add(particles.isPlaying ? "particles playing" : "particles stopped");
			if (go.GetComponent<Light>() is Light light)
				parts.Add($"light {light.intensity:0.#}");
			Console.WriteLine(string.Join(", ", parts));
		}
		foreach (string draw in Host.guiDraws)
			Console.WriteLine("gui " + draw);
	}

	/// <summary>The object's components with their public values.</summary>
	static void ShowObject(string name)
	{
		GameObject go = Host.Find(name);
		if (go == null)
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		foreach (Component c in go.GetComponents<Component>())
		{
			Type type = c.GetType();
			// Fields include inherited public ones, but properties only those the component's own
			// class declares, skipping indexers because they need arguments. For a Transform this
			// gives localPosition, localEulerAngles and localScale, then parent, position,
			// rotation and childCount.
			IEnumerable<string> values = type.GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Select(f => f.Name + " " + Value(f.GetValue(c)))
				.Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where(p => p.GetIndexParameters().Length == 0)
					.Select(p => p.Name + " " + Value(p.GetValue(c))));
			Console.WriteLine(type.Name + ": " + string.Join(", ", values));
		}
	}

	/// <summary>
	/// Order matters: null first, engine objects by name, floats to at most three decimals (0.12345
	/// becomes 0.123), strings quoted, collections by count ("3 items"), anything else by ToString.
	/// </summary>
	static string Value(object value)
	{
		switch (value)
		{
			case null: return "none";
			case UnityEngine.Object o: return o.name;
			case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
			case string s: return "\"" + s + "\"";
			case ICollection list: return list.Count + " items";
			default: return value.ToString();
		}
	}
}
