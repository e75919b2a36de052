/*
 * Drives the Options, MainTitle and Levels screens through scripted taps, keys, typing and waits,
 * then checks PlayerPrefs, the shared GameState.gs fields and the text lines collected in Output.
 * Tests either script input or write GameState directly and save, then reload a scene to see the
 * effect. Assertions only hold after the scripted waits, because scene changes and cheat payouts
 * are timed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : HostTest
{
	[Fact]
	public void OptionsFlipRelabelAndSave()
	{
		Start("Options");
		// Each tap moves one option to 1; the language tap also makes the later labels English.
		Play("tap language", "tap notification", "tap camera", "tap music", "tap particle");
		foreach (string key in new[] { "lan", "disableNot", "cameraM", "ownMusic", "disablePart" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Contains("[text] notification: Notifications: OFF", Output);
		Assert.Contains("[text] music: Play your personal music\nfolder: ON", Output);
		Assert.Contains("[dialog] Advice: For playing your music", Output);
		// Back only shows as MainTitle after the 0.3 s wait.
		Play("tap stats", "tap back", "wait 0.3");
		Assert.Contains("[dialog] Stats: Player skill : 100%", Output);
		Assert.Equal("MainTitle", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(7, 3, 58)]
	[InlineData(2, 3, 0)]
	public void StatsSkillIsWholePercentsOfGamesNotFallen(int games, int falls, int skill)
	{
		Start("Options");
		// 7 games with 3 falls must read 58%, and 2 games with 3 falls reads 0% rather than a
		// negative figure.
		GameState.gs.partidasJugadas = games;
		GameState.gs.partidasCaidas = falls;
		Play("tap stats");
		Assert.Contains("Habilidad del jugador : " + skill + "%", Output);
	}

	/// <summary>Level 1's goal is 800 m and level 2's 1000 m.</summary>
	[Fact]
	public void LevelSelectUnlocksFromBestDistancesAndLoadsTheChosenLevel()
	{
		Play("load MainTitle", "wait 0.1");
		// 800 meets level 1's goal, so level 2 opens; 999 is one short of level 2's 1000, so level
		// 3 stays blocked.
		GameState.gs.maxDistance1 = 800;
		GameState.gs.maxDistance2 = 999;
		GameState.gs.life = 3;
		GameState.gs.lan = 1;
		GameState.gs.Guardar();
		Play("load Levels", "wait 0.1");
		Assert.NotNull(GameObject.Find("Level2"));
		Assert.Equal("blocked3", GameObject.Find("Level3_disable").transform.Find("image").renderer.material.mainTexture.name);
		Assert.Contains("[text] lives: x3", Output);
		Assert.Contains("[text] text: Practice Level", Output);
		Play("tap right");
		Assert.Contains("[text] top: 2. Unblocked", Output);
		Play("tap right", "tap Level3_disable", "wait 0.3");
		Assert.Contains("[text] top: 3. Blocked", Output);
		Assert.Equal("Levels", Application.loadedLevelName);
		Play("key Escape", "wait 0.3", "load Levels", "wait 0.1");
		// After the reload the bar is still on the third page, two 9.6-unit pages left.
		Assert.Equal(-2 * 9.6f, GameObject.Find("scrollingBar").transform.position.x, 3);
		Play("tap left", "tap left", "tap Level1", "wait 0.3");
		Assert.Equal("GameScene1", PlayerPrefs.GetString("levelToLoad"));
		Assert.True(MNP.preloader);
		Assert.Equal("ChooseGuineaPig", Application.loadedLevelName);
		Play("load Levels", "wait 0.1");
		// Nine right taps reach page ten, which stays locked as PRO-only.
		Play(Enumerable.Repeat("tap right", 9).ToArray());
		Assert.Contains("[text] top: 10. Only in the\nPRO version", Output);
		Assert.NotNull(GameObject.Find("Level10_disable"));
	}

	[Fact]
	public void CheatGivesItsRewardSavesAndCoolsDown()
	{
		Start("Options");
		Play("type hesoyam", "wait 0.1");
		Assert.Equal(1000, PlayerPrefs.GetInt("items"));
		Assert.True(Toast.IS_ENABLED);
		Assert.Contains("[box] ¡Truco activado!", Output);
		// A repeat typed during the cooldown still pays out, but only after the toast closes,
		// between 2.2 s and 2.7 s after the first.
		Play("wait 1", "type hesoyam", "wait 0.1");
		Assert.Equal(1000, GameState.gs.puntuacionItems);
		Play("wait 1");
		Assert.False(Toast.IS_ENABLED);
		Assert.Equal(1000, GameState.gs.puntuacionItems);
		Play("wait 0.5");
		Assert.Equal(2000, GameState.gs.puntuacionItems);
	}

	[Fact]
	public void OnceOnlyCheatsGiveOnceAndTimeCodesSetTheTimeScale()
	{
		Start("Options");
		// Typed twice, yet life ends at 25, so the code pays out once.
		Play("type cobinator", "wait 3", "type cobinator", "wait 3");
		Assert.Equal(25, GameState.gs.life);
		Play("type slowitdown", "wait 6");
		Assert.Equal(0.5f, Time.timeScale);
		// This code replaces the slow scale of 0.5 with 2.
		Play("type lifeispassingmeby", "wait 0.1");
		Assert.Equal(2f, Time.timeScale);
	}
}
