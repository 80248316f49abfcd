/*
 * Checks how the controller handles crashes, the continue countdown, video resumes, finishes,
 * fails, unlocks and menu buttons. Before each test, the constructor resets the static state and
 * saved values, routes the console into a string log and builds a fresh scene. The tests then play
 * simulated seconds with Time.Play and assert on pages, scores, saved values and log lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameControllerTests
{
	StringWriter log = new();
	GameController game;

	public GameControllerTests()
	{
		PlayerPrefs.DeleteAll();
		// This is a copy, so a test that changes levelscores leaves fixedscores intact for the
		// next test.
		GameController.levelscores = (int[])GameController.fixedscores.Clone();
		GameController.totalFails = 0;
		LevelSelection_BikeMaster.SelectedLevel = 1;
		SelectWorld_BM.selectedWorld = 0;
		DailyChallangePage_BM.isDailyChalLevelPlaying = Menu_BikeMaster.IsMultiPlayer = false;
		// The console is redirected before the scene is built, so lines such as the scene load
		// also land in the log.
		Console.SetOut(log);
		game = Program.BuildScene();
	}

	static int Saved(string key)
	{
		return PlayerPrefManager.getIntVal(key, 0);
	}

	[Fact]
	public void CrashShowsOneFiveSecondCountdown()
	{
		GameController.NotifyLevelFail();
		Time.Play(2.5f);
		// A second crash must not restart the countdown: 2.5 s of five gives a fill of 0.5.
		GameController.NotifyLevelFail();
		Assert.True(game.prefailPg.activeSelf);
		Assert.Equal(0.5f, game.ContimueTime_img.fillAmount, 0.01f);
		Time.Play(3);
		Assert.Equal(1f, game.ContimueTime_img.fillAmount);
	}

	[Fact]
	public void CountdownEndFailsTheRun()
	{
		LevelSelection_BikeMaster.SelectedLevel = 3;
		GameController.NotifyLevelFail();
		Time.Play(5.1f);
		Assert.False(game.prefailPg.activeSelf);
		Assert.True(game.levelFailRef.gameObject.activeSelf);
		// Level 3 is index 2 of levelscores.
		Assert.Equal(1900, GameController.levelscores[2]);
		Assert.Equal(1, GameController.totalFails);
		Assert.DoesNotContain("music", log.ToString());
		// The three fail sounds are expected only after a further delay: none by 5.1 s, then all
		// three, in this order, within 5 more seconds.
		Time.Play(5);
		Assert.Contains("music stops\neffects plays fail at volume 0.5\nengine stops", log.ToString());
	}

	[Fact]
	public void VideoResumesTheRun()
	{
		GameController.NotifyLevelFail();
		game.watchVideoResume();
		Assert.False(game.prefailPg.activeSelf);
		Assert.Contains("reward video 0 for Resume", log.ToString());
		Time.Play(6);
		Assert.Equal(0, GameController.totalFails);
		// IsFailedNow is cleared by hand, so the next crash must run the full countdown to a fail.
		GameController.IsFailedNow = false;
		GameController.NotifyLevelFail();
		Time.Play(5.1f);
		Assert.Equal(1, GameController.totalFails);
	}

	[Fact]
	public void FinishScoresUnlocksAndCelebrates()
	{
		// The total should rise by the level's 900, from 99500 to 100400, after which the level's
		// entry reads 1000.
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, 99500);
		GameController.levelscores[0] = 900;
		GameController.NotifyLevelComplete(new Vector3(50, 10, 0));
		Assert.Contains("music stops\neffects plays finish", log.ToString());
		Assert.Equal(1000, GameController.levelscores[0]);
		Assert.Equal("Total Score :   100400", game.summaryTxts[2].text);
		Assert.Contains("ad page LC for level 1 with score 100090", log.ToString());
		Assert.Null(GameObject.Find("firework1(Clone)"));
		Time.Play(1.04f);
		// The clone is expected at the finish point (50, 10, 0) plus (-1.5, -6, 0), and the
		// complete page opens only later.
		Assert.Equal(new Vector3(48.5f, 4, 0), GameObject.Find("firework1(Clone)").transform.position);
		Assert.False(game.lvlCompleteScriptRef.gameObject.activeSelf);
		Time.Play(0.5f);
		Assert.True(game.lvlCompleteScriptRef.gameObject.activeSelf);
	}

	[Fact]
	public void HomeLoadsTheMenuAndResetsTheFailCount()
	{
		GameController.totalFails = 3;
		game.GoHome();
		Assert.Contains("scene 2StuntmasterMenu loaded", log.ToString());
		Assert.Equal(0, GameController.totalFails);
	}

	[Fact]
	public void MoreGamesAsksTheAdManager()
	{
		game.moreGames();
		Assert.Contains("more games page", log.ToString());
	}

	[Fact]
	public void FailScoreStopsAtHalfAndFailCountWrapsAt15()
	{
		// From 550, a fail stops at 500, and the 15th fail wraps the count from 14 to 0.
		GameController.levelscores[0] = 550;
		GameController.totalFails = 14;
		game.MakeFullFail();
		Assert.Equal(500, GameController.levelscores[0]);
		Assert.Equal(0, GameController.totalFails);
	}

	[Fact]
	public void OnlyTheFurthestLevelOutsideDailyChallengesUnlocksAndPays()
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked, 5);
		LevelSelection_BikeMaster.SelectedLevel = 2;
		game.UnlockNextLevel();
		LevelSelection_BikeMaster.SelectedLevel = 5;
		DailyChallangePage_BM.isDailyChalLevelPlaying = true;
		// Level 2 is behind the 5 unlocked levels and level 5 is a daily challenge, so neither
		// raises the count or pays coins, though a reward of 1000 is still named.
		game.UnlockNextLevel();
		Assert.Equal(5, Saved(PlayerPrefManager.levelsUnlocked));
		Assert.Equal("1000", GameController.WonedReward);
		Assert.Equal(0, Saved(PlayerPrefManager.coins));

		DailyChallangePage_BM.isDailyChalLevelPlaying = false;
		SelectWorld_BM.selectedWorld = 1;
		LevelSelection_BikeMaster.SelectedLevel = 1;
		game.UnlockNextLevel();
		SelectWorld_BM.selectedWorld = 2;
		game.UnlockNextLevel();
		Assert.Equal(2, Saved(PlayerPrefManager.levels_Wa_Unlocked));
		Assert.Equal(2, Saved(PlayerPrefManager.levels_Wb_Unlocked));
		Assert.Equal(2, Saved(PlayerPrefManager.levelsUnlocked));
		Assert.Equal(4000, Saved(PlayerPrefManager.coins));
	}

	[Fact]
	public void MultiplayerEndsTheLevelWithoutScoring()
	{
		Menu_BikeMaster.IsMultiPlayer = true;
		GameController.NotifyLevelComplete(Vector3.zero);
		GameController.NotifyLevelFail();
		Assert.Contains("music stops", log.ToString());
		// In multiplayer, neither event opens the continue page or saves a score; only the music
		// stops.
		Assert.False(game.prefailPg.activeSelf);
		Assert.Equal(0, Saved(PlayerPrefManager.totalScore));
	}
}
