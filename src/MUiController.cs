/*
 * Serves as the scene's UI controller: game code calls it to show, hide and refresh panels, and
 * most methods forward to one serialized panel object. A few calls do more. Showing the start menu
 * sets progress to START_MENU. Showing or hiding the run menu plays run music, and showing it also
 * loads an ad. Showing the score panel submits leaderboard scores and shows an ad. The
 * purchase-button and price helpers read the goods last attached to the confirm window. While
 * progress is at least PLAYER_RUN, Update refreshes the score labels every frame.
 */
using UnityEngine;
public class MUiController : MonoBehaviour {


    public static MUiController instance;

    /// <summary>
    /// Cached in Start from MGameController.instance. UpdateScore and UpdateCoin read it, so they
    /// must not run before this Start.
    /// </summary>
    static MGameController _gController;


    //倒记数
    public GameObject countLabel;
    //日志
	public UILabel labelLog;
	
	
	//设置菜单
    public CSet setting;
	
	
	public CBuyPlyer buyPlayer;

    //水晶界面
    public CBuyCoin buyCoin;

    //宝石界面
    public CBuyGem buyGem;

    //选择工具界面
    public CBuyTool buyTool;
	
	//黑屏背景
	public GameObject frontBlack;
	
	//屏幕中部黑色背景
	public GameObject midBlack;
	
    
    //解锁菜单
   
    public CAchievement achi;


    #region 无限和普通游戏
    //游戏选择菜单
    public CNorPlay norPlay;
    public CInfinitePlay infinitePlay;
    public CPlayerInfo[] playerInfo;
    #endregion

    #region 排行榜
    public CRank rank;
    #endregion
    


    //开始游戏UI
    public CStart startUI = new CStart();
	
	
    //run面板管理
    public CRun run;
	
	
	//confirm确认窗
	public CConfirm confirm;
	
	
	
	void Awake()
	{
        // Set in Awake so MGameController can reach the UI from its Start and later calls.
        instance = this;
	}
	
	void Start()
	{

        _gController = MGameController.instance;


	}

    void Update()
    {
        // Score labels are refreshed only while progress is at least PLAYER_RUN, so the menus do
        // not touch the run panel.
        if (MGameController.progress >= CGameProgress.PLAYER_RUN)
        {
            UpdateScore();
            UpdateMaxScore();
         
        }
    }

    /// <summary>
    /// 倒计数
    /// </summary>
	public void CountDown()
	{
		countLabel.SetActive (true);
		// The label is activated before StartCount is called on its CountLabel component.
		countLabel.GetComponent<CountLabel>().StartCount();
	}

    public void Log(string str)
    {
        labelLog.text = str;
    }




    #region 开始游戏菜单控制

    public void SetStartBgShow(bool show)
    {
        startUI.SetBgShow(show);
    }

    public void SetStartMenuShow(bool show)
    {
        startUI.SetMenuShow(show);

		// Start music plays on every call, including when the menu is being hidden, and START_MENU
		// is set only when showing.
		MGameController.instance.PlayMusic (GameMusicType.Start);
        if (show)
        {
            MGameController.progress = CGameProgress.START_MENU;
        }


    }

    public void SetStartModeButtonShow(bool show)
    {
        startUI.SetModeButtonShow(show);

    }
      public void SetStartMenuButtonShow(bool show)
    {
        startUI.SetMenuButtonShow(show);

        // Depends on MGameController.gAd, which is created in MGameController.Start.
        if (show)
        {
            MGameController.gAd.ShowAd();
        }
        else
        {
            MGameController.gAd.HideAd();
        }


    }
    #endregion


    #region Run菜单

    public void SetRunMenuShow(bool show)
    {
        run.SetMenuShow(show);
		// Run music plays on both show and hide. Showing the menu also loads an interstitial and
		// then calls HideAd.
		MGameController.instance.PlayMusic (GameMusicType.Run);


        if (show)
        {
            MGameController.gAd.LoadAd();
            MGameController.gAd.HideAd();
        }
        

    }
    public void UpdateScore()
    {
        run.UpdateScore(_gController.CurScore);
       
        
        
    }
    public void UpdateCoin()
    {
        run.UpdateCoin(_gController.CurCoin);
    }
    public void UpdateLife()
    {
        run.SetLife(MGameController.instance.CurLife);
    }

    public void UpdateMaxScore()
    {
        // The current score and the saved best from MDataSave are both passed, so the run panel
        // can compare them.
        run.UpdateMaxScore(MGameController.instance.CurScore, MDataSave.instance.Score);
    }

 
    public void ShowCombo()
    {
        run.ShowCombo();
    }


    /// <summary>
    /// 设置复活区显示
    /// </summary>
    /// <param name="show"></param>
    public void SetReviveShow(bool show)
    {
        run.SetReviveShow(show);
    }

    /// <summary>
    /// 设置分数区
    /// </summary>
    /// <param name="show"></param>
    public void SetScoreShow(bool show)
    {

		// Scores and the max combo are submitted before the panel is shown, so each time the panel
		// appears counts as one submission.
		if (show) {
            //提交分数和连击数
            SA_Singleton<GooglePlayManager>.instance.submitScore("leaderboard_high_score", MGameController.instance.CurScore);
            SA_Singleton<GooglePlayManager>.instance.submitScore("leaderboard_combo", MGameController.instance.MaxCombo);

		}
        run.SetScoreShow(show);
		//加载广告
		if (show) {
						// Showing the score panel also shows an ad; hiding it leaves the ad alone.
						MGameController.gAd.ShowAd ();
				}

    }

    /// <summary>
    /// 设置暂停菜单显示
    /// </summary>
    /// <param name="show">Show.</param>
    public void SetPauseMenuShow(bool show)
    {
        run.SetPasueMenuShow(show);
    }

    /// <summary>
    /// 清理屏幕信息
    /// </summary>
    public void CleanRunInfo()
    {
        run.CleanInfo();
    }

    /// <summary>
    /// 创建顿号
    /// </summary>
    public void CreateSmile(int index)
    {
        run.CreateSmileImg(index);
    }

    /// <summary>
    /// 显示速度标尺
    /// </summary>
    /// <param name="show"></param>
    public void SetDisRulerShow(bool show)
    {
        // The ruler and pose-teach objects on the run panel are toggled directly instead of
        // through a CRun method.
        run.disScale.SetActive(show);
    }

    /// <summary>
    /// 设置呼啸引导
    /// </summary>
    /// <param name="show"></param>
    public void SetPoseTeachShow(bool show)
    {
        run.poseTeach.SetActive(show);
    }


    #endregion

    #region 设置菜单
	
	//设置菜单
    public void SetSetMenuShow(bool show)
    {
        setting.SetSetMenuShow(show);
    }

    public void SetMusicImg()
    {
        setting.SetMuiscUI(MGameController.instance.IsPlayMusic);
    }
    public void SetAudioImg()
    {
        setting.SetAudioUI(MGameController.instance.IsPlayAudio);
    }
    #endregion

    /// <summary>
    /// 返回player颜色
    /// </summary>
    public int PlayerIndex
    {
        get
        {
            return buyPlayer.curSelectIndex;
        }
        set
        {
            buyPlayer.curSelectIndex = value;
        }
    }
    /// <summary>
    /// 返回工具索引
    /// </summary>
	public int ToolIndex
	{
		get {
            return buyTool.curSelectIndex;
		}
		set {
            buyTool.curSelectIndex = value;
		}
	}
    #region 前面黑屏
    /// <summary>
    /// 显示前黑屏
    /// </summary>
    /// <param name="show"></param>
    public void SetFrontBlackShow(bool show)
    {
        frontBlack.SetActive(show);
    }

  #endregion

    #region 中间黑屏
    /// <summary>
    /// 显示中间黑屏
    /// </summary>
    /// <param name="show"></param>
    public void SetMidBlackShow(bool show)
    {
        midBlack.SetActive(show);
    }

    #endregion


    #region  buyPlayer菜单  

    /// <summary>
    /// 显示玩家购买菜单
    /// </summary>
    /// <param name="show"></param>
    public void SetBuyPlayerMenuShow(bool show)
    {
        buyPlayer.SetMenuShow(show);



    }

	
    /// <summary>
    /// 显示水晶菜单
    /// </summary>
    /// <param name="show"></param>
    public void SetBuyCoinMenuShow(bool show)
    {
        buyCoin.SetMenuShow(show);

    }
	
    /// <summary>
    /// 显示宝石菜单
    /// </summary>
    /// <param name="show"></param>
    public void SetBuyGemMenuShow(bool show)
    {
        buyGem.SetMenuShow(show);
    }
    /// <summary>
    /// 显示工具菜单
    /// </summary>
    /// <param name="show"></param>
    public void SetBuyToolMenuShow(bool show) {
        buyTool.SetMenuShow(show);
    }

	#region 更新菜单数据
	/// <summary>
	/// 更新选择皮肤菜单的数据
	/// </summary>
	public void UpdatePlayerMenuData()
	{
        buyPlayer.UpdateLabelData(MDataSave.instance.Coin, MDataSave.instance.Gem);
		
	}
	
	/// <summary>
	/// 更新购买水晶菜单的数据
	/// </summary>
	public void UpdateCoinMenuData()
	{
        buyCoin.UpdateLabelData(MDataSave.instance.Coin, MDataSave.instance.Gem);
	}
	
	/// <summary>
	/// 更新购买宝石菜单的数据
	/// </summary>
	public void UpdateGemMenuData()
	{
		buyGem.UpdateLabelData (MDataSave.instance.Coin,MDataSave.instance.Gem);
	}
	
	/// <summary>
	/// 更新购买工具菜单的数据
	/// </summary>
	public void UpdateToolMenuData()
	{
        buyTool.UpdateLabelData(MDataSave.instance.Coin, MDataSave.instance.Gem);
		
	}
	#endregion
    #region 购买菜单控制
    /// <summary>
    /// 显示解锁信息
    /// </summary>
    /// <param name="show"></param>
    public void SetUnlockPlayerInfoShow(bool show)
    {
        buyPlayer.SetUnlockUIShow(show);

    }

    /// <summary>
    /// 设置玩家购买按钮显示
    /// </summary>
    /// <param name="show"></param>
    public void SetBuyPlayerButtonShow(bool show)
    {
        if (show)
        {
            // A positive gem price shows only the gem buy button, and otherwise only the coin buy
            // button. Passing false hides both.
            if (GoodsGemPrice > 0)
            {
                buyPlayer.SetGemBuyButtonShow(true);
                buyPlayer.SetBuyButtonShow(false);
            }
            else
            {
                buyPlayer.SetGemBuyButtonShow(false);
                buyPlayer.SetBuyButtonShow(true);
            }
        }
        else
        {
            buyPlayer.SetGemBuyButtonShow(false);
            buyPlayer.SetBuyButtonShow(false);

        }

    }

    /// <summary>
    /// 设置玩家选中按钮显示
    /// </summary>
    /// <param name="show"></param>
    public void SetSelectPlayerButtonShow(bool show)
    {
        buyPlayer.SetSelectButtonShow(show);
    }

    /// <summary>
    /// 设置玩家解锁信息
    /// </summary>
    /// <param name="info"></param>
    public void SetUnlockPlayerInfo(string info)
    {
        buyPlayer.SetUnlockInfo(info);
    }

    /// <summary>
    /// 更新玩家价格
    /// </summary>
    public void UpdatePlayerPrice()
    {
        // The coin price is always set, but the gem price only when it is positive, so a gem label
        // can keep an older value.
        buyPlayer.SetPrice(GoodsPrice);
        if (GoodsGemPrice > 0)
        {
            buyPlayer.SetGemPrice(GoodsGemPrice);
        }
    }

    /// <summary>
    /// 设置工具选中按钮显示
    /// </summary>
    /// <param name="show"></param>
    public void SetSelectToolButtonShow(bool show)
    {
        buyTool.SetSelectButtonShow(show);
    }

    /// <summary>
    /// 设置工具购买按钮显示
    /// </summary>
    /// <param name="show"></param>
    public void SetBuyToolButtonShow(bool show)
    {
        buyTool.SetBuyButtonShow(show);
    }

    /// <summary>
    /// 更新工具价格
    /// </summary>
    public void UpdateToolPrice()
    {
        buyTool.SetPrice(GoodsPrice);
    }
    #endregion
    /// <summary>
    /// Reads the goods attached by SetConfirmGoods; before any goods are set there is nothing to
    /// read.
    /// </summary>
    public int GoodsPrice
    {
        get
        {
            return confirm.goodsButton.goods.cost;
        }
    }
    public int GoodsGemPrice
    {
        get
        {
            return confirm.goodsButton.goods.gemCost;
        }
    }

    /// <summary>
    /// 将确认按钮指向
    /// </summary>
    /// <param name="goods"></param>
    public void SetConfirmGoods(MGoodsButton goods)
    {
        // The current language is passed so the confirm window can use the matching text.
        confirm.SetGoods(goods, MGameController.Language);
    }

    public void ConfirmBuy()
    {
        confirm.ConfirmBuy();
    }

    public void SetConfirmMenuShow(bool show)
    {
        confirm.SetConfirmMenuShow(show);
    }

    #endregion

    #region 解锁界面
    public void SetAchiMenuShow(bool show)
    {
        achi.SetMenuShow(show);
    }

    public void UpdateAchiShow()
    {
        // The achievement view receives the stored count and best score from MDataSave.
        achi.UpdateDataShow(MDataSave.instance.Count, MDataSave.instance.Score);
    }
    #endregion

    #region 玩法菜单
    public void SetNorPlayMenuShow(bool show)
    {
        norPlay.SetMenuShow(show);
    }

    public void SetInfinitePlayMenuShow(bool show)
    {
        infinitePlay.SetMenuShow(show);
    }

    public void UpdateNorPlayUI(string iconName,string playerName)
    {
        norPlay.UpdateUIShow(iconName, playerName);
    }

    public void UpdateInfinitePlayUI(string iconName, string playerName)
    {
        infinitePlay.UpdateUIShow(iconName, playerName);
    }

    public void ShowInfinateSelectError()
    {
        infinitePlay.ShowSelectError();
    }
    public void ShowInfinatePlayError()
    {
        infinitePlay.ShowPlayError();
    }

    public void ShowNorSelectError()
    {
        norPlay.selectError.SetActive(true);
    }
    #endregion


    #region 排行榜
    public void SetRankMenuShow(bool show)
    {
        rank.menu.SetActive(show);

    }
    #endregion

}
