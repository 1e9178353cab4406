/*
 * Tests buying and choosing chasers through the menus. Each test starts a fresh game on its own
 * save and sets coins, gems or unlocks directly on MDataSave. It then clicks objects by name and
 * checks the buy result, the balances and the stored ownership. For paid items it also checks that
 * these return after relaunching on the same save.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Paying in the stores and choosing a chaser in the play menus.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Character 1 costs 500 coins; character 3 costs 5 gems and, given a coin price as well,
	/// must still charge gems only.
	/// </summary>
	[Theory]
	[InlineData(1, 500, 3, true, 0, 3)]
	[InlineData(1, 499, 3, false, 499, 3)]
	[InlineData(3, 1000, 5, true, 1000, 0)]
	[InlineData(3, 1000, 4, false, 1000, 4)]
	public void CharacterIsPaidInItsOwnCurrency(int index, int coin, int gem, bool paid, int coinAfter, int gemAfter)
	{
		string save = Launch.Start();
		MDataSave.instance.Coin = coin;
		MDataSave.instance.Gem = gem;
		Launch.Do("click ShowBuyPlayerMenu");
		// Gives gem-priced character 3 a coin price of 300 as well. In the row with 1000 coins and
		// 5 gems, it must still end at 1000 coins and 0 gems.
		Launch.On("Character3").GetComponent<MPlayerGoodsItem>().goods.cost = 300;
		Launch.Do("click Character" + index);
		MPlayerGoodsItem item = Launch.On("Character" + index).GetComponent<MPlayerGoodsItem>();
		Assert.Equal(paid, item.BuyAction());
		Assert.Equal(coinAfter, MDataSave.instance.Coin);
		Assert.Equal(gemAfter, MDataSave.instance.Gem);
		Assert.Equal(paid, MDataSave.instance.CheckCurPlayerBuy(index));
		if (paid)
		{
			// Relaunches without Host.Quit, so the purchase must already have been stored when it
			// was made.
			Launch.Start(save);
			Assert.True(MDataSave.instance.CheckCurPlayerBuy(index));
			Assert.Equal(new int[] { coinAfter, gemAfter }, new int[] { MDataSave.instance.Coin, MDataSave.instance.Gem });
		}
	}

	[Theory]
	[InlineData(1500, true, 0)]
	[InlineData(1499, false, 1499)]
	public void ToolIsPaidInCoins(int coin, bool paid, int coinAfter)
	{
		string save = Launch.Start();
		MDataSave.instance.Coin = coin;
		Launch.Do("click ShowBuyPlayerMenu", "click ToBuyToolMenu", "click Tool1");
		MToolGoodsItem item = Launch.On("Tool1").GetComponent<MToolGoodsItem>();
		Assert.Equal(paid, item.BuyAction());
		Assert.Equal(coinAfter, MDataSave.instance.Coin);
		// A fresh save is expected to hold 1 gem, and a coin purchase must not touch it.
		Assert.Equal(1, MDataSave.instance.Gem);
		Assert.Equal(paid, MDataSave.instance.CheckCurToolBuy(1));
		if (paid)
		{
			Launch.Start(save);
			Assert.True(MDataSave.instance.CheckCurToolBuy(1));
			Assert.Equal(coinAfter, MDataSave.instance.Coin);
		}
	}

	/// <summary>
	/// Characters 0 and 2 unlocked: normal chaser i needs character i, infinite chaser i
	/// needs character i + 1.
	/// </summary>
	[Theory]
	[InlineData(false, 0, true)]
	[InlineData(false, 1, false)]
	[InlineData(false, 2, true)]
	[InlineData(false, 3, false)]
	[InlineData(true, 0, false)]
	[InlineData(true, 1, true)]
	[InlineData(true, 2, false)]
	public void ChaserIsOpenOnceItsCharacterIsUnlocked(bool infinite, int index, bool open)
	{
		Launch.Start();
		MDataSave.instance.UnlockCurPlayer(2);
		// Starting at 3 shows that a refused normal choice keeps the old index, while a refused
		// infinite choice leaves -1. For example, infinite index 1 needs character 2, which is
		// unlocked, so it opens.
		MGameController.instance.norTarIndex = 3;
		Launch.Do("click ShowLevel", infinite ? "click ShowInfinitePlayMenu" : "click ShowNorPlayMenu", "click SelectPlayer" + index);
		MGameController game = MGameController.instance;
		Assert.Equal(open ? index : (infinite ? -1 : 3), infinite ? game.infiTarIndex : game.norTarIndex);
		Assert.Equal(!open, Launch.On("SelectError") != null);
		Assert.Equal(open ? "chaser_" + index : (infinite ? "" : "chaser_0"), Launch.On("ChaserIcon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void InfinitePlayWithoutAChaserStartsNothing()
	{
		Launch.Start();
		Launch.Do("click ShowLevel", "click ShowInfinitePlayMenu", "click SelectPlayer0", "click Play", "wait 1");
		Assert.NotNull(Launch.On("PlayError"));
		Assert.NotNull(Launch.On("InfinitePlay"));
		Assert.Null(Launch.On("RunMenu"));
		// Uses == rather than Assert.Null, because a destroyed Unity object compares equal to null
		// without being a null reference.
		Assert.True(MGameController.instance.curLevel == null);
		Assert.True(MGameController.instance.CurTarget == null);
	}
}
