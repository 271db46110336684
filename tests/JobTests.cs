/*
 * Each test loads one scene with Load, drives it through Play command strings and checks what
 * results: the scene name, the dog's position, its animation clip, sprites, sound settings, or
 * text captured by Output. In strings such as "d 0.9" or "- 6", the second part works as a span of
 * seconds, as the timing asserts show. Load runs before anything else in each test, and the later
 * asserts depend on time already played.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// One short test a job of the game, through the scenes as player/ builds them.
/// </summary>
public class JobTests
{
	[Fact]
	public void TitleShowsButtonsAfterTimeShowInterfaceThenSpaceStarts()
	{
		Load("Start");
		// At 5.9 s there are no buttons yet. The 0.2 s that follows crosses 6 s, and that is when
		// the prompt prints and StartButton appears.
		Play("- 5.9");
		Assert.Null(GameObject.Find("StartButton"));
		Assert.Contains("Press Space to Start", Output(() => Play("- 0.2")));
		Assert.NotNull(GameObject.Find("StartButton"));
		Play("space 0.1");
		Assert.Equal("GameScene", Engine.SceneName);
	}

	[Fact]
	public void StartButtonSwapsSpritesAndClickStartsTheGame()
	{
		Load("Start");
		// 6.1 s is just past the point where the title buttons appear.
		Play("- 6.1");
		AssertHoverSwapsSprite("StartButton", "start");
		Play("click StartButton");
		Assert.Equal("GameScene", Engine.SceneName);
	}

	[Fact]
	public void CreditsButtonTogglesThePanelAndSwapsSprites()
	{
		Load("Start");
		// The first click shows the Credits object and the second click removes it again.
		Play("- 6.1", "click CreditsButton");
		Assert.NotNull(GameObject.Find("Credits"));
		AssertHoverSwapsSprite("CreditsButton", "credits");
		Play("click CreditsButton");
		Assert.Null(GameObject.Find("Credits"));
	}

	[Fact]
	public void WalkingMovesAtDogSpeedTurnsTheMeshAndStopsAtAWall()
	{
		Load("GameScene");
		Play("d 0.1");
		// After 0.1 s of holding d, the mesh has turned 36 of the 90 degrees, which is 360 degrees
		// a second. After 1 s of holding d, x is 15, so the dog moves 15 units a second.
		Assert.Equal(36f, Dog.DogMesh.transform.eulerAngles.y, 2);
		Play("d 0.9");
		Assert.Equal(15f, DogPosition.x, 2);
		Assert.Equal(90f, Dog.DogMesh.transform.eulerAngles.y, 2);
		// Holding a+d moves x from 15 to 12, which is 0.2 s at 15 units a second. Opposite keys
		// therefore do not cancel, and w+s is expected to give the same 3-unit step on z.
		Play("a+d 0.2", "w+s 0.2");
		Assert.Equal(12f, DogPosition.x, 2);
		Assert.Equal(3f, DogPosition.z, 2);
		Play("d 3");
		// Holding d for 3 s would carry the dog past 45, but the wall stops it at 38.95.
		Assert.Equal(38.95f, DogPosition.x, 2);
	}

	[Fact]
	public void JumpRisesFallsAndLandsAndWalkingOffALedgeFalls()
	{
		Load("GameScene");
		List<int> jumpStates = new List<int>();
		float peak = 0f;
		Play("space 0.02");
		// 80 frames of 0.02 s make 1.6 s of play. Distinct keeps the order in which states first
		// appear, so the states must run 1, 2, 3 in that order.
		for (int frame = 0; frame < 80; frame++)
		{
			Play("- 0.02");
			jumpStates.Add(Dog.GetJumpState());
			peak = System.Math.Max(peak, DogPosition.y);
		}
		Assert.Equal(new[] { 1, 2, 3 }, jumpStates.Distinct());
		Assert.InRange(peak, 10.05f, 12.1f);
		Assert.Equal(0.05f, DogPosition.y, 3);

		// Onto the box north-east, then off its east edge.
		Play("d 1", "w+space 0.1", "w 0.9", "- 1");
		// 3.05 is the resting height of 0.05 plus the 3 units of the box top.
		Assert.Equal(3.05f, DogPosition.y, 3);
		Play("d 1", "- 1");
		Assert.Equal(0.05f, DogPosition.y, 3);
		Assert.Equal(3, Dog.GetJumpState());
	}

	[Fact]
	public void FoldedPaperBouncesTheDogAndAddsLessRageEachTime()
	{
		Load("GameScene");
		string output = Output(() => Play("w 1", "w+space 0.1", "w 0.3", "- 6"));
		// Each bounce adds less rage than the one before: 10, then 5, then 2, then 0.
		Assert.Equal(new[] { "10", "5", "2", "0" }, Regex.Matches(output, @"Added Value is: (\d+)").Select(m => m.Groups[1].Value));
		Assert.Equal(DogStateControl.DogStates.Bounce, Find<DogStateControl>("Dog").CurrentState);
	}

	[Fact]
	public void BreakableItemAddsRageForcesABiteAndHidesUntilCooldown()
	{
		Load("GameScene");
		string output = Output(() => Play("a 1"));
		Assert.Contains("Added Value is: 10", output);
		Assert.Contains("Sound: PillowSound", output);
		Assert.True(Dog.PillowParticles.activeInHierarchy);
		Assert.False(Dog.PaperParticles.activeInHierarchy);
		Assert.False(Find<ItemStateControl>("Pillow").EffectInMesh[0].renderer.enabled);
		Assert.Equal("bite", Clip);
		float x = DogPosition.x;
		Play("a 0.5");
		// While the bite plays, held keys do not move the dog.
		Assert.Equal(x, DogPosition.x);
		// After these 3 s the pillow's mesh shows again, so its cooldown is over.
		Play("d 2", "- 1");
		Assert.True(Find<ItemStateControl>("Pillow").EffectInMesh[0].renderer.enabled);
	}

	[Fact]
	public void WaterBowlAddsRageAndTheDogDrinks()
	{
		Load("GameScene");
		Assert.Contains("Added Value is: 10", Output(() => Play("s 1")));
		Assert.True(Dog.WaterParticles.activeInHierarchy);
		Assert.Equal("drink", Clip);
		float z = DogPosition.z;
		Play("s 0.5");
		// Movement is also frozen while the dog drinks.
		Assert.Equal(z, DogPosition.z);
	}

	[Fact]
	public void RageDrainsEachSecondAndTheGameIsLostAtZero()
	{
		Load("GameScene");
		Play("- 1.1");
		// The expected cutoffs match 1.001 minus rage/100. 0.701 is the starting rage of 30, and
		// 0.711 after 1.1 s is rage 29.
		Assert.Equal(0.711f, Cutoff, 3);
		// At 29.9 s, rage is 30 − 29 = 1, so the game goes on. At 30.2 s it reaches 0 and Lose
		// loads.
		Play("- 28.8");
		Assert.Equal("GameScene", Engine.SceneName);
		Play("- 0.3");
		Assert.Equal("Lose", Engine.SceneName);
	}

	[Fact]
	public void GaugeShowsTheStartingRage()
	{
		Load("GameScene");
		Play("- 0.02");
		GaugeBar gauge = Find<GaugeBar>("GaugeBar");
		Assert.Equal(0.701f, Cutoff, 3);
		Assert.Equal("face1", gauge.DogFace.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(gauge.BaseColor, gauge.Bar.GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void DogStatePicksItsClip()
	{
		Load("GameScene");
		Play("- 0.1");
		Assert.Equal("idle", Clip);
		Play("d 0.1");
		Assert.Equal("run", Clip);
		Play("space 0.02");
		Assert.Equal("jump", Clip);
		Play("- 0.8");
		Assert.Equal("land", Clip);
		Play("- 1");
		Assert.Equal("idle", Clip);
	}

	[Fact]
	public void MusicLoopsAndItsPitchFollowsRage()
	{
		Load("GameScene");
		Play("- 0.02");
		AudioSource music = Find<AudioSource>("Camera");
		Assert.Equal("music", music.clip.name);
		Assert.True(music.loop);
		// The expected pitches match 1 + 0.0018 per rage point. Rage 30 gives 1.054, and 39 (30 +
		// 10 from the pillow − 1 drained) gives 1.0702.
		Assert.Equal(1.054f, music.pitch, 4);
		Play("a 1");
		Assert.Equal(1.0702f, music.pitch, 4);
	}

	[Fact]
	public void PlaySoundTagsItsSoundAndPauseLowersGameSounds()
	{
		Load("GameScene");
		Play("- 0.02");
		SoundController sound = Find<SoundController>("Camera");
		Assert.Contains("Sound: growl at volume 1", Output(() => sound.PlaySound(1, SoundController.SoundType.GameSound)));
		AudioSource growl = GameObject.Find("GameSound").GetComponent<AudioSource>();
		sound.SoundsAtPause();
		// Pausing lowers both the game sound and the music to 0.2, and playing puts both back at
		// 1.
		Assert.Equal(0.2f, growl.volume);
		Assert.Equal(0.2f, Find<AudioSource>("Camera").volume);
		sound.SoundsAtPlay();
		Assert.Equal(1f, growl.volume);
		Assert.Equal(1f, Find<AudioSource>("Camera").volume);
	}

	[Fact]
	public void CameraShakesOnceAndFollowsTheDog()
	{
		Load("GameScene");
		Play("- 0.26");
		// The shake lifts the camera near 26 at 0.26 s. It settles near 20 by 0.56 s and does not
		// repeat.
		Assert.InRange(Find<Transform>("Camera").position.y, 25.9f, 26.5f);
		Play("- 0.3");
		Assert.InRange(Find<Transform>("Camera").position.y, 19.5f, 20.5f);
		Play("d 1", "- 0.02");
		Assert.Equal(DogPosition.x, Find<Transform>("Camera").position.x);
		Assert.Equal(-25f, Find<Transform>("Camera").position.z, 3);
	}

	[Fact]
	public void RestartButtonWaitsThenLoadsTheTitle()
	{
		Load("Lose");
		Play("- 1.78", "click RestartButton");
		// At 1.78 s the button is still hidden and clicking it does nothing.
		Assert.False(Find<SpriteRenderer>("RestartButton").enabled);
		Assert.Equal("Lose", Engine.SceneName);
		AssertHoverSwapsSprite("RestartButton", "restart");
		Play("click RestartButton");
		Assert.Equal("Start", Engine.SceneName);
	}

	[Fact]
	public void DogBarksAtRandomEveryEightToNineteenSeconds()
	{
		Load("GameScene");
		Assert.DoesNotContain("Sound: bark", Output(() => Play("- 7.9")));
		// No bark is heard in the first 7.9 s, and at least one comes by 19.1 s.
		Assert.Contains("Sound: bark", Output(() => Play("- 11.2")));
	}
}
