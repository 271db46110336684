using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time, so tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes as player/ builds them, with the player's own commands.
/// </summary>
public static class Game
{
	public static void Load(string scene)
	{
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	public static void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			Assert.True(Program.Command(command), command);
		}
	}

	/// <summary>
	/// What the action prints: Debug.Log, print and the sounds.
	/// </summary>
	public static string Output(Action action)
	{
		TextWriter original = Console.Out;
		StringWriter captured = new StringWriter();
		Console.SetOut(captured);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(original);
		}
		return captured.ToString();
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Hovering shows SPRITE_hover and leaving brings back SPRITE_normal.
	/// </summary>
	public static void AssertHoverSwapsSprite(string button, string sprite)
	{
		Play("over " + button);
		Assert.Equal(sprite + "_hover", Find<SpriteRenderer>(button).sprite.name);
		Play("exit " + button);
		Assert.Equal(sprite + "_normal", Find<SpriteRenderer>(button).sprite.name);
	}

	public static DogMovementControl Dog
	{
		get { return Find<DogMovementControl>("Dog"); }
	}

	public static Vector3 DogPosition
	{
		get { return Dog.transform.position; }
	}

	public static string Clip
	{
		get { return Dog.DogMesh.animation.playingClip; }
	}

	public static float Cutoff
	{
		get { return Find<GaugeBar>("GaugeBar").Bar.renderer.material.GetFloat("_Cutoff"); }
	}
}
