/*
 * Acts as the scene's central controller and stores itself in a static instance on Awake. Most
 * queries and actions are forwarded to helper objects: CLevel holds distance, speed, score, life
 * and revive counters, and CPlayer holds the runner and chaser. CShow, CGameAudio, CEffect and
 * CNevigation handle presentation, and CAni runs the end sequences. The static progress value
 * gates per-frame work, and speed only advances once it reaches PLAYER_RUN. Start wires the
 * Android billing and Google Play connection events, so a completed purchase credits coins or gems
 * in MDataSave and refreshes MUiController. Death runs through JudgePlayerDie, revival through
 * TryRevivePlayer and RevivePlayer, and a win through DuceDistance, whose callback starts
 * GameWinAni.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MGameController : MonoBehaviour {


	/// <summary>
	/// Assigned in Awake. Other scripts reach the controller through this field, so they must not
	/// use it before this object's Awake has run.
	/// </summary>
	public static MGameController instance;



	/// <summary>
	/// Compared against CGameProgress constants with &lt; and &gt;=, so the order of those
	/// constants decides which states count as running.
	/// </summary>
	public static int progress;

	//语言环境
	public static GameLanguageType Language;
  

    public CShow show;

    [HideInInspector]
	public int saveLevelIndex;

    [HideInInspector]
    public GameObject curLevel;



    [HideInInspector]
    public Transform curAssLevel;

    public bool isInfiniteMode;

    public GameObject[] fullLevels;  //完整关卡
	
	       

    //距离大于规定值就要加速动作     
    public delegate void DistanceScaleAction();
    public DistanceScaleAction RulerAction;
    


    //追逐者需要的缓存
    public Queue<Vector3> positionQueue = new Queue<Vector3>();
    //方向缓存
    public Queue<Vector3> rotationQueue = new Queue<Vector3>();
	
	
    //队列距离
    public float queueDistance;
     
    //复活花费
    public int reviveCoin = 250;

    /// <summary>
    /// Zero means the next revive is paid with reviveCoin. Each revive raises it to 1 and then
    /// doubles it, so successive gem prices run 1, 2, 4, 8. CreateFullLevel resets it to 0.
    /// </summary>
    public int reviveGem;

    

    //是否可以奔跑
    bool _canRun;

    public CPlayer player;
  

	//新关卡类
	public CLevel level = new CLevel();
    public delegate void GameTargetPersonalAction();
    //人物个性行为（追逐者）
    public GameTargetPersonalAction targetAction;



    //普通模式追逐者关卡数
    public int norTarIndex;
    //无限模式选择了的索引
    public int infiTarIndex;
    

	//动画类
	public CAni ani = new CAni();
	
	//声音和音乐类
	public CGameAudio gAudio;

	//特效类
	public CEffect effect;
	/// <summary>
	/// Remembers the last multiplier effect returned by CEffect, so HideCurMulEffect can deactivate
	/// it later.
	/// </summary>
	GameObject _curEffect;
	
	//导航类
	public CNevigation navigation;
	/// <summary>
	/// Remembers the last navigation object created, so HideNavigation can deactivate it.
	/// </summary>
	GameObject _curNavigation;
	
	//广告类
	public static  GameAdvertisement gAd;
	
	
	/// <summary>
	/// Language and instance are set here, so they are ready before any Start method in the scene
	/// reads them.
	/// </summary>
	void Awake() {

		instance = this;
		JudgeSystemLanguage();

	Application.runInBackground = true;
    // Seeding from the current clock ticks, cast to int, gives Unity's Random a different sequence
    // on each launch.
    Random.seed = (int)System.DateTime.Now.Ticks;
	}

	
	void Start() {


	// The show models are built first and then hidden by StopShow, so they exist before StartShow
	// or the store views reveal them.
	CreateShowPlayer();
	CreateShowTool();

    //展示状态关闭
    StopShow();
	

    // gAd is static and stays null until this call, so MUiController must not call gAd before
    // Start has run.
    InitAd();



	norTarIndex = 0;
    // The infinite-mode selection starts at -1, which is outside any array index.
    infiTarIndex = -1;

	
    //监听购买完成
    SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener( AndroidInAppPurchaseEvents.ON_PRODUCT_PURCHASED, AndroidIAPBoughtProcess);
    //登陆google验证服务，加载商店
    SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener( AndroidInAppPurchaseEvents.ON_BILLING_SETUP_FINISHED, OnBillingConnected);
    // Both listeners are registered before loadStore, so the purchase and setup-finished events
    // already have handlers.
    SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();

    //判断玩家是否链接
    SA_Singleton<GooglePlayConnection>.instance.addEventListener( GooglePlayConnectionEvents.PLAYER_CONNECTED, OnPlayerConnected);
	// If the connection already exists, leaderboards load at once. Otherwise connect() is called
	// and the PLAYER_CONNECTED listener loads them when the connection is made.
	if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
        //如果已连接google service
   
			OnPlayerConnected();
		
	} else {
        //否则连接google服务
		SA_Singleton<GooglePlayConnection>.instance.connect();
	}



	}
    private void OnPlayerConnected()
    {

        SA_Singleton<GooglePlayManager>.instance.loadLeaderBoards();
    }

    /// <summary>
    /// Removes itself first, so each registration handles only one setup result. On success it
    /// requests product details and listens for their completion. The response is logged in both
    /// cases.
    /// </summary>
    static void OnBillingConnected(CEvent e)
    {

        BillingResult result = e.data as BillingResult;
        SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener(AndroidInAppPurchaseEvents.ON_BILLING_SETUP_FINISHED, OnBillingConnected);

        if (result.isSuccess)
        {
            //Retrieving store inventory
            //存储清单
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();

            //Listen for the event when product details request finished
        

            SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener(AndroidInAppPurchaseEvents.ON_RETRIEVE_PRODUCE_FINISHED, OnRetriveProductsFinised);
        }

        //Dispatching debug event
        string response = "Connection Responce: " + result.response.ToString() + " " + result.message;
        Debug.Log(response);


    }
    /// <summary>
    /// Removes itself, then, on success, consumes every purchase in the retrieved inventory, so
    /// those consumable coin and gem products can be bought again.
    /// </summary>
    static void OnRetriveProductsFinised(CEvent e)
    {
        BillingResult result = e.data as BillingResult;


        SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener(AndroidInAppPurchaseEvents.ON_RETRIEVE_PRODUCE_FINISHED, OnRetriveProductsFinised);


        if (result.isSuccess)
        {
            foreach (GooglePurchaseTemplate tpl in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.purchases)
            {
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(tpl.SKU);


            }
        }

        //Dispatching debug event
        string response = "Connection Responce: " + result.response.ToString() + " " + result.message;
        Debug.Log(response);

    }
	/// <summary>
	/// Maps the purchased SKU to an amount of coins or gems. A successful purchase whose SKU
	/// matches none of the six still gets consumed and saved but credits nothing. The black overlay
	/// is hidden whether the purchase worked or failed.
	/// </summary>
	private void AndroidIAPBoughtProcess(CEvent e)
    {
        if ((e.data as BillingResult).isSuccess)
        {
            string key = (e.data as BillingResult).purchase.SKU;

            Debug.Log("AndroidIAPBoughtProcess ! " + (e.data as BillingResult).isSuccess  + " " + key);

            // CompareTo returns 0 only for matching strings. The Android SKUs are lower case,
            // unlike the capitalised identifiers in IAPBoughtProcess.
            if (key.CompareTo("coin_1000") == 0)
            {
                MDataSave.instance.AddCoin(1000);
            }
            else if (key.CompareTo("coin_10000") == 0)
            {
                MDataSave.instance.AddCoin(10000);
            }
            else if (key.CompareTo("coin_50k") == 0)
            {
                MDataSave.instance.AddCoin(50000);
            }
            else if (key.CompareTo("gem_5") == 0)
            {
                MDataSave.instance.AddGem(5);
            }
            else if (key.CompareTo("gem_50") == 0)
            {
                MDataSave.instance.AddGem(50);
            }
            else if (key.CompareTo("gem_200") == 0)
            {
                MDataSave.instance.AddGem(200);
            }

            // Consuming the SKU lets the same product be bought again. The save and the coin menu
            // refresh follow, so the new balance is both stored and displayed.
            SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(key);
            MDataSave.instance.SaveGame();
            MUiController.instance.UpdateCoinMenuData();
        }
        else
        {
            Debug.Log("AndroidIAPBoughtProcess failed ! " + (e.data as BillingResult).isFailure);
        }
        


        MUiController.instance.SetFrontBlackShow(false);

    }

    /// <summary>
    /// Handles a StoreKit failure response by logging it and hiding the black overlay.
    /// </summary>
    private void IAPFailed(CEvent e)
    {
        Debug.Log("IAPFailed ! " + (e.data as IOSStoreKitResponse).isFailure);
        MUiController.instance.SetFrontBlackShow(false);
    }

    /// <summary>
    /// StoreKit version of the purchase handler, with the same amounts keyed on capitalised
    /// identifiers. It has no consume step, and the overlay is hidden in every case.
    /// </summary>
    private void IAPBoughtProcess(CEvent e)
    {
        string identifier = (e.data as IOSStoreKitResponse).productIdentifier;
        
        Debug.Log("IAPBoughtProcess ! " + (e.data as IOSStoreKitResponse).isSuccess + " " + identifier);

        if ((e.data as IOSStoreKitResponse).isSuccess)
        {

			if (identifier.CompareTo ("Coin_1000") == 0) {
				MDataSave.instance.AddCoin (1000);
			} else if (identifier.CompareTo ("Coin_10000") == 0) {
				MDataSave.instance.AddCoin (10000);
			} else if (identifier.CompareTo ("Coin_50k") == 0) {
				MDataSave.instance.AddCoin (50000);
			} else if (identifier.CompareTo ("Gem_5") == 0) {
				MDataSave.instance.AddGem (5);
			} else if (identifier.CompareTo ("Gem_50") == 0) {
				MDataSave.instance.AddGem (50);
			} else if (identifier.CompareTo ("Gem_200") == 0) {
				MDataSave.instance.AddGem (200);
			}
	     	MDataSave.instance.SaveGame();
		    MUiController.instance.UpdateCoinMenuData();
        }

        MUiController.instance.SetFrontBlackShow(false);

    }
	void InitLeaderboard() {
		
	}
    /// <summary>
    /// After a successful authentication, requests the two score lists through Unity's Social API
    /// with no callback.
    /// </summary>
    private void AuthenticateProcess(bool success)
    {
		if(success)
		{
            Social.LoadScores("HIGH_SCORE", null);
            Social.LoadScores("COMBO", null);
		}
    }

	/// <summary>
	/// Saves on quit so currency credited during the session is written out.
	/// </summary>
	void OnApplicationQuit() {
        MDataSave.instance.SaveGame();
	}
	
	void Update()
    {
        
        // Before running starts, speed is not updated.
        if (progress < CGameProgress.PLAYER_RUN)
        {
            return;
        }
        UpdateSpeed(Time.deltaTime);
	}

    #region 本地化
	
	//判断系统语言
	void JudgeSystemLanguage() {
        // Only SystemLanguage.Chinese selects Chinese; every other system language falls back to
        // English.
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            Language = GameLanguageType.Chinese;
        }
        else
        {
            Language = GameLanguageType.English;
        }
		
	}

	#endregion

    #region 展示角色管理

    public void StartShow()
    {
        show.SetShow(true);
    }
    public void StopShow()
    {
        show.SetShow(false);
    }
    void CreateShowPlayer()
    {
        if (show.players.Length == 0 || show.players == null)
        {
            return;
        }

        show.CreateShowPlayer();
    }

    void CreateShowTool()
    {
        if (show.tools.Length == 0 || show.tools == null)
        {
            return;
        }

        show.CreateShowTool();
    }

    public void ShowPlayerInStart()
    {
        // The start screen shows the player index stored in MDataSave, not the index currently
        // selected in the store.
        show.ShowPlayerInStart(MDataSave.instance.PlayerIndex);
    }
    public void ShowPlayerInStore(int playerIndex)
    {
        show.ShowPlayerInStore(playerIndex);
    }

	public void ShowToolInStore(int toolIndex)
	{
		show.ShowToolInStore (toolIndex);
	}
    #endregion

    #region 关卡管理
	
    //获得当前距离
	public float CurDistance {
        get
        {
            return level.curDistance;
        }
		set {
            level.curDistance = value;
		}
	}

    //判断是否使用输入的值
    public  bool UseMoveInput
    {
        get
        {
            return level.useMoveInput;
        }
    }

    public bool UsePoseInput
    {
        get
        {
            return level.usePoseInput;
        }
    }
    //是否可以奔跑
    public  bool CanRun
    {
        get
        {
            return _canRun;
        }
    }
    //获得当前奔跑速度
    public  float CurRunSpeed
    {
        get
        {
            return level.curSpeed;
        }
        set
        {
            level.curSpeed = value;
        }
    }
	//参考距离
	public float InitDistance
	{
		get 
		{
            return level.initDistance;
		}
	}
  
	//获得当前建筑数量
	public  int CurBuildCount
	{
		get 
		{
            return level.curBuildCount;
		}
		
	}
    public int MaxBuildCount
    {
        get
        {
            return level.maxBuildCount;
        }
    }
    public int TurnPercent
    {
        get
        {
            return level.turnPercent;
        }
    }

    //获得当前关卡分数
	public  int CurScore
	{
		get {
            return level.curScore;
		}
	}

    //获得当前关卡的水晶
    public int CurCoin
    {
        get {
            return level.curCoin;
        }
        set
        {
            level.curCoin = value;
        }

    }

    //获得当前水晶的倍数
    public float CoinMul
    {
        get
        {
            return level.coinMul;
        }
    }

    //获得当前生命数
    public int CurLife
    {
        get {
            return level.curLife;
        }
        set {
            // Values of zero or below are stored as 0; setting -2 gives 0. JudgePlayerDie relies
            // on this when it checks CurLife > 0.
            level.curLife = value <= 0 ? 0 : value;
        }
    }

    //获得保存时倍数
    public int SaveMul
    {
        get
        {
            return level.saveMaxMul;
        }
    }
	
    //获得当前关卡难度
	public  LevelDegreeType DegreeType
	{
		get {
            return level.DegreeType;
		}
	}
	
    //获得当前关卡过关次数
	public int ContinuePass
	{
		get
        {
            return level.continuePass;
		}
		
	}
	
    //获得当前关卡最大连击数
	public  int MaxCombo
	{
		get {
            return level.maxCombo;
		}
	}


    //获得当前过关次数
	public int PassCount
	{
		get {
            return level.passCount;
		}
	}

    //碰撞次数属性
	public int ColCount
	{
		get {
            return level.colCount;
		}
		set {
            level.colCount = value;
		}
	}


    

    //获得当前关卡的运动细节
	public  CRunDetail RunDetail
	{
		get 
		{
            return level.startDetail;
		}
		
	}
	
	
	//获得缩短距离
	public float PassDuceDistance
	{
		get {
            return level.passWallDuceDis;
		}
		 
	}
	
	//获得增加距离
	public float ColAddDistance
	{
		get {
            return level.colWallAddDis;
		}
	}




	//展示墙
    public void ShowWalls(Vector3 direction)
	{
        level.ShowWalls(direction);
	}



	 /// <summary>
    /// 销毁当前关卡
    /// </summary>
    public void DealCurLevel()
    {
        DestroyObject(curLevel);
    }

    /// <summary>
    /// 创建完整关卡
    /// </summary>
    public void CreateFullLevel()
    {

        // An index past the end leaves the current level in place. With 3 prefabs, index 3 returns
        // here.
        if (saveLevelIndex > fullLevels.Length - 1)
        {
			return;
        }
        if (curLevel != null)
        {
            // DestroyObject takes effect at the end of the frame, so the level is deactivated
            // first to hide it immediately.
            curLevel.SetActive(false);
            DestroyObject(curLevel);
        }

        curLevel = Instantiate(fullLevels[saveLevelIndex]) as GameObject;

        curLevel.transform.position = Vector3.zero;

        // Each new level resets revive pricing. The gem price becomes 0 so the next revive costs
        // coins. The coin price is 0 while MDataSave.ReviveTeach is false and 200 otherwise,
        // replacing the field default of 250.
        reviveGem = 0;
		if (!MDataSave.instance.ReviveTeach) {
			reviveCoin = 0;
        }
        else
        {
            reviveCoin = 200;
        }
        
    }

    /// <summary>
    /// 添加通过次数
    /// </summary>
    public void AddOneContinuePass()
    {
        level.AddOneContinuePass();
    }

    /// <summary>
    /// 失败后重置关卡
    /// </summary>
    public void ResetContinuePass()
    {
        level.ResetContinuePass();
    }

    /// <summary>
    /// 重玩游戏
    /// </summary>
    public void ReplayGame()
    {

        CreateFullLevel();
       
    }


    /// <summary>
    /// 添加建筑程序
    /// </summary>
    public void AddOneBuild()
    {
        level.curBuildCount++;
    }

    /// <summary>
    /// 减去建筑程度
    /// </summary>
    public void ReduceOneBuild()
    {
        level.curBuildCount--;
    }


    /// <summary>
    /// 创建下一个建筑
    /// </summary>
    public void CreateNextBuild()
    {
        // The build count is lowered before the static CBuild.curEndBuild is asked to create the
        // following build.
        ReduceOneBuild();
        CBuild.curEndBuild.GetComponent<MBuild>().CreateNextBuild();
    }

    /// <summary>
    /// 添加奔跑速度
    /// </summary>
    public void AddRunSpeed()
    {

        level.AddRunSpeed();
      
    }

    /// <summary>
    /// 更新速度
    /// </summary>
    /// <param name="deltaTime"></param>
    public void UpdateSpeed(float deltaTime)
    {
        level.UpdateSpeed(deltaTime);
    }

    /// <summary>
    /// 添加当前关卡的得分
    /// </summary>
    /// <param name="score"></param>
	public void AddScore(int score)
	{
        level.AddScore(score);
	}

    /// <summary>
    /// 添加当前关卡的水晶
    /// </summary>
    /// <param name="coin"></param>
    public void AddCoin(int coin)
    {
        level.AddCoin(coin);
    }

    /// <summary>
    /// 判断玩家是否死亡
    /// </summary>
	public  void JudgePlayerDie()
	{

		// Death happens only at zero life. dieCount is raised before the die state is entered and
		// the revive panel is shown over the middle black background.
		if (CurLife > 0) {
						return;
				} 
		
        level.dieCount++;

		PlayerDie();
		
		MUiController.instance.SetReviveShow(true);
        MUiController.instance.SetMidBlackShow(true);
		
	}

    /// <summary>
    /// 玩家死亡
    /// </summary>
    void PlayerDie()
    {
        // Sets the die state, plays die on the player and provoke on the chaser, and reverses the
        // chaser. It also resets the consecutive pass count and shows the multiplier effect.
        progress = CGameProgress.PLAYER_DIE;
        GamePlayer.SetBaseAni(PlayerBaseAniType.Die);
        GameTarget.SetBaseAni(PlayerBaseAniType.Provoke);
        GameTargetReverse();
        ResetContinuePass();
        ShowMulEffect();
    }

    /// <summary>
    /// 尝试唤醒玩家
    /// </summary>
    public void TryRevivePlayer(bool showIAP)
    {
        // A positive reviveGem prices the revive in gems; otherwise it is priced in coins.
        // reviveGem 2 with 1 gem stored cannot be afforded. reviveGem 0 and reviveCoin 200 with
        // 150 coins cannot be afforded either.
        if ((instance.reviveGem > 0 && instance.reviveGem > MDataSave.instance.Gem) || (instance.reviveGem <= 0 && instance.reviveCoin > MDataSave.instance.Coin))
        {
            
            if(showIAP)
            {
                // Time is frozen while the coin purchase menu is open. Without showIAP, time is
                // set back to normal speed.
                Time.timeScale = 0;
                MUiController.instance.SetBuyCoinMenuShow(true);
                MUiController.instance.UpdateCoinMenuData();

            }
            else
            {
                Time.timeScale = 1;
            }
         
        }
        else
        {
            // An affordable revive returns progress to REAL_RUN, charges the cost, hides the
            // revive panel and freezes time while the countdown label starts.
            progress = CGameProgress.REAL_RUN;
            instance.RevivePlayer();
            MUiController.instance.SetReviveShow(false);
            Time.timeScale = 0;
            MUiController.instance.CountDown();
        }
    }

    /// <summary>
    /// 唤醒玩家
    /// </summary>
    public void RevivePlayer ()
	{
        //恢复生命
		CurLife = 1;
		MUiController.instance.UpdateLife ();
		//消耗花费的金币和宝石
		if (reviveGem <= 0) {
			// The currency is chosen by the same reviveGem test as in TryRevivePlayer, so the
			// price that was checked is the price that gets charged.
			MDataSave.instance.Coin -= reviveCoin;
        } else
        {
            MDataSave.instance.Gem -= reviveGem;
        }

		//配置动画
		GamePlayer.SetBaseAni(PlayerBaseAniType.Run);
		// This undoes the GameTargetReverse done in PlayerDie, so the chaser follows the player
		// again.
		GameTargetForward ();
		GameTarget.SetBaseAni (PlayerBaseAniType.Run);
       
		GameTarget.hadSeeWall = false;
		// hadSeeWall is cleared before the path resumes.
		GameTarget.ResumeRunPath ();
        
   
        GamePlayer.ResetPoseIndex();
        
        // The price rises only after it has been charged, so the next revive costs 1 gem after a
        // coin revive, or double the gems otherwise.
        if (reviveGem <= 0)
        {
            reviveGem = 1;
        }
        else
        {
            reviveGem *= 2;
        }
		
	}


    /// <summary>
    /// 游戏结束
    /// </summary>
    public void GameEnd()
    {

        // CAni is a plain class, not a MonoBehaviour, so its coroutines must be started on this
        // component.
        StartCoroutine(ani.GameEndAni());

    }

    
    /// <summary>
    /// 处理转弯
    /// </summary>
    public void DealTurn()
    {
        level.SpecialTurnAction();
    }
    /// <summary>
    /// 处理墙壁
    /// </summary>
    public void DealWall()
    {
        level.SpecialWallAction();
    }
    //玩家信息类

    /// <summary>
    /// 获得玩家位置
    /// </summary>
    public  Transform CurPlayer
    {
        get
        {
            return player.curPlayer;
        }
    }
    /// <summary>
    /// 获得追逐者位置
    /// </summary>
    public  Transform CurTarget
    {
        get
        {
            return player.curTarget;
        }
    }

    /// <summary>
    /// 玩家对象
    /// </summary>
    public  MGamePlayer GamePlayer
    {
        get
        {
            return player.gamePlayer;
        }
    }
    /// <summary>
    /// 追逐者对象
    /// </summary>
    public  MGameTarget GameTarget
    {
        get
        {
            return player.gameTarget;
        }
    }

    /// <summary>
    /// 创建玩家
    /// </summary>
    public  void CreatePlayer(int index, Transform parent, Transform initData, iTweenPath startPath, CRunDetail detail)
    {
        player.CreatePlayer(index,parent,initData,startPath,detail);
    }
    /// <summary>
    /// 创建追逐者
    /// </summary>
    public void CreateTarget(Transform parent, Transform initData, iTweenPath startPath, CRunDetail detail, int index)
    {
        player.CreateTarget(parent, initData, startPath, detail, index);
    }

    /// <summary>
    /// 计算距离
    /// </summary>
    public float CalDistance()
    {
        return player.CalDistance();
    }

    /// <summary>
    /// 计算运动位置
    /// </summary>
    /// <param name="runDetail"></param>
    /// <param name="positionType"></param>
    /// <param name="gPlayer"></param>
    /// <param name="distance"></param>
    public  Vector3 CalTargetMovePosition(CRunDetail runDetail, PlayerPositionType positionType, Transform gPlayer, float distance)
    {
        return player.CalTargetMovePosition(runDetail,positionType,gPlayer,distance);
    }

    /// <summary>
    /// 给追逐者撤销路径(与玩家反向)
    /// </summary>
    public void GameTargetReverse()
    {
        player.GameTargetReverse();
    }

    /// <summary>
    /// 追逐者恢复路径正向
    /// </summary>
    public  void GameTargetForward()
    {
        player.GameTargetForward();
    }



    /// <summary>
    /// 销毁玩家和追逐者
    /// </summary>
    public void DestroyCurLevelPlayer()
    {

        // Each object is destroyed only if its transform exists, so this can run when no runner or
        // chaser has been created.
        if (CurPlayer != null)
        {
            DestroyObject(CurPlayer.gameObject);
        }


        if (CurTarget != null)
        {
            DestroyObject(CurTarget.gameObject);
        }



    }

    /// <summary>
    /// 处理目标行为
    /// </summary>
    public void GameTargetPersonAction()
    {

        // The delegate may have no subscribers, so it is checked for null before it is invoked.
        if (targetAction != null)
        {
            targetAction();
        }
    }



	/// <summary>
	/// 当前速度上升
	/// </summary>
	public void DuceDistance()
	{

		// The player speeds up by passWallDuceDis, and the level's DoDuceDistance coroutine
		// receives MotionGameState as its callback. GameWinAni calls this every frame, so each
		// frame starts another of these coroutines.
		GamePlayer.SpeedUp (PassDuceDistance);
       
        StartCoroutine(level.DoDuceDistance(MotionGameState));
		
	}

	/// <summary>
	/// 增加距离
	/// </summary>
	public void AddDistance()
	{
		// This mirrors DuceDistance: with ColAddDistance 2, SpeedUp gets -2 and CurDistance grows
		// by 2.
		GamePlayer.SpeedUp (-ColAddDistance);

        CurDistance += ColAddDistance;
	}

	/// <summary>
	/// action设为动埋游戏关卡
	/// </summary>
	public  void MotionGameState()
	{

       
        // Used as the callback for DoDuceDistance; it starts the win sequence on this component.
        StartCoroutine(ani.GameWinAni());
	}

    #endregion

    #region 声音管理

    /// <summary>
    /// 要不要播放音乐
    /// </summary>
	public bool IsPlayMusic {
		get 
		{
            return gAudio.playMusic;
		}
	}
    /// <summary>
    /// 要不要播放音效
    /// </summary>
	public bool IsPlayAudio {
		
		get 
		{
            return gAudio.playAudio;
		}
	}
	
	
	
    /// <summary>
    /// 根据类型创建声音播放器
    /// </summary>
    /// <param name="audioType"></param>
	public void CreateAudio(GameAudioType audioType)
	{

        gAudio.CreateAudio(audioType);

	}

    /// <summary>
    /// 播放音乐
    /// </summary>
    /// <param name="musicType"></param>
	public void PlayMusic(GameMusicType musicType)
	{

        gAudio.PlayMuisc(musicType);

	}
	

	#region 设置音乐

    /// <summary>
    /// 开启或关闭音乐
    /// </summary>
	public void SetMusicPlay()
	{
        gAudio.SetMusicPlay();
	}

    /// <summary>
    /// 按bool变量开启或关闭音乐
    /// </summary>
    /// <param name="value"></param>
	public void SetMusicPlay(bool value)
	{
        gAudio.SetMusicPlay(value);
	}

    #endregion

    #region 设置音效

    /// <summary>
    /// 开启或关闭音效
    /// </summary>
    public void SetAudioPlay()
	{
		gAudio.SetAudioPlay ();
	}

    /// <summary>
    /// 按bool变量开启或关闭
    /// </summary>
    /// <param name="value"></param>
	public void SetAudioPlay(bool value)
	{
		gAudio.SetAudioPlay (value);
	}
    #endregion

    #endregion

    #region 特效

    /// <summary>
    /// 创建分数特效
    /// </summary>
    public void CreatePassWallEffect(Transform parent, int index)
	{
        effect.CreatePassWallEffect(parent,index);
	}

    /// <summary>
    /// 创建错误特效
    /// </summary>
    public void CreateColWallEffect(Vector3 position,Vector3 rotation)
	{
        effect.CreateColWallEffect(position, rotation);
	}
	
    /// <summary>
    /// 创建倍数特效
    /// </summary>
    public void CreateMulEffect()
    {
        effect.CreateMulEffect(GamePlayer.effectParent);
    }

	/// <summary>
	/// 展示当前倍数特效
	/// </summary>
	public void ShowMulEffect()
	{

		// The effect for the current level.curMul is stored, so HideCurMulEffect, called from
		// GameWinAni, can switch it off.
		_curEffect = effect.ShowMulEffect(level.curMul);
		
	}

    /// <summary>
    /// 隐藏当前倍数特效
    /// </summary>
	public void HideCurMulEffect()
	{
		// Nothing has been shown before the first death, so the stored effect is checked for null.
		if (_curEffect != null) {
						_curEffect.SetActive (false);
				}
		
	}
	
    #endregion

    #region 处理数据保存

    public void SaveGame()
    {
 

    }

    #endregion  


    #region 导航器
    /// <summary>
    /// 创建引导
    /// </summary>
    public  void CreateNavigation()
    {

		// No navigation is created on Difficulty levels. In that case _curNavigation keeps
		// whatever object it held before.
		if (DegreeType != LevelDegreeType.Difficulty) {
						_curNavigation = navigation.CreateNavigations (GamePlayer.nevigationParent, MDataSave.instance.ToolIndex, DegreeType).gameObject;
				} 
		
    }


    /// <summary>
    /// 隐藏引导
    /// </summary>
	public void HideNavigation()
	{
		if (_curNavigation != null) {
						_curNavigation.SetActive (false);
				}
		
	}


#endregion


    #region 广告管理
    void InitAd()
    {
        // The Android implementation is chosen on every platform, and the result is stored in the
        // static gAd.
        gAd = new GameAdAndroid();
    }
	
	
	#endregion
}
