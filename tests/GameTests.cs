/*
 * Each test builds a fresh stage with a new, empty temporary prefs file, so no saved record leaks
 * between tests or runs. It then plays commands through Do or single frames through frame, and
 * asserts on the summary line, on the block objects and on the player's transform.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scene; the engine's state is static, so they run one at a time.
public class GameTests {
	readonly stage s;

	public GameTests () {
		// The file starts empty, so GetInt returns 0 until a record is saved.
		PlayerPrefs.path = Path.GetTempFileName ();
		s = new stage ();
	}

	static block[] blocks () => Object.FindObjectsOfType<block> ();
	float y () => s.Player.transform.position.y;
	/// <summary>
	/// By default the touch is at 600,300, which lies outside every GUI rect in the scene, so it
	/// reaches only scripts that read Input.touches.
	/// </summary>
	static Touch touch (TouchPhase phase, float x = 600, float y = 300) => new Touch { position = new Vector2 (x, y), phase = phase };

	[Fact]
	public void MenuDrawsPlayAndRecordWhileBlocksSpawnEachSecondAndMoveLeft () {
		// 90 frames are 1.5 seconds at 60 frames a second.
		Assert.EndsWith ("drawn Play!, Recorde: 0", s.Do ("wait 90"));
		Assert.Equal (200, y ());
		Assert.Equal (2, blocks ().Length);
		Assert.True (blocks ()[0].transform.position.x < 10);
	}

	[Fact]
	public void TappingPlayStartsARunWithoutTheOldBlocks () {
		s.Do ("wait 90");
		var old = blocks ();
		// The point 400,240 lies inside the Play rect, 350..450 × 215..265.
		Assert.StartsWith ("playing | score 0", s.Do ("tap 400 240"));
		Assert.Empty (blocks ().Intersect (old));
		Assert.Equal (new Vector3 (0, 0), s.Player.transform.position);
	}

	[Fact]
	public void JumpOrANewTouchLiftsThePlayerButAHeldTouchOnlyOnce () {
		s.Do ("tap 400 240");
		s.Do ("jump");
		Assert.True (y () > 0);
		s.Do ("wait 60");
		var low = y ();
		s.frame (touch (TouchPhase.Began));
		Assert.True (y () > low);
		// A held touch must not lift the player again, so after 60 frames the player is below the
		// height it had.
		for (var i = 0; i < 60; i++)
			s.frame (touch (TouchPhase.Stationary));
		Assert.True (y () < low);
		s.frame (touch (TouchPhase.Ended));
		low = y ();
		s.frame (touch (TouchPhase.Began));
		Assert.True (y () > low);
		s.frame (touch (TouchPhase.Ended));
		// Half a second after a jump, height and tilt are alike at 60 and at 30 frames a second.
		var after = new System.Collections.Generic.List<(float y, float tilt)> ();
		foreach (var fps in new[] { 60, 30 }) {
			Time.deltaTime = 1f / fps;
			s.Do ("tap 50 50");
			// The tap itself uses two frames, so in total fps/2 frames run: 30 at 60 and 15 at 30,
			// half a second in both cases. The next test's stage resets deltaTime.
			s.Do ("wait " + (fps / 2 - 2));
			after.Add ((y (), s.Player.transform.eulerAngles.z));
		}
		Assert.Equal (after[0].y, after[1].y, 0.3f);
		Assert.Equal (after[0].tilt, after[1].tilt, 5f);
	}

	[Fact]
	public void BlocksSpawnInARunWithTheirGapAndStopOnGameOver () {
		s.Do ("tap 400 240");
		// 1200 frames are 20 seconds, enough for blocks to spawn.
		s.Do ("wait 1200");
		var moving = blocks ()[0].transform;
		var x = moving.position.x;
		s.Do ("wait 1");
		Assert.True (moving.position.x < x);
		s.Do ("ground");
		x = moving.position.x;
		s.Do ("wait 10");
		Assert.Equal (x, moving.position.x);
		var prefab = s.Game.BlockNormal.GetComponent<block> ();
		foreach (var b in blocks ()) {
			var up = b.up.transform.position.y - prefab.up.transform.position.y;
			var down = b.down.transform.position.y - prefab.down.transform.position.y;
			// The test checks, to three decimal places, that relative to the template the up piece
			// is 4 further up than the down piece.
			Assert.Equal (up - 4, down, 3);
		}
	}

	[Fact]
	public void PassingABlockScoresOnce () {
		s.Do ("tap 400 240");
		s.Do ("wait 1200");
		s.Do ("pass");
		// A second pass on the same block still leaves the score at 1.
		Assert.StartsWith ("playing | score 1 | labels 1", s.Do ("pass"));
	}

	[Fact]
	public void TouchingAPieceOrTheGroundEndsTheRunAndKeepsTheBestRecord () {
		s.Do ("tap 400 240");
		s.Do ("wait 1200");
		s.Do ("pass");
		var over = s.Do ("hit");
		Assert.StartsWith ("game over | score 1 | labels 1 1", over);
		Assert.Contains ("Again!", over);
		// The Again rect contains this point.
		s.Do ("tap 300 200");
		Assert.StartsWith ("game over | score 0", s.Do ("ground"));
		Assert.Equal (1, PlayerPrefs.GetInt ("higscore"));
		// With undead set, touching the ground no longer ends the run.
		s.Game.undead = true;
		s.Do ("tap 300 200");
		Assert.StartsWith ("playing", s.Do ("ground"));
	}

	[Fact]
	public void TappingAgainRestartsTheRun () {
		s.Do ("tap 400 240");
		s.Do ("jump");
		s.Do ("ground");
		Assert.StartsWith ("playing | score 0", s.Do ("tap 300 200"));
		Assert.Equal (0, y ());
	}

	[Fact]
	public void RecordLabelShowsTheSavedRecord () {
		PlayerPrefs.SetInt ("higscore", 7);
		Assert.EndsWith ("Recorde: 7", s.Do ("wait 1"));
		Assert.Equal ("7", s.Record.text);
	}

	[Fact]
	public void TappingCloseInTheMenuQuits () {
		// Application.Quit clears isPlaying, which also ends the example's read loop.
		s.Do ("tap 750 450");
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void TreesSpawnEveryThreeSecondsAndMoveLeft () {
		Assert.Contains ("trees 2", s.Do ("wait 200"));
		Assert.True (Object.FindObjectsOfType<BigTree> ()[0].transform.position.x < 12);
	}

	[Fact]
	public void StartButtonShowsButton2WhileTouched () {
		s.frame (touch (TouchPhase.Began, 50, 50));
		Assert.Equal ("button2", s.StartButton.texture.name);
		s.frame (touch (TouchPhase.Ended, 50, 50));
		Assert.Equal ("button1", s.StartButton.texture.name);
	}

	[Fact]
	public void TouchBeganOnTheStartButtonStartsOrRestartsARun () {
		Assert.StartsWith ("playing", s.Do ("tap 50 50"));
		s.Do ("ground");
		Assert.StartsWith ("playing", s.Do ("tap 50 50"));
	}

	[Fact]
	public void ABlockAtTheEdgeLeavesTheScene () {
		s.Do ("wait 1");
		var gone = blocks ()[0];
		// Once removed from the scene, the block gets no Update, so its x stays the same.
		s.Do ("edge");
		Assert.Empty (blocks ());
		var x = gone.transform.position.x;
		s.Do ("wait 10");
		Assert.Equal (x, gone.transform.position.x);
	}

	[Fact]
	public void AnUnreadLineOrAMissingBlockIsAnsweredAndTheExampleGoesOn () {
		// "here" is not a number, so the line matches no command.
		Assert.StartsWith ("commands:", s.Do ("tap here"));
		Assert.Equal ("no block in the scene", s.Do ("hit"));
		Assert.StartsWith ("menu", s.Do ("wait 1"));
	}
}
