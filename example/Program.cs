using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads Scene01, then reads taps, waits, keys, drags and loads from standard input, one a
/// line, and prints the screen after each.
/// </summary>
public static class Program
{
	const float Step = 1 / 30f;

	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("Scene01");
		Engine.Frame(Step);
		Print();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (!Run(w)) continue;
			Print();
		}
	}

	static bool Run(string[] w)
	{
		float n;
		switch (w[0])
		{
			case "wait":
				for (float t = 0; t < Number(w, 1, 1); t += Step) Engine.Frame(Step);
				return true;
			case "key":
				Engine.Hold(w[1]);
				break;
			case "drag":
				Engine.Touch(new Vector2(100, 360), new Vector2(Number(w, 1, 0), Number(w, 2, 0)));
				break;
			case "load":
				try { Engine.LoadScene(w[1]); }
				catch (ArgumentException e) { Console.WriteLine(e.Message); return false; }
				break;
			default:
				if (w.Length < 2) { Console.WriteLine("unknown command " + w[0]); return false; }
				if (!Tap(w[0], w[1], w.Length > 2 && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out n) ? n : (float?)null)) return false;
				break;
		}
		Frame();
		return true;
	}

	/// <summary>One frame; a scene loaded at its end starts on the next.</summary>
	public static void Frame()
	{
		int loads = Engine.Loads;
		Engine.Frame(Step);
		if (Engine.Loads != loads) Engine.Frame(Step);
	}

	static float Number(string[] w, int i, float fallback)
	{
		return w.Length > i && float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : fallback;
	}

	/// <summary>Calls the public method on the scripts of the active object of that name.</summary>
	static bool Tap(string objectName, string method, float? number)
	{
		GameObject g = GameObject.Find(objectName) ?? GameObject.Find(objectName + "(Clone)");
		if (g == null) { Console.WriteLine("no active object " + objectName); return false; }
		foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (number.HasValue ? 1 : 0));
			if (m == null) continue;
			if (number.HasValue) Engine.Call(mb, method, number.Value); else Engine.Call(mb, method);
			return true;
		}
		Console.WriteLine("no method " + method + " on " + g.name);
		return false;
	}

	/// <summary>Every active object under Canvas or GamePlayUICanvas, with its text, slider value, or (off).</summary>
	static void Print()
	{
		foreach (string root in new[] { "Canvas", "GamePlayUICanvas" })
		{
			GameObject g = GameObject.Find(root);
			if (g != null) Print(g.transform, 0);
		}
	}

	static void Print(Transform t, int depth)
	{
		if (!t.gameObject.activeSelf) return;
		string line = new string(' ', depth * 2) + t.name;
		Text text = t.GetComponent<Text>();
		Slider slider = t.GetComponent<Slider>();
		Button button = t.GetComponent<Button>();
		if (text != null) line += ": \"" + text.text.Replace("\n", " / ") + "\"";
		if (slider != null) line += " = " + slider.value;
		if (button != null && !button.interactable) line += " (off)";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
	}
}
