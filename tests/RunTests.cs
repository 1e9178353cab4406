/*
 * Checks how a revive is priced and paid after a death, and how the rider picks its next path and
 * updates walls at a path end. StartRun and Die bring a run up to the revive prompt. Path and Wall
 * build bare scene objects, so path and wall handling can be driven without a full level.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The revive price and its branches during a run, and the chaser's choice of path with the
/// walls it shows.
/// </summary>
public class RunTests
{
	/// <summary>
	/// Marking the pose lesson seen keeps the run from pausing for it; the 1.5 s wait lets the
	/// player spawn.
	/// </summary>
	static void StartRun(bool reviveLessonSeen)
	{
		Launch.Start();
		MDataSave.instance.AniTeach = true;
		MDataSave.instance.ReviveTeach = reviveLessonSeen;
		Launch.Do("click ShowLevel", "click ShowNorPlayMenu", "click Play", "wait 1.5");
		Assert.NotNull(MGameController.instance.GamePlayer);
	}

	/// <summary>
	/// Zero lives plus JudgePlayerDie causes the death, and one frame step lets the revive button
	/// appear.
	/// </summary>
	static void Die()
	{
		MGameController.instance.CurLife = 0;
		MGameController.instance.JudgePlayerDie();
		Host.Step();
		Assert.NotNull(Launch.On("Revive"));
	}

	/// <summary>
	/// Starting a run overwrites any leftover price: 0 coins before the revive lesson was seen, 200
	/// after, and 0 gems either way.
	/// </summary>
	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 200)]
	public void RevivePriceIsFreeUntilTheLessonWasSeen(bool seen, int price)
	{
		Launch.Start();
		MDataSave.instance.ReviveTeach = seen;
		MGameController.instance.reviveCoin = 77;
		MGameController.instance.reviveGem = 3;
		Launch.Do("click ShowLevel", "click ShowNorPlayMenu", "click Play");
		Assert.Equal(price, MGameController.instance.reviveCoin);
		Assert.Equal(0, MGameController.instance.reviveGem);
	}

	/// <summary>
	/// At 199 coins, one short of the 200 price, the store opens with time stopped and nothing is
	/// spent. Closing it resumes time and returns to the revive panel, with the player still dead.
	/// </summary>
	[Fact]
	public void TooPoorToReviveOpensTheCoinStoreThenResumes()
	{
		StartRun(true);
		Die();
		MDataSave.instance.Coin = 199;
		Launch.Do("click Revive");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Launch.On("CoinStore"));
		Assert.Equal(199, MDataSave.instance.Coin);
		Assert.Equal(0, MGameController.instance.CurLife);

		Launch.Do("click CloseMenu");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Launch.On("CoinStore"));
		Assert.NotNull(Launch.On("RevivePanel"));
		Assert.Equal(199, MDataSave.instance.Coin);
		Assert.Equal(0, MGameController.instance.CurLife);
	}

	/// <summary>
	/// The first revive costs 200 coins (1000 to 800). Later ones cost gems, doubling from 1 to 2
	/// to 4. With only 3 gems against a price of 4, TryRevivePlayer(false) leaves both gems and
	/// lives unchanged.
	/// </summary>
	[Fact]
	public void RevivePaysCoinsFirstThenDoublingGems()
	{
		StartRun(true);
		Die();
		Launch.Do("click Revive");
		Assert.Equal(800, MDataSave.instance.Coin);
		Assert.Equal(1, MGameController.instance.CurLife);
		Assert.Null(Launch.On("RevivePanel"));
		Assert.Equal(70, MGameController.progress);

		Die();
		Assert.Equal("1", Launch.Text("ReviveGems"));
		MDataSave.instance.Gem = 3;
		Launch.Do("click Revive");
		Assert.Equal(new int[] { 800, 2, 1 }, new int[] { MDataSave.instance.Coin, MDataSave.instance.Gem, MGameController.instance.CurLife });

		Die();
		Assert.Equal("2", Launch.Text("ReviveGems"));
		Launch.Do("click Revive");
		Assert.Equal(0, MDataSave.instance.Gem);
		Assert.Equal(4, MGameController.instance.reviveGem);

		Die();
		MDataSave.instance.Gem = 3;
		MGameController.instance.TryRevivePlayer(false);
		Assert.Equal(3, MDataSave.instance.Gem);
		Assert.Equal(0, MGameController.instance.CurLife);
	}

	static iTweenPath Path(string name, Vector3 from, Vector3 to)
	{
		iTweenPath path = new GameObject(name).AddComponent<iTweenPath>();
		path.nodes = new List<Vector3> { from, to };
		return path;
	}

	static GameObject Wall<T>(GameObject parent, Vector3 facing, bool active) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.parent = parent.transform;
		// LookRotation aligns the wall's forward axis with the given direction, which is what
		// decides whether it counts as facing along or against the way of travel.
		go.transform.rotation = Quaternion.LookRotation(facing);
		go.AddComponent<T>();
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The next path has one end a unit from the rider either way round. After OnPathEnd, its nodes
	/// run from that near end, the distant path is untouched, walls facing the new way show and
	/// those facing back hide. Half a second later, the rider has moved along z toward the far end.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AtAPathEndTheNearestPathIsTakenAndItsWallsShown(bool nearEndIsLast)
	{
		Launch.Start();
		Vector3 near = new Vector3(10, 0, 1);
		Vector3 far = new Vector3(10, 0, 20);
		iTweenPath done = Path("Done", Vector3.zero, new Vector3(10, 0, 0));
		iTweenPath next = nearEndIsLast ? Path("Next", far, near) : Path("Next", near, far);
		iTweenPath away = Path("Away", new Vector3(30, 0, 0), new Vector3(50, 0, 0));
		GameObject walls = new GameObject("Walls");
		GameObject ahead = Wall<MNorWall>(walls, Vector3.forward, false);
		GameObject behind = Wall<MNorWall>(walls, -Vector3.forward, true);
		// Wall updates go through the controller's level, so a level holding only these walls is
		// put in its place.
		MGameController.instance.level = new CLevelFull { allWalls = new GameObject[] { walls } };

		GameObject go = new GameObject("Rider");
		go.AddComponent<Animator>();
		MPlayer rider = go.AddComponent<MPlayer>();
		go.transform.position = new Vector3(10, 0, 0);
		// lastPath is private; setting it tells the rider which path just ended.
		typeof(MPlayer).GetField("lastPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(rider, done);
		go.SendMessage("OnPathEnd");

		Assert.Equal(new List<Vector3> { near, far }, next.nodes);
		Assert.Equal(new Vector3(30, 0, 0), away.nodes[0]);
		Assert.True(ahead.activeSelf);
		Assert.False(behind.activeSelf);
		Host.Run(0.5f);
		Assert.Equal(10f, go.transform.position.x, 3);
		Assert.InRange(go.transform.position.z, 4f, 7f);
	}

	/// <summary>
	/// A new direction shows plain walls facing it and hides those facing back, leaving side walls
	/// as they were; pose and wreck walls facing back are destroyed. Repeating the same direction
	/// changes nothing, so the re-shown against wall stays active.
	/// </summary>
	[Fact]
	public void ShowWallsTurnsTheWallsToTheNewWayOnce()
	{
		Launch.Start();
		GameObject walls = new GameObject("Walls");
		GameObject along = Wall<MNorWall>(walls, Vector3.forward, false);
		GameObject against = Wall<MNorWall>(walls, -Vector3.forward, true);
		GameObject right = Wall<MNorWall>(walls, Vector3.right, true);
		GameObject left = Wall<MNorWall>(walls, -Vector3.right, false);
		GameObject poseAlong = Wall<MAniWall>(walls, Vector3.forward, true);
		GameObject poseAgainst = Wall<MAniWall>(walls, -Vector3.forward, true);
		GameObject wreckAlong = Wall<MColWall>(walls, Vector3.forward, true);
		GameObject wreckAgainst = Wall<MColWall>(walls, -Vector3.forward, false);
		CLevelFull level = new CLevelFull { allWalls = new GameObject[] { walls } };

		level.ShowWalls(new Vector3(0, 0, 3));
		// Destroy takes effect at the end of a frame, so one step is needed before destroyed walls
		// compare equal to null.
		Host.Step();
		Assert.Equal(new bool[] { true, false, true, false }, new bool[] { along.activeSelf, against.activeSelf, right.activeSelf, left.activeSelf });
		Assert.True(poseAlong != null && wreckAlong != null);
		// Unity's overloaded == reports destroyed objects as null, which a plain null check such
		// as Assert.Null does not.
		Assert.True(poseAgainst == null);
		Assert.True(wreckAgainst == null);

		against.SetActive(true);
		level.ShowWalls(new Vector3(0, 0, 8));
		Assert.True(against.activeSelf);

		level.ShowWalls(-Vector3.right);
		Assert.Equal(new bool[] { true, true, false, true }, new bool[] { along.activeSelf, against.activeSelf, right.activeSelf, left.activeSelf });
	}
}
