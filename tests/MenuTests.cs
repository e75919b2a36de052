/*
 * Drives fresh starts of the game through host commands and checks the menu side: splash and
 * fades, music kept across scenes, GameState saved in PlayerPrefs, Play Games sign-in, the video
 * timer and the leave-time reminder. Tests read scene objects by name, static singletons such as
 * GameState.gs, saved prefs and printed output; Engine.Reset inside a test begins another start.
 */
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void SplashFadesAfterTwoSecondsThenLoadsMainTitle()
	{
		// The fade flag must turn on between 1.9 and 2.1 s, and MainTitle must load between 2.1
		// and 2.5 s.
		Play("load Logo", "wait 1.9");
		Assert.False(Find<Animator>("CompanyFade").GetBool("enable"));
		Play("wait 0.2");
		Assert.True(Find<Animator>("CompanyFade").GetBool("enable"));
		Assert.Equal("Logo", Application.loadedLevelName);
		Play("wait 0.4");
		Assert.Equal("MainTitle", Application.loadedLevelName);
	}

	[Fact]
	public void FadeScreenFadesInAndGoes()
	{
		Play("load MainTitle", "wait 0.1");
		Assert.True(Find<Animator>("FadeScreen").GetBool("enable"));
		Play("wait 0.35");
		Assert.Null(GameObject.Find("FadeScreen"));
	}

	[Fact]
	public void MenuMusicIsKeptOnceAndLeftInGame()
	{
		Play("load MainTitle", "wait 0.1");
		GameObject kept = GameObject.Find("ms");
		Assert.True(kept.GetComponent<AudioSource>().isPlaying);
		// Renaming the playing music object tells it apart from the fresh ms that MainTitle brings
		// on reload, which must not stay.
		kept.name = "kept";
		Play("load Options", "load MainTitle", "wait 0.1");
		Assert.Null(GameObject.Find("ms"));
		Assert.NotNull(GameObject.Find("kept"));
		Assert.NotNull(GameObject.Find("details"));
		Play("load GameScene1", "wait 0.1");
		Assert.Null(GameObject.Find("kept"));
		Assert.Null(GameObject.Find("details"));
		Play("load MainTitle", "wait 0.1");
		Assert.True(Find<AudioSource>("ms").isPlaying);
		Assert.Same(GameObject.Find("ms").GetComponent<GameMusicIntro>(), GameMusicIntro.gameMusicIntro);
	}

	/// <summary>Every key that Guardar writes comes back in a new start; the others are not saved.</summary>
	[Fact]
	public void GameStateIsKeptAcrossScenesAndSavesEveryValue()
	{
		Play("load MainTitle", "wait 0.1");
		GameState state = GameState.gs;
		Assert.Equal(new[] { 1, 1 }, new[] { state.hat0, state.hat3 });
		Play("load Options", "load MainTitle", "wait 0.1");
		Assert.Same(state, GameState.gs);
		string[] notSaved = { "coin", "lastItem", "lastSelectedScreen", "lastSelectedGuineaPig", "multiplicador", "lastScore" };
		// Every public instance int gets its index plus one and every string gets GameScene plus
		// its index, e.g. a field at index 3 becomes 4 or GameScene3, so each saved value is
		// distinct.
		FieldInfo[] fields = typeof(GameState).GetFields(BindingFlags.Instance | BindingFlags.Public);
		for (int i = 0; i < fields.Length; i++)
		{
			if (fields[i].FieldType == typeof(int)) fields[i].SetValue(state, i + 1);
			if (fields[i].FieldType == typeof(string)) fields[i].SetValue(state, "GameScene" + i);
		}
		state.wait4Video = true;
		state.Guardar();
		PlayerPrefs.Save();
		Engine.Reset();
		Play("load MainTitle", "wait 0.02");
		foreach (FieldInfo field in fields)
			if (field.FieldType == typeof(int) && System.Array.IndexOf(notSaved, field.Name) < 0 || field.Name == "levelToLoad")
				Assert.Equal(field.GetValue(state), field.GetValue(GameState.gs));
		Assert.True(GameState.gs.wait4Video);
	}

	[Fact]
	public void PlayGamesSignsInFromTheCupAndShowsWhatWasReported()
	{
		Play("load MainTitle", "load Options");
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.False(Social.localUser.authenticated);
		Play("tap cup");
		Assert.True(Social.localUser.authenticated);
		Play("type hesoyam", "wait 0.1", "tap cup");
		// Splitting on the line gives one more piece than it appears, so the achievement must be
		// printed exactly twice.
		Assert.Equal(2, Output.Split("[play games] achievement YOUR_ACHIEVEMENT_ID_CHEAT: 100").Length - 1);
	}

	[Fact]
	public void PlayGamesKeepsNothingBeforeSignInAndInTheEditor()
	{
		// The cheat typed before sign-in must lead to no achievement report, even after the cup
		// signs the player in.
		Play("load MainTitle", "load Options", "type hesoyam", "wait 3", "tap cup", "tap cup");
		Assert.DoesNotContain("[play games] achievement", Output);
		Engine.Reset();
		Application.isEditor = true;
		Play("load MainTitle", "load Options", "tap cup");
		Assert.False(Social.localUser.authenticated);
		Assert.Contains("[play games] DummyClient.Authenticate", Output);
	}

	[Fact]
	public void StringsComeInSpanishAndEnglish()
	{
		Play("load MainTitle", "wait 0.1");
		Assert.Equal("¡Nivel superado!", GameState.gs.setLan(4));
		Assert.Equal("Level Beaten!", GameState.gs.setLan(5));
	}

	[Fact]
	public void VideoTimerAddsTheSavedTimeAndResetsPast360()
	{
		Play("load MainTitle", "wait 0.1");
		GameState.gs.wait4Video = true;
		GameState.gs.timerSave = 100;
		Play("wait 1");
		// The saved timer is the saved time plus the elapsed time, truncated: at Time.time 1.2 it
		// is 101.
		Assert.Equal((int)(100 + Time.time), PlayerPrefs.GetInt("timer"));
		// At 360 the wait ends: the flag clears and both the saved and the running timer return to
		// 0.
		GameState.gs.timerSave = 360;
		Play("wait 0.1");
		Assert.False(GameState.gs.wait4Video);
		Assert.Equal(0, PlayerPrefs.GetInt("timer"));
		Assert.Equal(0f, GameState.gs.timer);
	}

	[Fact]
	public void LeavingSchedulesTheReminderAndQuitsAndTheNextStartCancelsIt()
	{
		Play("load MainTitle", "wait 0.1", "key Home");
		Assert.True(Engine.quit);
		Assert.Equal("¡Tu cobaya está hambrienta!", Assert.Single(ELANManager.scheduled).message);
		Engine.Reset();
		Play("load MainTitle", "wait 0.1");
		Assert.Empty(ELANManager.scheduled);
		// With disableNot set to 1, quitting by Backspace must schedule nothing.
		GameState.gs.disableNot = 1;
		Play("key Backspace");
		Assert.True(Engine.quit);
		Assert.Empty(ELANManager.scheduled);
	}
}
