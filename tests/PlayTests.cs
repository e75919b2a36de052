/*
 * Plays levels through host commands and checks running and jumping, powers, pickups, falls and
 * lives, the camera, notifications, scoring and music from a folder. Tests move the player or drop
 * item prefabs beside it, wait, then read player fields, GameState.gs, saved prefs and printed
 * lines. StartWithoutItems empties the generator's items after one frame of GameScene1, so only
 * dropped items act, and sets 99 lives.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PlayTests : HostTest
{
	[Fact]
	public void OwnMusicPlaysAFileOfTheMusicFolderOrTellsThereIsNone()
	{
		// MUSIC_DIR is a new empty folder, so the first load finds no song and must show the error
		// dialog.
		string folder = Directory.CreateTempSubdirectory().FullName + "/";
		System.Environment.SetEnvironmentVariable("MUSIC_DIR", folder);
		Play("load MainTitle", "wait 0.1");
		GameState.gs.ownMusic = 1;
		GameState.gs.Guardar();
		Play("load GameScene1", "wait 0.1");
		Assert.Contains("[dialog] Error: No se ha encontrado", Output);
		Assert.False(Camera.main.audio.isPlaying);
		File.WriteAllText(folder + "song.mp3", "");
		Play("load GameScene1", "wait 0.1");
		Assert.Equal("song.mp3", Camera.main.audio.clip.name);
		Assert.True(Camera.main.audio.isPlaying);
		Assert.Contains("[preloader] Cargando Música", Output);
		Assert.False(MNP.preloader);
		File.Delete(folder + "song.mp3");
		// A link to a missing file is listed but can't be read, so WWW sets an error and its clip
		// is never ready; the preloader must still close.
		File.CreateSymbolicLink(folder + "moved.mp3", folder + "gone.mp3");
		Play("load GameScene1", "wait 0.1");
		Assert.False(MNP.preloader);
		GameState.gs.ownMusic = 0;
		GameState.gs.Guardar();
		// With own music off, a preloader left showing must be closed by the load and the level
		// music used.
		MNP.ShowPreloader("Loading Guinea pigs", "Loading...");
		Play("load GameScene1", "wait 0.1");
		Assert.False(MNP.preloader);
		Assert.Equal("level music", Camera.main.audio.clip.name);
	}

	/// <summary>Level 2 runs at 16, growing 0.0011 a step; a tap jumps, once more in the air, not a third time.</summary>
	[Fact]
	public void PlayerRunsJumpsTwiceAndCountsJumps()
	{
		Start("GameScene2");
		Play("wait 1");
		// Speed grows about 0.0011 a step from 16, e.g. 55 steps give 16.06, inside the range.
		Assert.InRange(Player.velocidad, 16.05f, 16.07f);
		Assert.InRange(Player.transform.position.y, -1.21f, -1.19f);
		Assert.NotNull(GameObject.Find("hat0"));
		Assert.Null(GameObject.Find("hat1"));
		Assert.Null(GameObject.Find("helmet"));
		Assert.InRange(Player.transform.position.x, 17f, 18f);
		Assert.Equal(30f, GameObject.Find("groundPiece").transform.position.x);
		Play("tap", "wait 0.1", "tap", "wait 0.1");
		// The third tap must not jump: the velocity keeps falling from what it was after the
		// second jump.
		float second = Player.rigidbody2D.velocity.y;
		Play("tap");
		Assert.True(Player.rigidbody2D.velocity.y < second);
		Fall();
		Assert.Equal(2, PlayerPrefs.GetInt("totalSaltos"));
		Player.sPDuration = 6;
		Play("wait 0.02");
		// With sPDuration 6 the bar is 1280 / 9 ≈ 142.222 pixels wide, checked to 3 decimals.
		Assert.Equal(Screen.width / 9f, GameObject.Find("SPduration").GetComponent<GUITexture>().pixelInset.width, 3);
	}

	[Fact]
	public void RandomItemShowsTheFlagAndGivesAPowerThatEnds()
	{
		GameObject random = StartWithoutItems()[4];
		Drop(random, -1.7f);
		Play("wait 0.1");
		Assert.True(Find<Animator>("superPowerFlag").GetBool("hasSuperPower"));
		Assert.Equal(0.15f, Time.timeScale);
		Assert.Contains("[text] textFlag: ", Output);
		// The body sprite follows the item drawn, e.g. lastItem 9 gives power2.
		Assert.Equal("power" + GameState.gs.lastItem % 7, Find<SpriteRenderer>("cuerpo_cobi").sprite.name);
		Assert.True(Player.hasSpecialPower);
		Play("wait 3");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find<Animator>("superPowerFlag").GetBool("hasSuperPower"));
		Play("wait 13");
		Assert.False(Player.hasSpecialPower);
	}

	/// <summary>No other item comes to change the power under test; lives keep the run going.</summary>
	static GameObject[] StartWithoutItems()
	{
		Play("load MainTitle");
		Application.LoadLevel("GameScene1");
		// One frame loads GameScene1, as LoadLevel waits for the frame's end, so generator.gen
		// exists to be emptied before the 0.1 s wait.
		Engine.Frame();
		GameObject[] items = generator.gen.items;
		generator.gen.items = new GameObject[0];
		Play("wait 0.1");
		GameState.gs.life = 99;
		return items;
	}

	[Fact]
	public void EachPowerTakesEffectAndIsUndoneWhenItEnds()
	{
		// Each power pairs the call that starts it with a check that holds only while it lasts.
		var powers = new (System.Action start, System.Func<bool> active)[]
		{
			(() => Player.grow(), () => Player.transform.localScale.x > 1.8f),
			(() => Player.faster(), () => Player.velocidad > 25f && generator.gen.minTime1 < 1f),
			(() => Player.doubleItems(), () => generator.gen.minItemTime < 1f),
			(() => Player.lessWeight(), () => Player.fuerzaSalto == 30f),
			(() => Player.RocketLauncher(), () => Player.rocket != null),
			(() => Player.doubleValue(), () => GameState.gs.multiplicador == 1),
			(() => Player.badLettuce(), () => !Player.rigidbody2D.fixedAngle),
		};
		foreach (var power in powers)
		{
			StartWithoutItems();
			power.start();
			// Each power must still act after 2.5 s and be gone after 14.5 s.
			Play("wait 2.5");
			Assert.True(power.active());
			Play("wait 12");
			Assert.False(power.active());
		}
	}

	[Fact]
	public void PickupsGiveLettucesWithFloatingPointsAndCoinsCount()
	{
		Start("GameScene1");
		for (int i = 0; i < 4; i++) Drop(generator.gen.items[i], -1.7f);
		Drop(generator.gen.series3[0], -1.7f);
		Play("wait 0.1");
		Assert.Equal(36, GameState.gs.puntuacionItems);
		Assert.Contains("[text] points: +20", Output);
		Assert.Equal(1, GameState.gs.coin);
		Assert.Null(GameObject.Find("x1"));
		GameState.gs.multiplicador = 1;
		Drop(generator.gen.items[1], -1.7f);
		Play("wait 0.1");
		// With multiplicador at 1 the same item adds 8, so 36 + 8 = 44.
		Assert.Equal(44, GameState.gs.puntuacionItems);
		Assert.Contains("[text] points: +8", Output);
	}

	[Fact]
	public void FallCostsALifeOrEndsTheRunAndPassedPiecesGo()
	{
		// Signing in at the cup lets the falls score be reported later.
		Play("load MainTitle", "load Options", "tap cup", "load MainTitle", "wait 0.1");
		GameState.gs.life = 1;
		GameState.gs.Guardar();
		Play("load GameScene1", "wait 0.1");
		Assert.Contains("[text] lives: x1", Output);
		// With one life the fall uses it: lives drop to 0, the player comes back high above, and
		// no fall is counted.
		Fall();
		Assert.Equal(0, GameState.gs.life);
		Assert.Contains("[text] lives: x0", Output);
		Assert.True(Player.transform.position.y > 9f);
		Assert.Equal(0, GameState.gs.partidasCaidas);
		Play("wait 3");
		Assert.Null(GameObject.Find("start"));
		// With no life left the fall ends the run, saves a fall and the distance, and reports it.
		Fall();
		Assert.False(Player.corriendo);
		Assert.Equal(1, PlayerPrefs.GetInt("partidasCaidas"));
		Assert.True(PlayerPrefs.GetInt("totalDistance") > 30);
		Assert.Contains("[play games] score LEADERBOARD_FALLS_ID: 1", Output);
		Assert.DoesNotContain("[dialog] ¿Problemas?", Output);
	}

	[Fact]
	public void EveryTenthFallShowsAHintAndABeatenLevelCountsNoFall()
	{
		Start("GameScene1");
		GameState.gs.partidasCaidas = 9;
		Fall();
		Assert.Contains("[dialog] ¿Problemas?", Output);
		Start("GameScene1");
		// A beaten level: the fall must count nothing, keep the player running at ground height,
		// and vibrate once.
		Camera.main.GetComponent<Score>().isEnd = true;
		int vibrations = Output.Split("[vibrate]").Length;
		Fall();
		Play("wait 1");
		Assert.Equal(10, GameState.gs.partidasCaidas);
		Assert.True(Player.corriendo);
		Assert.InRange(Player.transform.position.y, -1.21f, -1.19f);
		Assert.Equal(vibrations + 1, Output.Split("[vibrate]").Length);
	}

	[Fact]
	public void GrownPlayerLandingOnABlockMakesItFall()
	{
		Start("GameScene1");
		float x = Player.transform.position.x;
		Drop(generator.gen.series2[0], -1.7f);
		// The player falls onto the block dropped ahead and must rest on it without making it
		// fall.
		Player.transform.position = new Vector3(x, 3.3f, 0f);
		Play("wait 0.2");
		Assert.True(Player.rigidbody2D.velocity.y == 0f && Player.transform.position.y > 2.3f);
		Assert.DoesNotContain("[sound] block falls", Output);
		Player.IsGrow = true;
		Player.transform.position = new Vector3(x, 3.3f, 0f);
		Play("wait 0.2");
		Assert.Contains("[sound] block falls", Output);
	}

	[Fact]
	public void CameraStaysSixAheadAtThePlayersHeight()
	{
		Start("GameScene1");
		Play("tap", "wait 0.2");
		Vector3 player = Player.transform.position, camera = Camera.main.transform.position;
		Assert.Equal(player.x + 6f, camera.x, 1);
		Assert.Equal(player.y, camera.y, 1);
	}

	[Fact]
	public void NotificationsReachEachObserverWithOrWithoutTheNotification()
	{
		Start("GameScene1");
		GameState.gs.life = 2;
		NotificationCenter.DefaultCenter().PostNotification(Camera.main, "NewLife");
		Assert.Equal(1, GameState.gs.life);
		NotificationCenter.DefaultCenter().PostNotification(Camera.main, "PlayerEnd");
		Assert.Equal(1, PlayerPrefs.GetInt("life"));
		Play("load Options");
		NotificationCenter.DefaultCenter().PostNotification(Camera.main, "NewLife");
		Assert.Equal(1, GameState.gs.life);
	}

	[Fact]
	public void ScoreCountsMetresReachesTheGoalAndUnlocksTheNextLevel()
	{
		Start("GameScene1");
		Score score = Camera.main.GetComponent<Score>();
		Assert.Equal(1, GameState.gs.partidasJugadas);
		Play("wait 1");
		Assert.InRange(score.score, (int)Player.transform.position.x - 1, (int)Player.transform.position.x);
		// From 798 the goal is not reached within 0.02 s but is within 0.22 s.
		score.score = 798;
		Play("wait 0.02");
		Assert.False(score.isEnd);
		Play("wait 0.2");
		Assert.True(score.isEnd);
		Fall();
		// The beaten level's distance is saved as the best for level 1, and Levels then shows
		// Level2.
		Assert.Equal(score.score, PlayerPrefs.GetInt("maxDistance1"));
		Play("load Levels", "wait 0.1");
		Assert.NotNull(GameObject.Find("Level2"));
	}
}
