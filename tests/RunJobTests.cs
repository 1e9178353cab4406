using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 9 to 13: the run, pause, death and revive, win, and the score screen.
/// </summary>
public class RunJobTests
{
	static MGameController Game
	{
		get { return MGameController.instance; }
	}

	[Fact]
	public void Job09RunPassesAndMissesWalls()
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
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job09FirstRunStopsForThePoseLesson()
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

	[Fact]
	public void Job09ChaserTakesTheNextPathAndCameraFollows()
	{
		Launch.Start();
		Runner.Play();
		for (int i = 0; i < 6 && (Game.CurTarget == null || Game.CurTarget.position.x < 1f); i++)
		{
			Runner.MeetWall(true);
		}
		Assert.True(Game.CurTarget.position.x > 1f, "the chaser did not turn onto the next path");
		Assert.True(Game.CurTarget.forward.x > 0.9f);
		Transform camera = Launch.On("MainCamera").transform;
		Assert.Equal(Game.GamePlayer.cameraPoint.position, camera.position);
		Assert.Empty(Host.Errors);
	}
}
