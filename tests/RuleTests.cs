/*
 * Each test loads GameScene, plays one 0.02 s frame or more, then calls the game's scripts
 * directly with chosen values and checks the limits the playthrough tests rest on: collider edges,
 * mesh turning, how long clips last, the paper's rage chain, gauge bands, the rage cap, music
 * pitch and sound ids. The expected numbers repeat the formulas seen in JobTests.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// The rules and branches that the jobs rest on, through the game's own scripts in GameScene.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ColliderBoxesThatOnlyTouchDoNotCollide()
	{
		Load("GameScene");
		Play("- 0.02");
		ColliderControl floor = Find<ColliderControl>("Floor");
		// Moving the last argument from 0 to -0.01 turns the result true, so boxes that only touch
		// are not counted.
		Assert.False(floor.IsWithinBounds(-1f, 1f, 1f, -1f, 2f, 0f));
		Assert.True(floor.IsWithinBounds(-1f, 1f, 1f, -1f, 2f, -0.01f));
	}

	[Fact]
	public void ColliderStopsTheDog005ShortOnEachAxis()
	{
		Load("GameScene");
		Play("w 1");
		// Each wall leaves the dog 0.05 short: 11.95 on z, −38.95 on x and z.
		Assert.Equal(11.95f, DogPosition.z, 2);
		Play("s 0.4", "a 3");
		Assert.Equal(-38.95f, DogPosition.x, 2);
		Play("s 3");
		Assert.Equal(-38.95f, DogPosition.z, 2);
	}

	[Fact]
	public void MeshTurnsTheShortWayAcrossZero()
	{
		Load("GameScene");
		Play("a 0.02");
		// Starting from yaw 0, one 0.02 s frame at 360 degrees a second turns the mesh to 352.8
		// rather than passing through 7.2.
		Assert.Equal(352.8f, Dog.DogMesh.transform.eulerAngles.y, 2);
		Play("a 0.3", "w+d 0.02");
		// From 270 toward 45, the short way is 135 degrees up across 360, so one frame adds 7.2.
		Assert.Equal(277.2f, Dog.DogMesh.transform.eulerAngles.y, 2);
		Play("w+d 0.5");
		Assert.Equal(45f, Dog.DogMesh.transform.eulerAngles.y, 2);
		Play("w 0.02");
		Assert.Equal(37.8f, Dog.DogMesh.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void BiteClipHoldsOverOneSecondBeforeAnotherReplacesIt()
	{
		Load("GameScene");
		Play("- 0.02");
		// The test calls ManageAnimation itself on each frame.
		Find<MainGameState>("GameControl").enabled = false;
		AnimationControl animationControl = Find<AnimationControl>("Dog");
		animationControl.SetDogState(DogStateControl.DogStates.Bite);
		animationControl.ManageAnimation();
		animationControl.SetDogState(DogStateControl.DogStates.Run);
		for (int frame = 0; frame < 55; frame++)
		{
			Play("- 0.02");
			animationControl.ManageAnimation();
			if (frame == 45)
			{
				// Frame 45 is about 0.92 s in, and bite still holds there. After 55 frames (1.1 s)
				// run replaces it.
				Assert.Equal("bite", Clip);
			}
		}
		Assert.Equal("run", Clip);
	}

	[Fact]
	public void FoldedPaperChainResetsAfterItsCooldownUnlessJumpedAgain()
	{
		Load("GameScene");
		Play("- 0.02");
		ItemStateControl paper = Find<ItemStateControl>("FoldedPaper");
		Assert.Equal(10, paper.GetRage());
		Play("- 4.1");
		// Calls in a row give 10, 5, 2, 0 and then stay at 0.
		Assert.Equal(new[] { 10, 5, 2, 0 }, new[] { paper.GetRage(), paper.GetRage(), paper.GetRage(), paper.GetRage() });
		Play("- 3");
		Assert.Equal(0, paper.GetRage());
		Play("- 3");
		// Each call at 0 restarts the wait. A call 3 s later still gives 0, while after 4.1 s
		// without a call the chain is back at 10.
		Assert.Equal(0, paper.GetRage());
		Play("- 4.1");
		Assert.Equal(10, paper.GetRage());
	}

	[Fact]
	public void GaugeFacesFollowRageBandsWithADieFaceAtTenOrLess()
	{
		Load("GameScene");
		Play("- 0.02");
		GaugeBar gauge = Find<GaugeBar>("GaugeBar");
		string[] faces = new[] { 10, 11, 59, 100 }.Select(rage =>
		{
			gauge.UpdateGaugeBar(rage);
			return gauge.DogFace.GetComponent<SpriteRenderer>().sprite.name;
		}).ToArray();
		// Rage 10 or less shows face_die, 11 shows face0, 59 shows face2 and 100 shows face4.
		Assert.Equal(new[] { "face_die", "face0", "face2", "face4" }, faces);
	}

	[Fact]
	public void GaugeBarTurnsRedUnderTwentyAndFlashesAtEighty()
	{
		Load("GameScene");
		Play("- 0.02");
		GaugeBar gauge = Find<GaugeBar>("GaugeBar");
		SpriteRenderer bar = gauge.Bar.GetComponent<SpriteRenderer>();
		gauge.UpdateGaugeBar(19);
		Assert.Equal(Color.red, bar.color);
		gauge.UpdateGaugeBar(20);
		Assert.Equal(gauge.BaseColor, bar.color);
		gauge.UpdateGaugeBar(80);
		Assert.Equal(gauge.CrazyColor, bar.color);
		// At 80 the colour alternates every 0.2 s between CrazyColor and BaseColor.
		Play("- 0.2");
		Assert.Equal(gauge.BaseColor, bar.color);
		Play("- 0.2");
		Assert.Equal(gauge.CrazyColor, bar.color);
	}

	[Fact]
	public void AddRageIgnoresZeroAndCapsAtOneHundred()
	{
		Load("GameScene");
		Play("- 0.02");
		DogStateControl dogState = Find<DogStateControl>("Dog");
		Find<GaugeBar>("GaugeBar").UpdateGaugeBar(50);
		dogState.AddRage(0);
		Assert.Equal(0.501f, Cutoff, 3);
		dogState.AddRage(200);
		// Adding 0 changes nothing, and 50 + 200 is capped at 100, which gives a cutoff of 0.001.
		Assert.Equal(0.001f, Cutoff, 3);
	}

	[Fact]
	public void MusicPitchTreatsZeroRageAsOne()
	{
		Load("GameScene");
		Play("- 0.02");
		Find<SoundController>("Camera").MusicPitch(0);
		// A rage of 0 is treated as 1, so the pitch is 1 + 0.0018.
		Assert.Equal(1.0018f, Find<AudioSource>("Camera").pitch, 4);
	}

	[Fact]
	public void PlaySoundRefusesAnOutOfRangeIdAndPauseSparesInterfaceSounds()
	{
		Load("GameScene");
		Play("- 0.02");
		SoundController sound = Find<SoundController>("Camera");
		// Id 2 is out of range, so a message prints and no GameSound object is made.
		Assert.Contains("ID de sonido fuera de rango", Output(() => sound.PlaySound(2, SoundController.SoundType.GameSound)));
		Assert.Null(GameObject.Find("GameSound"));
		sound.PlaySound(0, SoundController.SoundType.InteraceSound);
		sound.SoundsAtPause();
		// Pause leaves the interface sound at volume 1.
		Assert.Equal(1f, Find<AudioSource>("InteraceSound").volume);
	}
}
