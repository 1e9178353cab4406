/*
 * Checks the level rules on the scene's first full level, then the achievement menu, swipe input
 * and multiplier effect through clicks and private fields. LevelAfterPasses builds a run of
 * uninterrupted passes so the multiplier, score and coin cases share one starting point. RunOut
 * drains a coroutine at a fixed frame step so distance changes come out exact. Each test calls
 * Launch.Start before touching any singleton.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules under the run and the menus: multiplier, score, distance, the gap label,
/// achievement stars, touch thresholds and the multiplier effect.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// The scene's level as built (changeMulPass 3, maxMul 5, scoreMul 10).
	/// </summary>
	static CLevel SceneLevel()
	{
		return MGameController.instance.fullLevels[0].GetComponent<MLevelFull>().level;
	}

	/// <summary>
	/// Passes are added one at a time, as consecutive wall passes would be; the multiplier, combo
	/// and pass count all build from these calls.
	/// </summary>
	static CLevel LevelAfterPasses(int passes)
	{
		CLevel level = SceneLevel();
		for (int i = 0; i < passes; i++)
		{
			level.AddOneContinuePass();
		}
		return level;
	}

	static void RunOut(IEnumerator routine)
	{
		// A fixed 0.125 s step makes each turn of the routine advance by the same amount, so the
		// final distance does not depend on real timing.
		Time.deltaTime = 0.125f;
		while (routine.MoveNext())
		{
		}
	}

	/// <summary>
	/// The cases fit a multiplier of 1 + passes / 3 capped at 5: 8 passes give 1 + 2 = 3, while 12
	/// and 15 both give 5. After a reset, one pass drops it back to 1, but saveMaxMul and maxCombo
	/// keep the best reached.
	/// </summary>
	[Theory]
	[InlineData(2, 1)]
	[InlineData(3, 2)]
	[InlineData(8, 3)]
	[InlineData(12, 5)]
	[InlineData(15, 5)]
	public void PassesRaiseTheMultiplierUpToItsCap(int passes, int mul)
	{
		Launch.Start();
		CLevel level = LevelAfterPasses(passes);
		Assert.Equal(mul, level.curMul);
		Assert.Equal(passes, level.maxCombo);
		Assert.Equal(passes, level.passCount);

		level.ResetContinuePass();
		level.AddOneContinuePass();
		Assert.Equal(1, level.curMul);
		Assert.Equal(1, level.continuePass);
		Assert.Equal(mul, level.saveMaxMul);
		Assert.Equal(passes, level.maxCombo);
	}

	/// <summary>
	/// Score grows by add × scoreMul 10 × multiplier and stops at 99999999. With 6 passes the
	/// multiplier is 3, so 100 + 1 × 10 × 3 … rather 100 + 3 × 10 × 3 = 190; with 12 passes,
	/// 99999990 + 50 is capped.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 1, 10)]
	[InlineData(6, 100, 3, 190)]
	[InlineData(12, 99999990, 1, 99999999)]
	public void AddScoreMultipliesByScoreMulAndMultiplier(int passes, int start, int add, int expected)
	{
		Launch.Start();
		CLevel level = LevelAfterPasses(passes);
		level.curScore = start;
		level.AddScore(add);
		Assert.Equal(expected, level.curScore);
	}

	/// <summary>
	/// Coins use only the multiplier: 10 + 7 × 3 = 31 at 6 passes, with the same 99999999 cap.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 7, 7)]
	[InlineData(6, 10, 7, 31)]
	[InlineData(12, 99999990, 10, 99999999)]
	public void AddCoinMultipliesByMultiplier(int passes, int start, int add, int expected)
	{
		Launch.Start();
		CLevel level = LevelAfterPasses(passes);
		level.curCoin = start;
		level.AddCoin(add);
		Assert.Equal(expected, level.curCoin);
	}

	/// <summary>
	/// Each drained routine takes 0.4 off the distance. The catch callback fires on the step from
	/// 4.1 to 3.7, and on neither the step before nor the one after.
	/// </summary>
	[Fact]
	public void DistanceShrinksAndTheCatchActsOnceAtFourPointZeroTwo()
	{
		Launch.Start();
		CLevel level = SceneLevel();
		int calls = 0;
		level.curDistance = 4.5f;
		RunOut(level.DoDuceDistance(() => calls++));
		Assert.Equal(4.1f, level.curDistance, 3);
		Assert.Equal(0, calls);

		RunOut(level.DoDuceDistance(() => calls++));
		Assert.Equal(3.7f, level.curDistance, 3);
		Assert.Equal(1, calls);

		RunOut(level.DoDuceDistance(() => calls++));
		Assert.Equal(3.3f, level.curDistance, 3);
		Assert.Equal(1, calls);
	}

	/// <summary>
	/// Below the best, the label shows the gap (500 − 320 = 180); at the best it shows 0; above it,
	/// it shows the score itself.
	/// </summary>
	[Theory]
	[InlineData(320, 500, "180")]
	[InlineData(500, 500, "0")]
	[InlineData(620, 500, "620")]
	public void GapLabelShowsWhatIsLeftToTheBest(int score, int best, string shown)
	{
		Launch.Start();
		MDataSave.instance.SetScore(best);
		MGameController.instance.level.curScore = score;
		MUiController.instance.UpdateMaxScore();
		Assert.Equal(shown, MUiController.instance.run.maxScoreLabel.text);
	}

	/// <summary>
	/// With a target of 10, stars turn yellow at 3, 7 and 10. The bar fills to progress / 10, and
	/// the coin button exists only at 10, with no claimed mark yet.
	/// </summary>
	[Theory]
	[InlineData(2, 0)]
	[InlineData(3, 1)]
	[InlineData(6, 1)]
	[InlineData(7, 2)]
	[InlineData(9, 2)]
	[InlineData(10, 3)]
	public void AchievementStarsFollowTheRatio(int progress, int yellow)
	{
		Launch.Start();
		MDataSave.instance.ResetAchiCurProcess(0, progress);
		Launch.Do("click ShowAchiMenu");
		MAchiItem item = Launch.On("Achievement0").GetComponent<MAchiItem>();
		string[] expected = new string[3];
		string[] shown = new string[3];
		for (int i = 0; i < 3; i++)
		{
			expected[i] = i < yellow ? "star_yellow" : "star_white";
			shown[i] = item.stars[i].spriteName;
		}
		Assert.Equal(expected, shown);
		Assert.Equal(progress + "/10", Launch.Text("Progress0"));
		Assert.Equal(progress / 10f, item.process.fillAmount, 4);
		Assert.Equal(progress == 10, Launch.On("GetCoin0") != null);
		Assert.Null(Launch.On("Gotten0"));
	}

	/// <summary>
	/// Achievement 0 pays 100 coins once (1000 to 1100), and the second click finds its button
	/// gone. CompleteCurAchi marks achievement 2 claimed without paying a gem, so Gem stays at its
	/// default of 1. The menu only reflects this after being reopened.
	/// </summary>
	[Fact]
	public void AwardButtonStaysUntilClaimed()
	{
		Launch.Start();
		MDataSave.instance.ResetAchiCurProcess(0, 10);
		MDataSave.instance.ResetAchiCurProcess(2, 200);
		Launch.Do("click ShowAchiMenu", "click GetCoin0", "click GetCoin0");
		Assert.Equal(1100, MDataSave.instance.Coin);
		Assert.Null(Launch.On("GetCoin0"));
		Assert.NotNull(Launch.On("Gotten0"));
		Assert.NotNull(Launch.On("GetGem2"));

		MDataSave.instance.CompleteCurAchi(2);
		Launch.Do("click CloseMenu", "click ShowAchiMenu");
		Assert.Null(Launch.On("GetGem2"));
		Assert.NotNull(Launch.On("Gotten2"));
		Assert.Null(Launch.On("GetCoin0"));
		Assert.Equal(1, MDataSave.instance.Gem);
	}

	/// <summary>
	/// Swipes are measured along x from a fixed press point. More than 256 pixels moves the player,
	/// 5 to 256 is ignored, and 4 or less changes pose.
	/// </summary>
	[Theory]
	[InlineData(257, GameInputType.moveRight)]
	[InlineData(-257, GameInputType.moveLeft)]
	[InlineData(256, GameInputType.none)]
	[InlineData(-256, GameInputType.none)]
	[InlineData(5, GameInputType.none)]
	[InlineData(-5, GameInputType.none)]
	[InlineData(4, GameInputType.changePose)]
	[InlineData(-4, GameInputType.changePose)]
	public void SwipeLengthPicksTheInput(int dx, GameInputType expected)
	{
		Launch.Start();
		MInput input = Launch.On("TouchCatcher").GetComponent<MInput>();
		BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
		// The press points are private, so reflection sets them instead of feeding touches.
		typeof(MInput).GetField("_downPosition", flags).SetValue(input, new Vector3(600, 300, 0));
		typeof(MInput).GetField("_upPosition", flags).SetValue(input, new Vector3(600 + dx, 300, 0));
		Assert.Equal(expected, input.CheckInputType());
	}

	/// <summary>
	/// ShowMulEffect(1) returns null and hides whatever is showing; each higher multiplier shows
	/// its own clone and hides the one before.
	/// </summary>
	[Fact]
	public void MultiplierEffectShowsOneAtATime()
	{
		Launch.Start();
		CEffect effect = MGameController.instance.effect;
		effect.CreateMulEffect(new GameObject("EffectPoint").transform);
		Assert.Null(effect.ShowMulEffect(1));

		GameObject two = effect.ShowMulEffect(2);
		Assert.Equal("MulEffect2 (Clone)", two.name);
		Assert.True(two.activeSelf);

		GameObject four = effect.ShowMulEffect(4);
		Assert.Equal("MulEffect4 (Clone)", four.name);
		Assert.True(four.activeSelf);
		Assert.False(two.activeSelf);

		Assert.Null(effect.ShowMulEffect(1));
		Assert.False(four.activeSelf);
	}
}
