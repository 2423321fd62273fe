using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads Scene01, then reads taps, slides, switch-ons, waits, keys, drags and loads from
/// standard input, one a line, and prints the screen after each.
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
			case "slide":
				GameObject g = Active(w.Length > 1 ? w[1] : "");
				Slider slider = g?.GetComponent<Slider>();
				if (slider == null) { if (g != null) Console.WriteLine("no slider on " + g.name); return false; }
				slider.value = Number(w, 2, slider.value);
				break;
			case "enable":
				GameObject on = Active(w.Length > 1 ? w[1] : "");
				if (on == null) return false;
				foreach (MonoBehaviour mb in on.GetComponents<MonoBehaviour>()) mb.enabled = true;
				break;
			default:
				if (w.Length < 2) { Console.WriteLine("unknown command " + w[0]); return false; }
				float[] n = w.Skip(2).Select(x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
				if (!Tap(w[0], w[1], n.Length == 3 ? new object[] { new Vector3(n[0], n[1], n[2]) } : n.Cast<object>().ToArray())) return false;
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

	/// <summary>The active object of that name, a prefab's copy too.</summary>
	static GameObject Active(string name)
	{
		GameObject g = GameObject.Find(name) ?? GameObject.Find(name + "(Clone)");
		if (g == null) Console.WriteLine("no active object " + name);
		return g;
	}

	/// <summary>Calls the public method, whose parameters take these arguments, on the scripts of the active object of that name.</summary>
	static bool Tap(string objectName, string method, object[] args)
	{
		GameObject g = Active(objectName);
		if (g == null) return false;
		foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
		{
			if (!mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(x => x.Name == method && Fits(x.GetParameters(), args))) continue;
			Engine.Call(mb, method, args);
			return true;
		}
		Console.WriteLine("no method " + method + " on " + g.name + " takes " + (args.Length == 0 ? "no arguments" : string.Join(" ", args)));
		return false;
	}

	/// <summary>A number fits a number parameter, three numbers a Vector3.</summary>
	static bool Fits(ParameterInfo[] p, object[] args)
	{
		return p.Length == args.Length && p.Zip(args, (x, a) => a is Vector3 ? x.ParameterType == typeof(Vector3) : !float.IsNaN((float)a) && x.ParameterType.IsPrimitive).All(b => b);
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
