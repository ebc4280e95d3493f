// The start: it does the engine's part for the game in src/. It builds the two scenes (Scenes.cs),
// loads the menu, and takes one command a line from standard input (README.md lists them). After
// each command it prints what changed on screen: "+ " for what appeared, "- " for what went.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	static void Main()
	{
		Start();
		string line;
		while (!SceneManager.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>Launches the game: the engine as on a fresh start, then scene 0 and its first frame.</summary>
	public static void Start()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		SceneManager.quit = false;
		SceneManager.scenes = new Action[] { Scenes.Menu, Scenes.Level };
		SceneManager.LoadScene(0);
		SceneManager.Frame();
	}

	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var arg = words.Length > 1 ? words[1] : null;
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "wait":
					Step(null, (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Time.frame));
					break;
				case "enter":
					var entered = Found(GameObject.Find(arg), arg);
					Step(() => SceneManager.Enter(entered), 1);
					break;
				case "exit":
					var left = Found(GameObject.Find(arg), arg);
					Step(() => SceneManager.Exit(left), 1);
					break;
				case "speed":
					Found(GameObject.FindWithTag("Player"), "car").GetComponent<RCC_CarControllerV3>().speed = float.Parse(arg, CultureInfo.InvariantCulture);
					break;
				case "key":
					Input.held.Add(Enum.Parse<KeyCode>(arg));
					Step(null, 1);
					Input.held.Clear();
					break;
				case "show":
					Console.WriteLine(string.Join(Environment.NewLine, Lines(false)));
					break;
				case "where":
					var t = Found(GameObject.Find(arg), arg).transform;
					Console.WriteLine(arg + " " + t.position + " forward " + t.forward);
					break;
				default:
					Press(words[0], arg);
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	static GameObject Found(GameObject found, string name)
	{
		return found ? found : throw new ArgumentException("nothing active is named " + name);
	}

	/// <summary>A button press: the public method of the script, with the number when given.</summary>
	static void Press(string button, string arg)
	{
		var parts = button.Split('.');
		var script = SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == parts[0]);
		if (parts.Length != 2 || script?.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance) == null)
			throw new ArgumentException("no button " + button);
		Step(() => script.Send(parts[1], arg == null ? new object[0] : new object[] { int.Parse(arg) }), 1);
	}

	static void Step(Action act, int frames)
	{
		var before = Lines(true);
		var loads = SceneManager.loads;
		act?.Invoke();
		if (SceneManager.pending >= 0)
		{
			Changes(before);
			before = Lines(true);
		}
		for (; frames > 0 && !SceneManager.quit; frames--)
			SceneManager.Frame();
		if (loads != SceneManager.loads)
		{
			Console.WriteLine("scene " + Application.loadedLevel);
			SceneManager.Frame();
		}
		else
			Changes(before);
	}

	static void Changes(List<string> before)
	{
		var after = Lines(true);
		foreach (var line in before.Except(after))
			Console.WriteLine("- " + line);
		foreach (var line in after.Except(before))
			Console.WriteLine("+ " + line);
	}

	/// <summary>
	/// Every active object, a line each, with its text, fill, the animator's set parameters or
	/// `frozen` for a rigidbody held still: indented under its parent, or with its path.
	/// </summary>
	static List<string> Lines(bool paths)
	{
		var lines = new List<string>();
		foreach (var o in SceneManager.objects.Where(o => o.transform.parent == null && o.activeInHierarchy))
			Walk(o, "", paths, lines);
		return lines;
	}

	static void Walk(GameObject o, string prefix, bool paths, List<string> lines)
	{
		var line = o.name;
		foreach (var c in o.components)
		{
			if (c is Text text)
				line += " \"" + text.text + "\"";
			if (c is Image image && image.enabled)
				line += FormattableString.Invariant($" fill={image.fillAmount:0.00}");
			if (c is Animator animator && animator.set?.Count > 0)
				line += " [" + string.Join(" ", animator.set) + "]";
			if (c is Rigidbody body && body.constraints != RigidbodyConstraints.None)
				line += " frozen";
		}
		lines.Add(prefix + line);
		foreach (var child in o.transform.children.Where(t => t.gameObject.activeSelf))
			Walk(child.gameObject, paths ? prefix + o.name + "/" : prefix + "  ", paths, lines);
	}
}
