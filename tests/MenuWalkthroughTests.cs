/*
 * Walks the menus as a player would, by clicking, dragging and waiting on named objects. It covers
 * the language taken from the environment, the sound switches, the character and tool stores,
 * packs paid through billing events, achievement awards, leaderboard output and the choice of
 * chaser. Several tests relaunch on the same save to check what was stored.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Walkthroughs of the launch, settings, the stores, achievements, leaderboards and the play menus.
/// </summary>
public class MenuWalkthroughTests
{
	[Fact]
	public void LaunchInTheMachinesLanguage()
	{
		// LC_ALL is the first variable Application.systemLanguage reads, and a value starting with
		// zh selects Chinese.
		Environment.SetEnvironmentVariable("LC_ALL", "zh_CN.UTF-8");
		try
		{
			Launch.Start();
			Assert.Equal("摆个姿势", Launch.Text("Title"));
			Assert.Equal("开始", Launch.Text("ShowLevel"));
			Launch.Do("click ShowLevel");
			Assert.Equal("普通模式", Launch.Text("ShowNorPlayMenu"));
		}
		finally
		{
			// Cleared in finally, so a failed assertion cannot leave Chinese in place for the
			// tests that follow in the same process.
			Environment.SetEnvironmentVariable("LC_ALL", null);
		}
		Launch.Start();
		Assert.Equal("Play", Launch.Text("ShowLevel"));
	}

	[Fact]
	public void SettingsToggleAndSurviveRelaunch()
	{
		string save = Launch.Start();
		Launch.Do("click ShowSetMenu", "click SetMusic", "click SetAudio");
		Assert.Equal(0f, MGameController.instance.gAudio.musicSource.volume);
		Assert.Equal("sound_off", Launch.On("SetMusic").GetComponent<UISprite>().spriteName);
		Assert.Equal("sound_off", Launch.On("SetAudio").GetComponent<UISprite>().spriteName);
		Launch.Do("click CloseMenu");
		Assert.Null(Launch.On("Settings"));
		Assert.NotNull(Launch.On("ShowSetMenu"));

		// After quitting and relaunching, both switches are still off, and one click on music
		// brings its volume back to 1.
		Host.Quit();
		Launch.Start(save);
		Assert.False(MGameController.instance.IsPlayMusic);
		Assert.False(MGameController.instance.IsPlayAudio);
		Launch.Do("click ShowSetMenu", "click SetMusic");
		Assert.Equal(1f, MGameController.instance.gAudio.musicSource.volume);
		Assert.Equal("sound_on", Launch.On("SetMusic").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void CharacterStoreBuysWithCoinsAndGems()
	{
		string save = Launch.Start();
		// Characters 1 and 3 are unlocked but not bought. Character 2 stays locked, so its tile is
		// tinted, a click shows its unlock text, and no buy button appears.
		MDataSave.instance.UnlockCurPlayer(1);
		MDataSave.instance.UnlockCurPlayer(3);
		Launch.Do("click ShowBuyPlayerMenu");
		Assert.Equal("1000", Launch.Text("Coins"));
		Assert.Equal("5", Launch.Text("GemPrice"));
		Assert.NotEqual(Color.white, Launch.On("Character2").GetComponent<UISprite>().color);
		Launch.Do("click Character2");
		Assert.Equal("Catch chaser 1 in normal mode", Launch.Text("UnlockText"));
		Assert.Null(Launch.On("ShowBuyConfirm"));
		// Character 3 costs 5 gems and the save holds 1, so buying it fails and leaves everything
		// unchanged.
		Launch.Do("click Character3", "click ShowBuyConfirm", "click ConfirmBuy");
		Assert.NotNull(Launch.On("BuyFailure"));
		Assert.Equal(1, MDataSave.instance.Gem);
		Assert.False(MDataSave.instance.CheckCurPlayerBuy(3));
		// The drags add up to -1150 across with some vertical movement, yet the list must rest at
		// -600 with no vertical offset.
		Launch.Do("drag ItemList -250 40", "drag ItemList -900 0");
		Assert.Equal(new Vector3(-600, 0, 0), Launch.On("Items").transform.localPosition);

		// Character 1 costs 500 coins, so 1000 drops to 500. The success notice goes within 1.1
		// seconds, and a relaunch without quitting still finds the purchase.
		Launch.Do("click Character1");
		Assert.Equal("500", Launch.Text("ShowBuyConfirm"));
		Launch.Do("click ShowBuyConfirm");
		Assert.Equal("Dancer", Launch.Text("GoodsName"));
		Launch.Do("click ConfirmBuy");
		Assert.NotNull(Launch.On("BuySuccess"));
		Assert.Equal("500", Launch.Text("Coins"));
		Launch.Do("wait 1.1");
		Assert.Null(Launch.On("BuySuccess"));
		Launch.Start(save);
		Assert.True(MDataSave.instance.CheckCurPlayerBuy(1));
		Assert.Equal(500, MDataSave.instance.Coin);

		Launch.Do("click ShowBuyPlayerMenu", "click Character1", "click SelectPlayer");
		Launch.Start(save);
		Assert.Equal(1, MDataSave.instance.PlayerIndex);
	}

	[Fact]
	public void ToolStoreBuysAndSelectsTheRunsHelper()
	{
		Launch.Start();
		MDataSave.instance.Coin = 2000;
		Launch.Do("click ShowBuyPlayerMenu", "click ToBuyToolMenu");
		Assert.NotNull(Launch.On("ShowTool0 (Clone)"));
		// Tool 1 costs 1500 of the 2000 coins. Once bought, its buy button is gone; once selected,
		// clicking it again shows no select button.
		Launch.Do("click Tool1");
		Assert.Equal("1500", Launch.Text("ShowBuyConfirm"));
		Launch.Do("click ShowBuyConfirm", "click ConfirmBuy");
		Assert.Equal(500, MDataSave.instance.Coin);
		Assert.Null(Launch.On("ShowBuyConfirm"));
		Launch.Do("click SelectTool");
		Assert.Equal(1, MDataSave.instance.ToolIndex);
		Launch.Do("click Tool1");
		Assert.Null(Launch.On("SelectTool"));
		Launch.Do("click CloseMenu");

		// After two seconds of a run, the chosen tool must have placed exactly one MNevigationUFO
		// under the player's nevigationParent.
		Runner.Play();
		Host.Run(2f);
		Assert.Single(MGameController.instance.GamePlayer.nevigationParent.GetComponentsInChildren<MNevigationUFO>());
	}

	[Fact]
	public void PacksAnswerUnpaidUnlessBillingPays()
	{
		string save = Launch.Start();
		BillingResult answer = null;
		AndroidInAppPurchaseManager.instance.addEventListener(AndroidInAppPurchaseEvents.ON_PRODUCT_PURCHASED, e => answer = (BillingResult)e.data);
		// With no billing behind it, the coin pack reports a failure for its SKU and adds no
		// coins.
		Launch.Do("click ShowBuyPlayerMenu", "click ToCoinMenu", "click coin_1000");
		Assert.True(answer.isFailure);
		Assert.Equal("coin_1000", answer.purchase.SKU);
		Assert.Null(Launch.On("FrontBlack"));
		Assert.Equal(1000, MDataSave.instance.Coin);
		Assert.Equal(1, MDataSave.instance.Gem);

		// A successful gem_50 result, dispatched by hand, raises gems from 1 to 51, and the value
		// survives quitting and relaunching.
		AndroidInAppPurchaseManager.instance.dispatch(AndroidInAppPurchaseEvents.ON_PRODUCT_PURCHASED,
			new BillingResult(0, "OK", new GooglePurchaseTemplate { SKU = "gem_50" }));
		Assert.Equal(51, MDataSave.instance.Gem);
		Launch.Do("click ToGemMenu");
		Assert.Equal("51", Launch.Text("Gems"));
		Launch.Do("click ToCoinMenu", "click CloseMenu");
		Assert.NotNull(Launch.On("ShowLevel"));

		Host.Quit();
		Launch.Start(save);
		Assert.Equal(51, MDataSave.instance.Gem);
	}

	[Fact]
	public void AchievementAwardIsClaimedOnce()
	{
		Launch.Start();
		// Achievement 0 reaches 10/10, while achievement 1 stands at 20/50 with only its first
		// star lit.
		MDataSave.instance.AddAchiCurProcess(0, 10);
		MDataSave.instance.AddAchiCurProcess(1, 20);
		Launch.Do("click ShowAchiMenu");
		Assert.Equal("0", Launch.Text("GamesPlayed"));
		Assert.Equal("10/10", Launch.Text("Progress0"));
		Assert.Equal("20/50", Launch.Text("Progress1"));
		Assert.Equal("star_yellow", Launch.On("Star1_0").GetComponent<UISprite>().spriteName);
		Assert.Equal("star_white", Launch.On("Star1_1").GetComponent<UISprite>().spriteName);
		// Claiming adds 100 coins, taking 1000 to 1100, and replaces the claim button, so a second
		// click adds nothing.
		Launch.Do("click GetCoin0");
		Assert.Equal(1100, MDataSave.instance.Coin);
		Assert.True(MDataSave.instance.CheckAchiGet(0));
		Assert.Null(Launch.On("GetCoin0"));
		Assert.NotNull(Launch.On("Gotten0"));
		Launch.Do("click GetCoin0", "click CloseMenu");
		Assert.Equal(1100, MDataSave.instance.Coin);
		Assert.NotNull(Launch.On("ShowAchiMenu"));
	}

	[Fact]
	public void LeaderboardsShowTheSubmittedBest()
	{
		Launch.Start();
		GooglePlayManager.instance.submitScore("leaderboard_high_score", 420);
		// The leaderboard is checked through console output, so standard output is captured while
		// the menu opens. The finally block writes to the process's standard output again through
		// a new writer, since the earlier writer was not kept.
		System.IO.StringWriter output = new System.IO.StringWriter();
		Console.SetOut(output);
		try
		{
			Launch.Do("click ShowRankMenu");
		}
		finally
		{
			Console.SetOut(new System.IO.StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		}
		Assert.Contains("leaderboard_high_score", output.ToString());
		Assert.Contains("420", output.ToString());
	}

	[Fact]
	public void PlayMenusChooseAChaserOrShowTheError()
	{
		Launch.Start();
		Launch.Do("click ShowLevel");
		Assert.NotNull(Launch.On("ShowNorPlayMenu"));
		Launch.Do("click CloseModeMenu");
		Assert.Null(Launch.On("ShowNorPlayMenu"));
		// Character 1 is locked, so normal chaser 1 is refused and norTarIndex stays 0.
		Launch.Do("click ShowLevel", "click ShowNorPlayMenu", "click SelectPlayer1");
		Assert.NotNull(Launch.On("SelectError"));
		Assert.Equal(0, MGameController.instance.norTarIndex);
		Launch.Do("click CloseMenu");
		Assert.NotNull(Launch.On("ShowInfinitePlayMenu"));

		// Infinite play still needs a chosen chaser. Infinite chaser 1 needs character 2 and is
		// refused, while chaser 0 needs the just-unlocked character 1 and opens as the Fox.
		MDataSave.instance.UnlockCurPlayer(1);
		Launch.Do("click ShowInfinitePlayMenu", "click Play");
		Assert.NotNull(Launch.On("PlayError"));
		Launch.Do("click SelectPlayer1");
		Assert.NotNull(Launch.On("SelectError"));
		Launch.Do("click SelectPlayer0");
		Assert.Equal("Fox", Launch.Text("ChaserName"));
		Assert.Equal("chaser_0", Launch.On("ChaserIcon").GetComponent<UISprite>().spriteName);
		Launch.Do("click Play", "wait 1");
		Assert.True(MGameController.instance.isInfiniteMode);
		Assert.Equal("Chaser0 (Clone)", MGameController.instance.CurTarget.name);
		Assert.NotNull(Launch.On("RunMenu"));
		Assert.Null(Launch.On("StartMenu"));
	}
}
