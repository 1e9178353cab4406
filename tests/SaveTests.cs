/*
 * Relaunches the scene from a saved state and checks what MDataSave reads back. Launch.Start
 * returns the save, and Launch.Start(save) starts again from it; changes only carry over when
 * Host.Quit runs in between. Key and Private use reflection to reach the private key constants and
 * the private encode and decode methods.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// MDataSave as its own Awake runs it in the scene: defaults, the relaunch, the reset on a
/// missing key, the encoding and the caps.
/// </summary>
public class SaveTests
{
	/// <summary>
	/// These are names of private MDataSave constants whose values are the PlayerPrefs keys; the
	/// values are read at run time rather than copied here.
	/// </summary>
	static readonly string[] LOAD_KEYS = { "PLAYER_INFO", "TOOL_INFO", "TEACH_INFO", "ACHI_INFO", "DATA_INFO" };

	static string Key(string constant)
	{
		// GetRawConstantValue reads a const field's literal without needing an instance.
		return (string)typeof(MDataSave).GetField(constant, BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
	}

	static object Private(string method, object value)
	{
		return typeof(MDataSave).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(MDataSave.instance, new object[] { value });
	}

	/// <summary>
	/// Every key is written on first launch. With no Host.Quit before the relaunch, the later
	/// changes are not kept and the defaults come back: 1000 coins, 1 gem, only the first outfit
	/// and tool owned, lessons unseen, and sound on.
	/// </summary>
	[Fact]
	public void FirstLaunchWritesTheDefaults()
	{
		string save = Launch.Start();
		foreach (string constant in LOAD_KEYS)
		{
			Assert.NotEqual("", PlayerPrefs.GetString(Key(constant)));
		}
		MDataSave.instance.Coin = 5;
		MDataSave.instance.Gem = 9;
		MDataSave.instance.BuySelectPlayer(1);

		Launch.Start(save);
		MDataSave data = MDataSave.instance;
		Assert.Equal(new int[] { 1000, 1, 0, 0 }, new int[] { data.Coin, data.Gem, data.Score, data.Count });
		Assert.True(data.CheckCurPlayerBuy(0));
		Assert.False(data.CheckCurPlayerBuy(1));
		Assert.True(data.CheckCurPlayerUnlock(0));
		Assert.False(data.CheckCurPlayerUnlock(1));
		Assert.True(data.CheckCurToolBuy(0));
		Assert.False(data.CheckCurToolBuy(1));
		Assert.False(data.AniTeach);
		Assert.False(data.ReviveTeach);
		Assert.True(MGameController.instance.IsPlayMusic);
		Assert.True(MGameController.instance.IsPlayAudio);
	}

	/// <summary>
	/// Each flag is tried both ways, so one that always read back the same value would fail. Outfit
	/// 2 is bought but not unlocked, and outfit 3 unlocked but not bought, so the two lists are
	/// checked apart.
	/// </summary>
	[Theory]
	[InlineData(false, true, true, false)]
	[InlineData(true, false, false, true)]
	public void RelaunchReadsBackTheSave(bool music, bool audio, bool aniTeach, bool reviveTeach)
	{
		string save = Launch.Start();
		MDataSave data = MDataSave.instance;
		data.Coin = 4321;
		data.Gem = 17;
		data.SetScore(2500);
		data.Count = 7;
		data.BuySelectPlayer(2);
		data.UnlockCurPlayer(3);
		data.SelectPlayer(2);
		data.BuySelectTool(1);
		data.SelectTool(1);
		data.AniTeach = aniTeach;
		data.ReviveTeach = reviveTeach;
		data.AddAchiCurProcess(4, 600);
		data.CompleteCurAchi(6);
		MGameController.instance.SetMusicPlay(music);
		MGameController.instance.SetAudioPlay(audio);
		Host.Quit();

		Launch.Start(save);
		data = MDataSave.instance;
		Assert.Equal(new int[] { 4321, 17, 2500, 7 }, new int[] { data.Coin, data.Gem, data.Score, data.Count });
		bool[] bought = new bool[5];
		bool[] unlocked = new bool[5];
		for (int i = 0; i < 5; i++)
		{
			bought[i] = data.CheckCurPlayerBuy(i);
			unlocked[i] = data.CheckCurPlayerUnlock(i);
		}
		Assert.Equal(new bool[] { true, false, true, false, false }, bought);
		Assert.Equal(new bool[] { true, false, false, true, false }, unlocked);
		Assert.True(data.CheckCurToolBuy(1));
		Assert.Equal(2, data.PlayerIndex);
		Assert.Equal(1, data.ToolIndex);
		Assert.Equal(aniTeach, data.AniTeach);
		Assert.Equal(reviveTeach, data.ReviveTeach);
		Assert.Equal(600, data.GetAhiCurProcess(4));
		Assert.Equal(1000, data.GetAchiTarProcess(4));
		Assert.True(data.CheckAchiGet(6));
		Assert.False(data.CheckAchiGet(4));
		Assert.Equal(music, MGameController.instance.IsPlayMusic);
		Assert.Equal(audio, MGameController.instance.IsPlayAudio);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Deleting any one of the five keys makes the next launch reset all data, not just that key's
	/// part, and write the key again.
	/// </summary>
	[Theory]
	[InlineData("PLAYER_INFO")]
	[InlineData("TOOL_INFO")]
	[InlineData("TEACH_INFO")]
	[InlineData("ACHI_INFO")]
	[InlineData("DATA_INFO")]
	public void OneMissingKeyStartsTheSaveOver(string constant)
	{
		string save = Launch.Start();
		MDataSave data = MDataSave.instance;
		data.Coin = 4321;
		data.Gem = 17;
		data.SetScore(2500);
		data.BuySelectPlayer(2);
		data.BuySelectTool(1);
		data.AniTeach = true;
		data.AddAchiCurProcess(4, 600);
		MGameController.instance.SetMusicPlay(false);
		Host.Quit();
		PlayerPrefs.DeleteKey(Key(constant));

		Launch.Start(save);
		data = MDataSave.instance;
		Assert.Equal(new int[] { 1000, 1, 0 }, new int[] { data.Coin, data.Gem, data.Score });
		Assert.False(data.CheckCurPlayerBuy(2));
		Assert.False(data.CheckCurToolBuy(1));
		Assert.False(data.AniTeach);
		Assert.Equal(0, data.GetAhiCurProcess(4));
		Assert.True(MGameController.instance.IsPlayMusic);
		Assert.NotEqual("", PlayerPrefs.GetString(Key(constant)));
	}

	/// <summary>
	/// The encoded text must contain none of E, C or D and must decode to the same value, including
	/// zero and negatives.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(5)]
	[InlineData(1024)]
	[InlineData(2024)]
	[InlineData(9999999)]
	[InlineData(99999999)]
	[InlineData(-1)]
	[InlineData(-10000)]
	public void EncodingRoundTrips(int value)
	{
		Launch.Start();
		string text = (string)Private("LockIntToString", value);
		Assert.DoesNotContain('E', text);
		Assert.DoesNotContain('C', text);
		Assert.DoesNotContain('D', text);
		Assert.Equal(value, (int)Private("UnlockStringToInt", text));
	}

	/// <summary>
	/// Coins stop at 99999999 rather than overflowing past it.
	/// </summary>
	[Theory]
	[InlineData(1000, 5, 1005)]
	[InlineData(99999990, 100, 99999999)]
	public void AddCoinStopsAtTheCap(int start, int add, int expected)
	{
		Launch.Start();
		MDataSave.instance.Coin = start;
		MDataSave.instance.AddCoin(add);
		Assert.Equal(expected, MDataSave.instance.Coin);
	}

	/// <summary>
	/// Gems have a lower cap than coins: 9999999.
	/// </summary>
	[Theory]
	[InlineData(1, 4, 5)]
	[InlineData(9999990, 100, 9999999)]
	public void AddGemStopsAtTheCap(int start, int add, int expected)
	{
		Launch.Start();
		MDataSave.instance.Gem = start;
		MDataSave.instance.AddGem(add);
		Assert.Equal(expected, MDataSave.instance.Gem);
	}

	/// <summary>
	/// Only a higher score replaces the best, and the best is capped at 99999999.
	/// </summary>
	[Theory]
	[InlineData(500, 800, 800)]
	[InlineData(500, 300, 500)]
	[InlineData(500, 120000000, 99999999)]
	public void SetScoreKeepsTheCappedBest(int best, int score, int expected)
	{
		Launch.Start();
		MDataSave.instance.SetScore(best);
		MDataSave.instance.SetScore(score);
		Assert.Equal(expected, MDataSave.instance.Score);
	}
}
