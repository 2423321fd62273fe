using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as example/ joins it: its scenes and prefabs, frames of 1/30 s, taps as calls.</summary>
static class Game
{
	const float Step = 1 / 30f;

	/// <summary>A new player: no saved values, the flags of a fresh launch.</summary>
	public static void Fresh()
	{
		PlayerPrefs.DeleteAll();
		GameRecord.gameStarts = GameRecord.gameFailed = GameRecord.gameCompleted = GameRecord.gamePaused = false;
		GameRecord.storeFlag = GameRecord.levelflag = GameRecord.Swapflag = GameRecord.GamePlayed = false;
		GameRecord.HeliFlag = GameRecord.TankFlag = GameRecord.isZoomed = false;
		GameRecord.Intimecompleted = GameRecord.RateUsFlag = true;
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Engine.QuitRequested = false;
	}

	/// <summary>Loads a scene and runs its first frame.</summary>
	public static void Load(string scene)
	{
		Scenes.Register();
		Engine.LoadScene(scene);
		Frame();
	}

	/// <summary>A new player on the menu.</summary>
	public static void Menu() { Fresh(); Load("Scene01"); }

	/// <summary>A new player in PlayGame at that level and mission, the objective tapped.</summary>
	public static void Play(int level, int mission = 1)
	{
		Fresh();
		GameRecord.SelectedLevel = level;
		GameRecord.OpenedLevel = level;
		GameRecord.SelectedMission = mission;
		Load("PlayGame");
		Tap<Objective>(o => o.tapButton());
	}

	public static void Frame()
	{
		Engine.Errors.Clear();
		Program.Frame();
		if (Engine.Errors.Count > 0) throw new Exception("a script threw", Engine.Errors[0]);
	}

	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Step) Frame();
	}

	/// <summary>Calls a handler of the first active T, as its button does, then runs a frame.</summary>
	public static void Tap<T>(Action<T> tap) where T : Object
	{
		tap(Find<T>());
		Frame();
	}

	public static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
	public static int Count<T>() where T : Object { return Object.FindObjectsOfType<T>().Length; }

	/// <summary>The active screen or object of that name, a prefab's copy too.</summary>
	public static GameObject Shown(string name) { return GameObject.Find(name) ?? GameObject.Find(name + "(Clone)"); }

	public static string Text(string name) { return Shown(name).GetComponent<Text>().text; }

	public static soundManager Sound { get { return GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>(); } }

	/// <summary>The screen built from a registered prefab, put under Canvas as the menus do.</summary>
	public static GameObject Open(string prefab, string canvas = "Canvas")
	{
		GameObject g = (GameObject)Object.Instantiate(Resources.Load(prefab), Vector3.zero, Quaternion.identity);
		g.transform.parent = GameObject.Find(canvas).transform;
		Frame();
		return g;
	}

	/// <summary>What the game printed while it ran.</summary>
	public static string Printed(Action run)
	{
		TextWriter was = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { run(); } finally { Console.SetOut(was); }
		return w.ToString();
	}

	/// <summary>A touch on the left of the screen moving by that many pixels.</summary>
	public static void Drag(float dx, float dy)
	{
		Engine.Touch(new Vector2(100, 360), new Vector2(dx, dy));
		Frame();
	}

	/// <summary>The part of a soldier that a head shot hits.</summary>
	public static EnemyBodyParts Head(enemy e)
	{
		for (int i = 0; i < e.transform.childCount; i++)
			if (e.transform.GetChild(i).tag == "head") return e.transform.GetChild(i).GetComponent<EnemyBodyParts>();
		return null;
	}

	public static void Key(string key)
	{
		Engine.Hold(key);
		Frame();
	}
}
