using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loads the level named on the command line, then passes on the learner's input, a line each
/// from standard input, and prints every label left on screen.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Levels.Register();
		Host.LoadLevel(args.Length > 0 ? args[0] : "prueba");
		string line;
		while ((line = Console.ReadLine()) != null) Learner.Do(line);
		foreach (string label in Learner.Labels()) Console.WriteLine(label);
	}
}

/// <summary>What a learner does: wait, move and press the mouse, point at and send UI events to objects.</summary>
public static class Learner
{
	static GameObject held;

	public static void Do(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		switch (words[0])
		{
			case "wait":
				Frames(Number(words[1]), Input.mousePosition);
				break;
			case "mouse":
				Frames(words.Length > 3 ? Number(words[3]) : 0f, new Vector3(Number(words[1]), Number(words[2]), 0f));
				break;
			case "press":
				held = Named(words[1]);
				if (held != null) held.SendMessage("OnMouseDown");
				break;
			case "release":
				if (held != null) held.SendMessage("OnMouseUp");
				held = null;
				break;
			case "hover":
				GameObject over = Named(words[1]);
				UICamera.lastHit = new RaycastHit { collider = over != null ? over.GetComponent<Collider>() : null };
				break;
			default:
				GameObject target = Named(words[0]);
				if (target != null && words.Length > 1) target.SendMessage(words[1], words.Length > 2 ? Argument(words[2]) : null);
				break;
		}
	}

	/// <summary>The name and text of every active label that isn't faded out (labels are untagged).</summary>
	public static IEnumerable<string> Labels()
	{
		return GameObject.FindGameObjectsWithTag("Untagged").Select(o => o.GetComponent<UILabel>())
			.Where(l => l != null && l.alpha > 0f).Select(l => l.name + ": " + l.text);
	}

	/// <summary>Runs frames for that time, the pointer moving on to the place; a held button drags each frame.</summary>
	static void Frames(float seconds, Vector3 to)
	{
		Vector3 from = Input.mousePosition;
		int frames = Mathf.RoundToInt(seconds / Time.deltaTime);
		if (frames == 0) Input.mousePosition = to;
		for (int i = 1; i <= frames; i++)
		{
			Input.mousePosition = Vector3.Lerp(from, to, (float)i / frames);
			if (held != null) held.SendMessage("OnMouseDrag");
			Host.Frame();
		}
	}

	static GameObject Named(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null) Console.WriteLine("no active object " + name);
		return found;
	}

	static object Argument(string word)
	{
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) return number;
		if (bool.TryParse(word, out bool flag)) return flag;
		return Named(word);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
