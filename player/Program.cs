using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the game's scenes on the engine stand-in, loads "Start" and plays frames at 50 a
/// second from commands read one a line on standard input, printing a status line after each.
/// </summary>
public static class Program
{

	/*
	----------------------------------------------------------------------------
	-                             PRIVATE VARIABLES                            -
	----------------------------------------------------------------------------
	*/

	private const float FrameTime = 1f / 50f;

	private const string Usage = "usage: KEYS SECONDS (keys w a s d space joined by +, or - for none), click NAME, over NAME or exit NAME";

	private static readonly Dictionary<string, string> _mouseMessages = new Dictionary<string, string>
	{
		{ "click", "OnMouseDown" },
		{ "over", "OnMouseOver" },
		{ "exit", "OnMouseExit" }
	};

	/*
	----------------------------------------------------------------------------
	-                             PUBLIC METHODS                               -
	----------------------------------------------------------------------------
	*/

	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("Start");

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				Console.WriteLine(Command(line) ? Status() : Usage);
			}
		}
	}

	/// <summary>
	/// Runs one command. A mouse command is one frame that sends the message. Held keys stop early
	/// when the scene changes, so a new scene starts with no key held. Returns false for a line it does
	/// not understand.
	/// </summary>
	public static bool Command(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length != 2)
		{
			return false;
		}

		if (_mouseMessages.ContainsKey(words[0]))
		{
			if (!Engine.Step(FrameTime, new KeyCode[0], words[1], _mouseMessages[words[0]]))
			{
				Console.WriteLine(words[1] + " takes no mouse message now");
			}
			return true;
		}

		float seconds;
		if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
		{
			return false;
		}
		List<KeyCode> keys = new List<KeyCode>();
		foreach (string keyName in words[0] == "-" ? new string[0] : words[0].Split('+'))
		{
			KeyCode key;
			if (!Enum.TryParse(keyName, true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
			{
				return false;
			}
			keys.Add(key);
		}

		string scene = Engine.SceneName;
		for (int frame = 0; frame < Math.Round(seconds / FrameTime) && Engine.SceneName == scene; frame++)
		{
			Engine.Step(FrameTime, keys);
		}
		return true;
	}

	/// <summary>
	/// One line: the scene, its time, and what the player sees of it.
	/// </summary>
	public static string Status()
	{
		string status = string.Format(CultureInfo.InvariantCulture, "{0} {1:F2} s", Engine.SceneName, Engine.SceneTime);
		if (Engine.SceneName == "Start")
		{
			return status + StartStatus();
		}
		if (Engine.SceneName == "GameScene")
		{
			return status + GameStatus();
		}
		SpriteRenderer restart = GameObject.Find("RestartButton").GetComponent<SpriteRenderer>();
		return status + " | restart " + Shown(restart.enabled) + " " + Name(restart.sprite);
	}

	/*
	----------------------------------------------------------------------------
	-                             PRIVATE METHODS                              -
	----------------------------------------------------------------------------
	*/

	private static string StartStatus()
	{
		if (!GameObject.Find("StartControl").GetComponent<StartControl>().Buttons.activeInHierarchy)
		{
			return " | buttons hidden";
		}
		GameObject creditsButton = GameObject.Find("CreditsButton");
		return " | buttons shown | StartButton " + Name(GameObject.Find("StartButton").GetComponent<SpriteRenderer>().sprite)
			+ " | CreditsButton " + Name(creditsButton.GetComponent<SpriteRenderer>().sprite)
			+ " | credits " + Shown(creditsButton.GetComponent<CreditsButton>().credits.activeInHierarchy);
	}

	private static string GameStatus()
	{
		GameObject dog = GameObject.Find("Dog");
		DogMovementControl movement = dog.GetComponent<DogMovementControl>();
		GaugeBar gauge = GameObject.Find("GaugeBar").GetComponent<GaugeBar>();
		Color barColor = gauge.Bar.GetComponent<SpriteRenderer>().color;
		GameObject camera = GameObject.Find("Camera");

		IEnumerable<GameObject> items = GameObject.Find("GameControl").GetComponent<MainGameState>().InteractiveObjectList;
		IEnumerable<GameObject> hiddenItems = items.Where(i => i.GetComponent<ItemStateControl>().EffectInMesh.Any(m => !m.renderer.enabled));
		GameObject[] particles = { movement.PaperParticles, movement.PillowParticles, movement.SandalParticles, movement.WaterParticles };

		return string.Format(CultureInfo.InvariantCulture,
			" | dog {0} yaw {1:F0} {2} clip {3} jump {4} | cutoff {5:F3} face {6} bar {7} | pitch {8:F4} | camera {9} | hidden: {10} | particles: {11}",
			dog.transform.position, movement.DogMesh.transform.eulerAngles.y, dog.GetComponent<DogStateControl>().CurrentState,
			movement.DogMesh.animation.playingClip ?? "none", movement.GetJumpState(),
			gauge.Bar.renderer.material.GetFloat("_Cutoff"), Name(gauge.DogFace.GetComponent<SpriteRenderer>().sprite),
			barColor == gauge.BaseColor ? "base" : barColor == gauge.CrazyColor ? "crazy" : barColor == Color.red ? "red" : barColor.ToString(),
			camera.GetComponent<AudioSource>().pitch, camera.transform.position,
			string.Join(" ", hiddenItems.Select(i => i.name)), string.Join(" ", particles.Where(p => p.activeInHierarchy).Select(p => p.name)));
	}

	/// <summary>
	/// The sprite's name, or "none" before the scene's first frame has set one.
	/// </summary>
	private static string Name(Sprite sprite)
	{
		return sprite ? sprite.name : "none";
	}

	private static string Shown(bool shown)
	{
		return shown ? "shown" : "hidden";
	}
}
