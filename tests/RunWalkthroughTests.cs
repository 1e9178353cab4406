/*
 * Drives whole runs through Launch, Runner and Host. Runner.Play starts a run, Runner.MeetWall
 * makes the player pass or miss the next wall, Host advances time, and Launch.Do clicks, swipes
 * and waits by name. Progress values mark the state along the way: 50 just after starting, 70
 * while running, 40 in the pose lesson, 20 at death and 25 after a catch. Several tests end by
 * requiring Host.Errors to be empty, so any logged error fails the walkthrough.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Walkthroughs of the run, pause, death and revive, win, and the score screen.
/// </summary>
public class RunWalkthroughTests
{
	static MGameController Game
	{
		get { return MGameController.instance; }
	}

	/// <summary>
	/// A pass raises the combo, shrinks the gap, moves the ruler and picks up coins dropped behind
	/// the chaser. A miss costs a life, clears the combo and leaves a wreck wall in the level.
	/// </summary>
	[Fact]
	public void RunPassesAndMissesWalls()
	{
		Launch.Start();
		Runner.Play();
		Host.Step();
		Assert.Equal(50, MGameController.progress);
		Assert.Equal("run_music", Game.gAudio.musicSource.clip.name);
		Host.Run(3f);
		Assert.Equal(70, MGameController.progress);
		Assert.InRange(Vector3.Distance(Game.CurPlayer.position, Game.CurTarget.position), 9f, 11f);

		Runner.MeetWall(true);
		Assert.Equal(1, Game.PassCount);
		Assert.True(Launch.On("Combo").activeSelf);
		Assert.Equal("Combo\n1", Launch.Text("Combo"));
		Assert.Equal(1, Game.GamePlayer.passEffectParent.childCount);
		Assert.True(Game.CurDistance < 10f);
		Assert.True(Launch.On("RulerPlayer").transform.localPosition.y > 0f);
		Assert.Equal(3, Game.CurLife);
		Assert.Equal(Game.CurScore.ToString(), Launch.Text("Score"));
		Assert.True(Game.CurCoin > 0, "coins dropped behind the chaser were not picked up");
		Assert.Equal(Game.CurCoin.ToString(), Launch.Text("RunCoins"));

		Runner.MeetWall(false);
		Assert.Equal(2, Game.CurLife);
		Assert.False(MUiController.instance.run.lifes[2].activeSelf);
		Assert.Equal(0, Game.ContinuePass);
		Assert.True(Game.CurDistance > 10f - 0.4f);
		Assert.NotEmpty(Game.curLevel.GetComponentsInChildren<MColWall>());

		// After swiping right, the next wall leaves the player with no lives and the game at the
		// death state.
		Launch.Do("swipe right");
		Assert.Equal(PlayerPositionType.Right, Game.GamePlayer.PosType);
		Runner.MeetWall(true);
		Assert.Equal(0, Game.CurLife);
		Assert.Equal(20, MGameController.progress);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// With the pose lesson unseen, the run stops within six seconds at time scale 0. The lesson's
	/// click resumes it, sets the pose to Up and records the lesson as seen.
	/// </summary>
	[Fact]
	public void FirstRunStopsForThePoseLesson()
	{
		Launch.Start();
		Runner.Play(false);
		Host.Run(6f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(40, MGameController.progress);
		Launch.Do("click TeachPose");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(70, MGameController.progress);
		Assert.Equal(PlayerPoseAniType.Up, Game.GamePlayer.PoseType);
		Assert.True(MDataSave.instance.AniTeach);
		Assert.Null(Launch.On("PoseLesson"));
	}

	/// <summary>
	/// Uses the unlocked second outfit; after one pass the chaser has lost its hat and a smile
	/// shows. The guide material is named right or wrong depending on whether the two poses match.
	/// </summary>
	[Fact]
	public void ClothesGuideMultiplierTurnsAndCamera()
	{
		Launch.Start();
		MDataSave.instance.UnlockCurPlayer(1);
		Runner.Play(true, "SelectPlayer1");
		Runner.MeetWall(true);
		Host.Run(1f);
		Assert.DoesNotContain(Game.CurTarget.GetComponentsInChildren<Transform>(), t => t.name == "Hat");
		Assert.Equal(1, Launch.On("Smiles").transform.childCount);
		Assert.True(Game.CurCoin >= 5);
		Material guide = Game.GamePlayer.nevigationParent.GetChild(0).GetComponent<Renderer>().material;
		Assert.Equal(Game.GamePlayer.PoseType == Game.GameTarget.PoseType ? "right" : "wrong", guide.name);
		// Passes continue, up to six, until the chaser turns onto a path along +x; by then the
		// multiplier has reached 2 and its effect is showing.
		for (int i = 0; i < 6 && Game.CurTarget.position.x < 1f; i++)
		{
			Runner.MeetWall(true);
		}
		Assert.NotNull(Launch.On("MulEffect2 (Clone)"));
		Assert.True(Game.CurTarget.position.x > 1f, "the chaser did not turn onto the next path");
		Assert.True(Game.CurTarget.forward.x > 0.9f);
		// A miss resets the multiplier and removes the effect; three more passes bring it back,
		// matching one step per 3 passes.
		Runner.MeetWall(false);
		Assert.Null(Launch.On("MulEffect2 (Clone)"));
		for (int i = 0; i < 3; i++)
		{
			Runner.MeetWall(true);
		}
		Assert.NotNull(Launch.On("MulEffect2 (Clone)"));
		Transform camera = Launch.On("MainCamera").transform;
		Assert.Equal(Game.GamePlayer.cameraPoint.position, camera.position);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Pausing freezes the chaser. Continuing starts a countdown from 3 that keeps time stopped,
	/// and pausing during it makes the next continue count from 3 again. Restart replaces the level
	/// and clears run coins, and BackMenu returns to the level menu.
	/// </summary>
	[Fact]
	public void PauseContinueRestartAndBack()
	{
		Launch.Start();
		Runner.Play();
		Host.Run(4f);
		Launch.Do("click PauseGame");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Launch.On("MidBlack"));
		Vector3 held = Game.CurTarget.position;
		Launch.Do("wait 1");
		Assert.Equal(held, Game.CurTarget.position);
		Launch.Do("click ContinueGame");
		Assert.Equal("3", Launch.Text("Count"));
		Launch.Do("wait 1.5");
		Assert.Equal("2", Launch.Text("Count"));
		Assert.Equal(0f, Time.timeScale);
		Launch.Do("click PauseGame", "wait 5");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Launch.On("PauseMenu"));
		Assert.NotNull(Launch.On("MidBlack"));
		Assert.Equal(held, Game.CurTarget.position);
		Launch.Do("click ContinueGame");
		Assert.Equal("3", Launch.Text("Count"));
		Launch.Do("wait 4.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Launch.On("Count"));
		Assert.Null(Launch.On("MidBlack"));
		Assert.NotEqual(held, Game.CurTarget.position);

		GameObject level = Game.curLevel;
		Launch.Do("click PauseGame", "click RestartGame", "wait 1");
		Assert.True(level == null);
		Assert.NotNull(Game.curLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("0", Launch.Text("RunCoins"));
		Assert.NotNull(Launch.On("PauseGame"));

		Launch.Do("click PauseGame", "click BackMenu");
		Assert.Null(Launch.On("RunMenu"));
		Assert.NotNull(Launch.On("ShowLevel"));
		Assert.Equal(1f, Time.timeScale);
		// Destroy is deferred to the end of the frame, so a step is needed before curLevel reads
		// as null.
		Host.Step();
		Assert.True(Game.curLevel == null);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// The first death shows the revive lesson and a free revive; the next costs a gem, and
	/// without one the coin store opens, whose CloseMenu lets the ring run out.
	/// </summary>
	[Fact]
	public void DeathReviveAndGameEnd()
	{
		Launch.Start();
		Runner.Play();
		for (int i = 0; i < 3; i++)
		{
			Runner.MeetWall(false);
		}
		Assert.Equal(20, MGameController.progress);
		Assert.NotNull(Launch.On("ReviveLesson"));
		Assert.Equal("0", Launch.Text("ReviveCoins"));
		Assert.True(MDataSave.instance.ReviveTeach);
		// At death the chaser faces back toward the player; after the revive it faces the player's
		// way again.
		Assert.True(Vector3.Distance(Game.CurTarget.forward, -Game.CurPlayer.forward) < 0.1f);
		Launch.Do("click Revive");
		Assert.Equal(1, Game.CurLife);
		Assert.True(Vector3.Distance(Game.CurTarget.forward, Game.CurPlayer.forward) < 0.1f);
		Assert.Equal(1000, MDataSave.instance.Coin);
		Assert.Null(Launch.On("RevivePanel"));
		// The revive leaves time stopped; only the 4.5 s countdown restarts it.
		Assert.Equal(0f, Time.timeScale);
		Launch.Do("wait 4.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(70, MGameController.progress);

		Runner.MeetWall(false);
		Assert.Equal(20, MGameController.progress);
		Assert.Equal("1", Launch.Text("ReviveGems"));
		MDataSave.instance.Gem = 0;
		Launch.Do("click Revive");
		Assert.NotNull(Launch.On("CoinStore"));
		Assert.Equal(0f, Time.timeScale);
		Launch.Do("click CloseMenu");
		Assert.Null(Launch.On("CoinStore"));
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Launch.On("RevivePanel"));
		// 3.1 s lets the revive ring expire, and 1.6 s more brings up the score panel.
		Launch.Do("wait 3.1");
		Assert.Null(Launch.On("RevivePanel"));
		Launch.Do("wait 1.6");
		Assert.NotNull(Launch.On("ScorePanel"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// A starting gap of 4.3 minus one 0.4 shrink gives 3.9, past the catch point, so a single pass
	/// wins. The unlock of the second outfit survives a relaunch from the save, while the third
	/// stays locked.
	/// </summary>
	[Fact]
	public void CatchingTheChaserWinsAndUnlocks()
	{
		string save = Launch.Start();
		Game.fullLevels[0].GetComponent<MLevelFull>().level.initDistance = 4.3f;
		Runner.Play();
		Runner.MeetWall(true);
		Launch.Do("wait 1");
		Assert.Equal(25, MGameController.progress);
		Assert.True(MDataSave.instance.CheckCurPlayerUnlock(1));
		Assert.Equal((float)PlayerBaseAniType.Die, Game.CurTarget.GetComponent<Animator>().GetFloat("runFactor"));
		Launch.Do("wait 6.5");
		Assert.NotNull(Launch.On("ScorePanel"));

		Host.Quit();
		Launch.Start(save);
		Assert.True(MDataSave.instance.CheckCurPlayerUnlock(1));
		Assert.False(MDataSave.instance.CheckCurPlayerUnlock(2));
	}

	/// <summary>
	/// With a best of 1 and the revive lesson already seen, a death after three passes shows a paid
	/// revive, which is left to run out. The score screen then counts up, posts score and combo 3
	/// to the leaderboards and credits coins at 1.5×, rounded up; for example, 7 run coins give
	/// ceil(10.5) = 11.
	/// </summary>
	[Fact]
	public void ScoreScreenCountsSavesAndReplays()
	{
		string save = Launch.Start();
		MDataSave.instance.SetScore(1);
		Runner.Play();
		for (int i = 0; i < 3; i++)
		{
			Runner.MeetWall(true);
		}
		MDataSave.instance.ReviveTeach = true;
		Game.CurLife = 0;
		Game.JudgePlayerDie();
		Launch.Do("wait 3.2");
		int score = Game.CurScore;
		int coins = Game.CurCoin;
		Launch.Do("wait 1.5");
		Assert.NotNull(Launch.On("ScorePanel"));
		Assert.Equal(score, GooglePlayManager.instance.GetBestScore("leaderboard_high_score"));
		Assert.Equal(3, GooglePlayManager.instance.GetBestScore("leaderboard_combo"));
		// Read mid-count, the shown score lies strictly between the start and the final value.
		Assert.InRange(int.Parse(Launch.Text("FinalScore")), 1, score - 1);
		Launch.Do("wait 5");
		Assert.Equal(score.ToString(), Launch.Text("FinalScore"));
		Assert.Equal("star_yellow", Launch.On("ScoreStar0").GetComponent<UISprite>().spriteName);
		Assert.Equal("star_white", Launch.On("ScoreStar1").GetComponent<UISprite>().spriteName);
		Assert.NotNull(Launch.On("Record"));
		Assert.Equal(Mathf.CeilToInt(coins * 1.5f).ToString(), Launch.Text("FinalCoins"));
		Assert.Null(Launch.On("ScoreLock"));
		Assert.Equal(score, MDataSave.instance.Score);
		Assert.Equal(1000 + Mathf.CeilToInt(coins * 1.5f), MDataSave.instance.Coin);
		Assert.Equal(1, MDataSave.instance.Count);
		Assert.Equal(3, MDataSave.instance.GetAhiCurProcess(0));

		Launch.Do("click Replay", "wait 0.1");
		Assert.Null(Launch.On("ScorePanel"));
		Assert.NotNull(Launch.On("RunMenu"));
		Assert.Equal(50, MGameController.progress);
		Launch.Do("click PauseGame", "click BackMenu");
		Assert.NotNull(Launch.On("ShowLevel"));

		Host.Quit();
		Launch.Start(save);
		Assert.Equal(score, MDataSave.instance.Score);
		Assert.Equal(1, MDataSave.instance.Count);
	}
}
