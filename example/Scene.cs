/*
 * Assembles every object the game's scripts reach through their serialized fields, using
 * Host.Prefab for model and effect pieces and bare GameObjects for the rest. The static arrays are
 * read index by index, and their lengths size the matching arrays on the controllers and the save,
 * so an entry added to one of them must be added to its partners. Build makes each root inactive,
 * hands it to BuildGame or BuildUi (which split the UI into stores, achievements, play menus and
 * run panels), and only then activates the roots in one loop. Object names matter because
 * Shell.Find looks objects up by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds in code the scene and prefabs that the game's scripts expect, as Unity would load
/// them: art and sound are blank placeholders, and every holder is filled before its object
/// wakes up.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Used both as the level's maxMul and to size the effect list, which holds MAX_MUL - 1 entries
	/// named from MulEffect2 up to MulEffect5.
	/// </summary>
	public const int MAX_MUL = 5;

	/// <summary>
	/// The character arrays are parallel: entry i of each describes the same character, and
	/// CHARACTER_EN.Length sets how many show models and store items exist.
	/// </summary>
	static readonly string[] CHARACTER_EN = { "Runner", "Dancer", "Boxer", "Diver", "Pilot" };
	static readonly string[] CHARACTER_ZH = { "跑者", "舞者", "拳手", "潜水员", "飞行员" };
	/// <summary>
	/// Coin and gem prices by character; indexes 0 has zero in both, 1 and 2 have only a coin
	/// price, 3 and 4 only a gem price.
	/// </summary>
	static readonly int[] CHARACTER_COIN = { 0, 500, 800, 0, 0 };
	static readonly int[] CHARACTER_GEM = { 0, 0, 0, 5, 10 };
	/// <summary>
	/// Parallel with TOOL_EN and TOOL_ZH; the tools carry no gem price.
	/// </summary>
	static readonly int[] TOOL_COIN = { 0, 1500 };
	static readonly string[] TOOL_EN = { "Gem guide", "UFO guide" };
	static readonly string[] TOOL_ZH = { "宝石导航", "飞碟导航" };
	/// <summary>
	/// CHASER_EN.Length sets how many chaser prefabs, playerInfo entries and select buttons in each
	/// play menu are made.
	/// </summary>
	static readonly string[] CHASER_EN = { "Fox", "Rabbit", "Bear", "Tiger" };
	static readonly string[] CHASER_ZH = { "狐狸", "兔子", "熊", "老虎" };
	/// <summary>
	/// Entry i becomes tarProcess of save slot i and also fixes how many achievement rows the UI
	/// gets, so both sides use the same indexes.
	/// </summary>
	static readonly int[] ACHI_TARGET = { 10, 50, 200, 100, 1000, 500, 1, 3, 10 };
	/// <summary>
	/// A name starting with "coin" goes to the coin store and any other to the gem store; the same
	/// string is the object name, sprite name and productId.
	/// </summary>
	static readonly string[] PACKS = { "coin_1000", "coin_10000", "coin_50k", "gem_5", "gem_50", "gem_200" };
	/// <summary>
	/// Corners of a 120 by 120 square on the ground plane, walked in this order; each corner and
	/// the next, with the last wrapping to the first, form one path.
	/// </summary>
	static readonly Vector3[] LOOP = { new Vector3(0, 0, 0), new Vector3(0, 0, 120), new Vector3(120, 0, 120), new Vector3(120, 0, 0) };

	#region helpers

	/// <summary>
	/// With a null parent the object becomes a scene root; the active flag is its own, so a child
	/// made active still stays hidden while an ancestor is inactive.
	/// </summary>
	static GameObject Obj(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Position is set after parenting, so it is relative to the parent.
	/// </summary>
	static GameObject Obj(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// Text defaults to empty, and Shell.Show skips a plain label whose text is empty.
	/// </summary>
	static UILabel Label(string name, Transform parent, string text = "", bool active = true)
	{
		UILabel label = Obj(name, parent, active).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, Transform parent, string spriteName, bool active = true)
	{
		UISprite sprite = Obj(name, parent, active).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// A button named after its enum value, with that value set on the script and a caption.
	/// </summary>
	static T Button<T>(Transform parent, string type, string english = "", string chinese = null) where T : MonoBehaviour
	{
		// The object is named after the enum value, so several menus hold objects with the same
		// name such as CloseMenu; Shell.Find returns the first active match.
		GameObject go = Obj(type, parent);
		// Shell.Show leaves out the sprite name "button", listing only the caption.
		go.AddComponent<UISprite>().spriteName = "button";
		go.AddComponent<UILabel>().text = english;
		// A null Chinese text adds no AutoAdaptLanguage, so the caption stays English only; an
		// empty English caption with a Chinese text still gets one.
		if (chinese != null)
		{
			AutoAdaptLanguage language = go.AddComponent<AutoAdaptLanguage>();
			language.languageText.englishText = english;
			language.languageText.chineseText = chinese;
		}
		T script = go.AddComponent<T>();
		// Every public enum-typed field of the script is set by parsing the same string, so that
		// string must be a member name of each such enum or Enum.Parse throws ArgumentException.
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.FieldType.IsEnum)
			{
				f.SetValue(script, Enum.Parse(f.FieldType, type));
			}
		}
		return script;
	}

	static LanguageText Text(string english, string chinese)
	{
		return new LanguageText { englishText = english, chineseText = chinese };
	}

	static Transform Prefab(string name)
	{
		return Host.Prefab(name).transform;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Each sound is its own prefab instance carrying an AudioSource.
	/// </summary>
	static Transform Sound(string name)
	{
		Transform sound = Prefab(name);
		sound.gameObject.AddComponent<AudioSource>();
		return sound;
	}

	/// <summary>
	/// Shared by the player and each chaser: the tag tells them apart, and both get an Animator and
	/// a CharacterController.
	/// </summary>
	static CharacterController Runner(GameObject go, string tag)
	{
		go.tag = tag;
		go.AddComponent<Animator>();
		return go.AddComponent<CharacterController>();
	}

	#endregion

	/// <summary>
	/// Creates the scene's objects inactive, fills them, then wakes them in the order MDataSave
	/// needs: game controller, UI controller, save, loading, camera, touch catcher.
	/// </summary>
	public static void Build()
	{
		// Adding components to an inactive object defers their Awake until activation, which is
		// what lets the fields below be filled first.
		GameObject game = Obj("GameController", null, false);
		BuildGame(game.AddComponent<MGameController>());
		GameObject ui = Obj("UI", null, false);
		BuildUi(ui.AddComponent<MUiController>());
		GameObject data = Obj("DataSave", null, false);
		MDataSave save = data.AddComponent<MDataSave>();
		// One save slot per achievement target, in the same order as the UI rows built in
		// BuildAchievements.
		save.achiInfos = new CAchiSaveInfo[ACHI_TARGET.Length];
		for (int i = 0; i < ACHI_TARGET.Length; i++)
		{
			save.achiInfos[i] = new CAchiSaveInfo { tarProcess = ACHI_TARGET[i] };
		}
		GameObject load = Obj("Load", null, false);
		MLoad loader = load.AddComponent<MLoad>();
		// The loading background hangs under the UI root, so it wakes with the UI before MLoad and
		// appears in Shell.Show's listing.
		loader.load.loadBg = Sprite("LoadBg", ui.transform, "").gameObject;
		loader.load.loadBg.AddComponent<MLoadBg>().imgName = new string[] { "load_bg_0", "load_bg_1", "load_bg_2" };
		loader.load.loadSprite = Sprite("LoadBar", loader.load.loadBg.transform, "load_bar");
		// The bar starts empty; Shell.Show prints a fill below 1 as a percentage, here 0%.
		loader.load.loadSprite.fillAmount = 0f;
		GameObject camera = Obj("MainCamera", null, false);
		camera.AddComponent<MGameCamera>();
		GameObject touch = Obj("TouchCatcher", null, false);
		touch.AddComponent<MInput>();
		// Activation follows this array order, so each root wakes after the ones before it.
		foreach (GameObject go in new GameObject[] { game, ui, data, load, camera, touch })
		{
			go.SetActive(true);
		}
	}

	static void BuildGame(MGameController game)
	{
		Transform root = game.transform;
		game.show.parent = Obj("Show", root).transform;
		game.show.camera = Obj("ShowCamera", game.show.parent).transform;
		// One show model per character, from ShowCharacter0 to ShowCharacter4, each with a start
		// position and a store position.
		game.show.players = new CShowPlayerInfo[CHARACTER_EN.Length];
		for (int i = 0; i < CHARACTER_EN.Length; i++)
		{
			Transform model = Prefab("ShowCharacter" + i);
			model.gameObject.AddComponent<Animator>();
			game.show.players[i] = new CShowPlayerInfo { show = model, startPos = new Vector3(0, 0, 5), storePos = new Vector3(-2, 0, 5) };
		}
		game.show.tools = new CShowInfo[TOOL_EN.Length];
		for (int i = 0; i < TOOL_EN.Length; i++)
		{
			game.show.tools[i] = new CShowInfo { show = Prefab("ShowTool" + i), storePos = new Vector3(-2, 1, 5) };
		}

		game.gAudio.colCoinAudio = Sound("SoundColCoin").gameObject;
		game.gAudio.colObstacleAudio = Sound("SoundColObstacle").gameObject;
		game.gAudio.aniRightAudio = Sound("SoundAniRight").gameObject;
		game.gAudio.passWallAudio = Sound("SoundPassWall").gameObject;
		// Music plays from its own child object, while each effect sound has its own prefab.
		game.gAudio.musicSource = Obj("Music", root).AddComponent<AudioSource>();
		game.gAudio.startMusic = new AudioClip("start_music");
		game.gAudio.runMusic = new AudioClip("run_music");

		// Index i holds MulEffect(i + 2): with MAX_MUL 5 the four entries are MulEffect2,
		// MulEffect3, MulEffect4 and MulEffect5.
		game.effect.muls = new Transform[MAX_MUL - 1];
		for (int i = 0; i < game.effect.muls.Length; i++)
		{
			game.effect.muls[i] = Prefab("MulEffect" + (i + 2));
		}
		// Four pass effects, the same count as the four pose walls in BuildLevel.
		game.effect.passWalls = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			game.effect.passWalls[i] = Prefab("PassEffect" + i);
		}
		game.effect.colWall = Prefab("CollideEffect");

		// Both guides share these two materials.
		Material right = new Material("right");
		Material wrong = new Material("wrong");
		Transform gem = Prefab("NavigationGem");
		gem.gameObject.AddComponent<AudioSource>();
		gem.gameObject.AddComponent<Renderer>();
		MNevigationGem gemGuide = gem.gameObject.AddComponent<MNevigationGem>();
		gemGuide.rightMat = right;
		gemGuide.errorMat = wrong;
		Transform ufo = Prefab("NavigationUFO");
		ufo.gameObject.AddComponent<AudioSource>();
		MNevigationUFO ufoGuide = ufo.gameObject.AddComponent<MNevigationUFO>();
		ufoGuide.ufoLight = Obj("Light", ufo);
		ufoGuide.ufoLight.AddComponent<Renderer>();
		// The ring starts inactive under the UFO guide.
		ufoGuide.ligRing = Obj("Ring", ufo, false);
		ufoGuide.ligRing.AddComponent<Renderer>();
		ufoGuide.ligRing.AddComponent<MUfoRight>();
		ufoGuide.rightMat = right;
		ufoGuide.errorMat = wrong;
		// Gem guide first, then UFO guide, the same order as TOOL_EN.
		game.navigation.navigations = new Transform[] { gem, ufo };

		// A single player, and one chaser per CHASER_EN entry.
		game.player.players = new Transform[] { BuildPlayer() };
		game.player.targets = new Transform[CHASER_EN.Length];
		for (int i = 0; i < CHASER_EN.Length; i++)
		{
			game.player.targets[i] = BuildChaser(i);
		}
		game.fullLevels = new GameObject[] { BuildLevel() };
	}

	static Transform BuildPlayer()
	{
		Transform player = Prefab("Player");
		Runner(player.gameObject, CGameTap.GAMEPLAYER_TAP);
		player.gameObject.AddComponent<MCollideCoin>();
		MGamePlayer script = player.gameObject.AddComponent<MGamePlayer>();
		script.player.PosType = PlayerPositionType.Center;
		// The axis sits 2 above the player and the camera point 2 above and 6 behind the axis, so
		// about (0, 4, -6) from the player when nothing is rotated or scaled.
		script.cameraAxis = Obj("CameraAxis", player, new Vector3(0, 2, 0)).transform;
		script.cameraPoint = Obj("CameraPoint", script.cameraAxis, new Vector3(0, 2, -6)).transform;
		script.nevigationParent = Obj("NavigationPoint", player, new Vector3(0, 2.5f, 0)).transform;
		script.effectParent = Obj("EffectPoint", player, new Vector3(0, 2, 0)).transform;
		script.passEffectParent = Obj("PassEffectPoint", player, new Vector3(0, 1, 0)).transform;
		return player;
	}

	/// <summary>
	/// Chaser 1 sheds its hat after the first pass; every chaser drops coins behind it.
	/// </summary>
	static Transform BuildChaser(int index)
	{
		Transform chaser = Prefab("Chaser" + index);
		Runner(chaser.gameObject, CGameTap.GAMETARGET_TAP);
		MGameTarget script;
		// Only chaser 1 gets MGameTargetClothes; it is held as MGameTarget so the setup after the
		// branch applies to both kinds.
		if (index == 1)
		{
			GameObject hat = Obj("Hat", chaser, new Vector3(0, 2, 0));
			Transform hatPoint = Obj("HatPoint", chaser, new Vector3(0, 1, 0)).transform;
			// The fallen hat is a separate prefab with a Rigidbody and a 3 by 3 by 1 trigger,
			// worth 5 coins and given an upward force size of 50.
			Transform fallen = Prefab("FallenHat");
			MClothes clothes = fallen.gameObject.AddComponent<MClothes>();
			clothes.coinAward = 5;
			clothes.forceSize = new Vector3(0, 50, 0);
			fallen.gameObject.AddComponent<Rigidbody>();
			Box(fallen.gameObject, Vector3.zero, new Vector3(3, 3, 1), true);
			MGameTargetClothes shedding = chaser.gameObject.AddComponent<MGameTargetClothes>();
			// One entry: after a pass count of 1, the hat object is listed as worn clothes and the
			// fallen prefab replaces it at HatPoint.
			shedding.chaClothes = new CChangeClothes[]
			{
				new CChangeClothes { passWallCount = 1, clothesDress = new GameObject[] { hat }, clothesInstead = fallen, initTransform = hatPoint }
			};
			script = shedding;
		}
		else
		{
			script = chaser.gameObject.AddComponent<MGameTarget>();
		}
		script.player.PosType = PlayerPositionType.Center;
		script.awardPoint = Obj("AwardPoint", chaser, new Vector3(0, 1, -1)).transform;
		// Each chaser gets its own Coin instance, tagged and given a unit trigger box, as the
		// award it creates.
		Transform coin = Prefab("Coin");
		coin.gameObject.tag = CGameTap.GAMECOIN_TAP;
		Box(coin.gameObject, Vector3.zero, new Vector3(1, 1, 1), true);
		script.createAward.award = coin;
		// Awards wait 1 at first, then come every 2 to 4 with 3 to 6 coins each.
		script.createAward.waitTime = 1f;
		script.createAward.minCreateTime = 2f;
		script.createAward.maxCreateTime = 4f;
		script.createAward.minCoin = 3;
		script.createAward.maxCoin = 6;
		return chaser;
	}

	/// <summary>
	/// A square loop of four paths; walls every 20 units face along it, so each turn shows the
	/// walls of the new way. The two start areas lie on the start path.
	/// </summary>
	static GameObject BuildLevel()
	{
		// A single wreckage object serves as the break piece for all four pose walls.
		Transform wreckage = Prefab("Wreckage");
		wreckage.gameObject.AddComponent<MColWall>();
		Transform[] poseWalls = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Index i is cast to PlayerPoseAniType, so that enum needs values 0 to 3.
			poseWalls[i] = Prefab("PoseWall" + i);
			poseWalls[i].gameObject.layer = CGameLayer.WALL_LAYER;
			// The trigger is centred 1.5 up and 3 tall, so it spans from the ground to height 3,
			// and is 6 wide and 1.5 deep.
			Box(poseWalls[i].gameObject, new Vector3(0, 1.5f, 0), new Vector3(6, 3, 1.5f), true);
			MAniWall wall = poseWalls[i].gameObject.AddComponent<MAniWall>();
			wall.wall.poseType = (PlayerPoseAniType)i;
			wall.wall.colWalls = new Transform[] { wreckage };
		}
		Transform norWall = Prefab("Wall");
		norWall.gameObject.layer = CGameLayer.WALL_LAYER;
		norWall.gameObject.tag = CGameTap.WALL_TAP;
		Box(norWall.gameObject, new Vector3(0, 1.5f, 0), new Vector3(6, 3, 1.5f), true);
		// The plain wall lists all four pose walls as the pieces it can become.
		norWall.gameObject.AddComponent<MNorWall>().wall.colWalls = poseWalls;

		Transform level = Prefab("Level");
		MLevelFull full = level.gameObject.AddComponent<MLevelFull>();
		CLevelFull data = full.level;
		data.DegreeType = LevelDegreeType.Normal;
		data.startDetail = new CRunDetail();
		data.startPoint = Obj("StartPoint", level).transform;
		// Three lives, matching the three heart sprites built in BuildRun.
		data.curLife = 3;
		data.changeMulPass = 3;
		data.maxMul = MAX_MUL;
		data.coinMul = 1.5f;
		// No turn objects; the four paths alone make up the loop.
		data.allTurns = new GameObject[0];
		data.allWalls = new GameObject[LOOP.Length];
		for (int i = 0; i < LOOP.Length; i++)
		{
			Vector3 from = LOOP[i];
			// For i = 3 the end wraps to LOOP[0], closing the square.
			Vector3 to = LOOP[(i + 1) % LOOP.Length];
			iTweenPath path = Obj(i == 0 ? "StartPath" : "Path" + i, level).AddComponent<iTweenPath>();
			path.nodes = new List<Vector3> { from, to };
			if (i == 0)
			{
				data.startPath = path;
			}
			GameObject walls = Obj("Walls" + i, level);
			MCreateWall creator = walls.AddComponent<MCreateWall>();
			creator.wallObj = norWall;
			creator.wallPoint = new Transform[4];
			for (int j = 0; j < 4; j++)
			{
				// t = (j + 1.5) / 6 gives 0.25, 0.42, 0.58 and 0.75, so on a 120-unit side the
				// walls sit at 30, 50, 70 and 90, 20 apart.
				Transform point = Obj("WallPoint" + j, walls.transform, Vector3.Lerp(from, to, (j + 1.5f) / 6f)).transform;
				// World rotation faces along the path; on the start path from (0,0,0) to (0,0,120)
				// that is +z.
				point.rotation = Quaternion.LookRotation(to - from);
				creator.wallPoint[j] = point;
			}
			data.allWalls[i] = walls;
		}
		// Both areas lie on the start path, which runs along +z: the chaser's at z 3 and the
		// player's at z 5, the same z as the show models' startPos.
		MStartArea chaserArea = Obj("ChaserStartArea", level, new Vector3(0, 0, 3)).AddComponent<MStartArea>();
		Box(chaserArea.gameObject, new Vector3(0, 1, 0), new Vector3(6, 2, 1), true);
		MStartArea playerArea = Obj("PlayerStartArea", level, new Vector3(0, 0, 5)).AddComponent<MStartArea>();
		playerArea.startGamePlayerArea = true;
		Box(playerArea.gameObject, new Vector3(0, 1, 0), new Vector3(6, 2, 1), true);
		return level.gameObject;
	}

	static void Store(CStore store, Transform menu)
	{
		store.buyMenu = menu.gameObject;
		store.coinLabel = Label("Coins", menu);
		store.gemLabel = Label("Gems", menu);
	}

	static void BuildUi(MUiController ui)
	{
		Transform root = ui.transform;
		ui.labelLog = Label("Log", root);
		ui.frontBlack = Sprite("FrontBlack", root, "black", false).gameObject;
		ui.midBlack = Sprite("MidBlack", root, "black", false).gameObject;
		ui.countLabel = Label("Count", root, "", false).gameObject;
		ui.countLabel.AddComponent<CountLabel>();

		ui.startUI.startBg = Sprite("StartBg", root, "start_bg", false).gameObject;
		Transform start = Obj("StartMenu", root, false).transform;
		ui.startUI.startMenu = start.gameObject;
		Label("Title", start, "Strike a pose").gameObject.AddComponent<AutoAdaptLanguage>().languageText = Text("Strike a pose", "摆个姿势");
		Transform menus = Obj("MenuButtons", start).transform;
		ui.startUI.menusButton = menus.gameObject;
		Button<MStartButton>(menus, "ShowLevel", "Play", "开始");
		Button<MStartButton>(menus, "ShowRankMenu", "Leaderboards", "排行榜");
		Button<MStartButton>(menus, "ShowSetMenu", "Settings", "设置");
		Button<MStartButton>(menus, "ShowBuyPlayerMenu", "Store", "商店");
		Button<MStartButton>(menus, "ShowAchiMenu", "Achievements", "成就");
		Transform modes = Obj("ModeButtons", start, false).transform;
		ui.startUI.modeButton = modes.gameObject;
		Button<MStartButton>(modes, "ShowNorPlayMenu", "Normal", "普通模式");
		Button<MStartButton>(modes, "ShowInfinitePlayMenu", "Infinite", "无限模式");
		Button<MStartButton>(modes, "CloseModeMenu", "Back", "返回");

		Transform settings = Obj("Settings", root, false).transform;
		ui.setting.settingMenu = settings.gameObject;
		ui.setting.turnOnImgName = "sound_on";
		ui.setting.turnOffImgName = "sound_off";
		// GetComponent fetches the sprite that Button added, whose name the settings switch
		// between sound_on and sound_off.
		ui.setting.musicSprite = Button<MSetButton>(settings, "SetMusic", "Music", "音乐").GetComponent<UISprite>();
		ui.setting.audioSprite = Button<MSetButton>(settings, "SetAudio", "Sound", "音效").GetComponent<UISprite>();
		Button<MSetButton>(settings, "CloseMenu", "Back", "返回");

		BuildStores(ui, root);
		BuildAchievements(ui, root);
		BuildPlayMenus(ui, root);
		BuildRun(ui, root);

		ui.rank.menu = Obj("Rank", root, false);
		Button<MRankButton>(ui.rank.menu.transform, "CloseMenu", "Back");
	}

	static void BuildStores(MUiController ui, Transform root)
	{
		Transform players = Obj("CharacterStore", root, false).transform;
		Store(ui.buyPlayer, players);
		// The background is a sibling under the UI root, not inside the store, so it has its own
		// active flag.
		ui.buyPlayer.menuBg = Sprite("CharacterStoreBg", root, "store_bg", false).gameObject;
		ui.buyPlayer.unlock = Obj("Unlock", players, false);
		ui.buyPlayer.unlockLabel = Label("UnlockText", ui.buyPlayer.unlock.transform);
		// Both buy buttons share the name ShowBuyConfirm; their empty captions are the labels that
		// show the coin and gem prices.
		ui.buyPlayer.buyBut = Button<MBuyPlayerButton>(players, "ShowBuyConfirm", "").gameObject;
		ui.buyPlayer.priceLabel = ui.buyPlayer.buyBut.GetComponent<UILabel>();
		ui.buyPlayer.gemBuyBut = Button<MBuyPlayerButton>(players, "ShowBuyConfirm", "").gameObject;
		ui.buyPlayer.gemPriceLabel = ui.buyPlayer.gemBuyBut.GetComponent<UILabel>();
		ui.buyPlayer.gemBuyBut.GetComponent<UISprite>().spriteName = "gem_button";
		ui.buyPlayer.selectBut = Button<MBuyPlayerButton>(players, "SelectPlayer", "Select", "选择").gameObject;
		// Captions here are the enum names themselves, with no Chinese text.
		foreach (string type in new string[] { "ToBuyToolMenu", "ToCoinMenu", "ToGemMenu", "CloseMenu" })
		{
			Button<MBuyPlayerButton>(players, type, type);
		}
		MItemDrag drag = Obj("ItemList", players).AddComponent<MItemDrag>();
		drag.table = Obj("Items", drag.transform).transform;
		drag.startDragPos = new Vector3(-600, 0, 0);
		for (int i = 0; i < CHARACTER_EN.Length; i++)
		{
			// Items sit 150 apart, at 0 to 600; startDragPos -600 is the negative of the last
			// item's x.
			GameObject go = Obj("Character" + i, drag.table, new Vector3(150 * i, 0, 0));
			MPlayerGoodsItem item = go.AddComponent<MPlayerGoodsItem>();
			item.playerIndex = i;
			item.goods.itemName = Text(CHARACTER_EN[i], CHARACTER_ZH[i]);
			item.goods.cost = CHARACTER_COIN[i];
			item.goods.gemCost = CHARACTER_GEM[i];
			// Both texts point at chaser index i - 1, English counting from zero and Chinese from
			// one: for i = 2, "chaser 1" and the second chaser.
			item.unlockText = Text("Catch chaser " + (i - 1) + " in normal mode", "在普通模式中抓住第" + i + "个追逐者");
			item.spriteCharacter = go.AddComponent<UISprite>();
			item.spriteCharacter.spriteName = "character_" + i;
			// Shell.Show also lists objects carrying a UI2DSprite, so the lock appears even
			// without text.
			item.spriteLock = Obj("Lock", go.transform).AddComponent<UI2DSprite>();
			item.spritePrice = Sprite("PriceTag", go.transform, "price_tag");
			item.labelPrice = Label("CoinPrice", item.spritePrice.transform);
			item.spriteGem = Sprite("GemIcon", item.spritePrice.transform, "gem");
			item.labelGemPrice = Label("GemPrice", item.spritePrice.transform);
		}

		Transform tools = Obj("ToolStore", root, false).transform;
		Store(ui.buyTool, tools);
		ui.buyTool.menuBg = Sprite("ToolStoreBg", root, "store_bg", false).gameObject;
		ui.buyTool.buyBut = Button<MBuyToolButton>(tools, "ShowBuyConfirm", "").gameObject;
		ui.buyTool.priceLabel = ui.buyTool.buyBut.GetComponent<UILabel>();
		ui.buyTool.selectBut = Button<MBuyToolButton>(tools, "SelectTool", "Select", "选择").gameObject;
		foreach (string type in new string[] { "ToPlayerMenu", "ToCoinMenu", "ToGemMenu", "CloseMenu" })
		{
			Button<MBuyToolButton>(tools, type, type);
		}
		for (int i = 0; i < TOOL_EN.Length; i++)
		{
			GameObject go = Obj("Tool" + i, tools);
			go.AddComponent<UISprite>().spriteName = "tool_" + i;
			MToolGoodsItem item = go.AddComponent<MToolGoodsItem>();
			item.toolIndex = i;
			item.goods.itemName = Text(TOOL_EN[i], TOOL_ZH[i]);
			item.goods.cost = TOOL_COIN[i];
		}

		Transform coins = Obj("CoinStore", root, false).transform;
		Store(ui.buyCoin, coins);
		Transform gems = Obj("GemStore", root, false).transform;
		Store(ui.buyGem, gems);
		foreach (string pack in PACKS)
		{
			GameObject go = Obj(pack, pack.StartsWith("coin") ? coins : gems);
			go.AddComponent<UISprite>().spriteName = pack;
			MCoinGoodsButton button = go.AddComponent<MCoinGoodsButton>();
			// The price label sits on the pack object itself, next to its sprite.
			button.labelPrice = go.AddComponent<UILabel>();
			button.productId = pack;
		}
		Button<MBuyCoinButton>(coins, "ToGemMenu", "Gems", "宝石");
		Button<MBuyCoinButton>(coins, "CloseMenu", "Back", "返回");
		Button<MBuyGemButton>(gems, "ToCoinMenu", "Coins", "金币");
		Button<MBuyGemButton>(gems, "CloseMenu", "Back", "返回");

		Transform confirm = Obj("Confirm", root, false).transform;
		ui.confirm.confirmMenu = confirm.gameObject;
		ui.confirm.goodsName = Label("GoodsName", confirm);
		Button<MConfirmButton>(confirm, "ConfirmBuy", "Buy", "购买");
		Button<MConfirmButton>(confirm, "CloseMenu", "Back", "返回");
		// The tips are children of the UI root, not of the confirm menu, so they can show after
		// the menu closes.
		ui.confirm.successTip = Label("BuySuccess", root, "Bought!", false).gameObject;
		ui.confirm.successTip.AddComponent<AutoAdaptLanguage>().languageText = Text("Bought!", "购买成功");
		ui.confirm.successTip.AddComponent<MConfirmTip>();
		ui.confirm.failureTip = Label("BuyFailure", root, "Not enough money", false).gameObject;
		ui.confirm.failureTip.AddComponent<AutoAdaptLanguage>().languageText = Text("Not enough money", "钱不够");
		ui.confirm.failureTip.AddComponent<MConfirmTip>();
	}

	static void BuildAchievements(MUiController ui, Transform root)
	{
		Transform menu = Obj("Achievements", root, false).transform;
		ui.achi.achiMenu = menu.gameObject;
		ui.achi.countLabel = Label("GamesPlayed", menu);
		ui.achi.scoreLabel = Label("BestScore", menu);
		ui.achi.items = new MAchiItem[ACHI_TARGET.Length];
		for (int i = 0; i < ACHI_TARGET.Length; i++)
		{
			Transform go = Obj("Achievement" + i, menu).transform;
			MAchiItem item = go.gameObject.AddComponent<MAchiItem>();
			ui.achi.items[i] = item;
			item.achiIndex = i;
			item.dataLabel = Label("Progress" + i, go);
			item.process = Sprite("Fill" + i, go, "fill");
			item.stars = new UISprite[3];
			for (int j = 0; j < 3; j++)
			{
				item.stars[j] = Sprite("Star" + i + "_" + j, go, "star_white");
			}
			item.whiteStarName = "star_white";
			item.yellowStarName = "star_yellow";
			// Every third row, indexes 2, 5 and 8, awards gems; the rest award coins.
			string type = i % 3 == 2 ? "GetGem" : "GetCoin";
			MAchiItemButton award = Button<MAchiItemButton>(go, type, "Award");
			// The rename makes each award button findable by name, for example GetCoin0 or
			// GetGem2, since Button names them all after the enum value.
			award.name = type + i;
			award.achiItem = item;
			// Gems give 1 + i (3, 6 and 9); coins give 100 * (i + 1), so row 0 gives 100 and row 4
			// gives 500.
			award.awardCount = type == "GetGem" ? 1 + i : 100 * (i + 1);
			item.awardButton = award.gameObject;
			item.awardButton.SetActive(false);
			item.gottenLabel = Label("Gotten" + i, go, "Got it", false).gameObject;
		}
		// Added without Button, so it has no sprite, caption or enum value set.
		Obj("CloseMenu", menu).AddComponent<MAchiButton>();
	}

	static void BuildPlayMenus(MUiController ui, Transform root)
	{
		ui.playerInfo = new CPlayerInfo[CHASER_EN.Length];
		for (int i = 0; i < CHASER_EN.Length; i++)
		{
			ui.playerInfo[i] = new CPlayerInfo { iconName = "chaser_" + i, playerName = Text(CHASER_EN[i], CHASER_ZH[i]) };
		}
		Transform normal = Obj("NormalPlay", root, false).transform;
		ui.norPlay.menu = normal.gameObject;
		// The normal menu starts on chaser 0, the infinite menu with no chaser shown.
		ui.norPlay.playerIcon = Sprite("ChaserIcon", normal, "chaser_0");
		ui.norPlay.playerName = Label("ChaserName", normal, CHASER_EN[0]);
		ui.norPlay.selectError = Label("SelectError", normal, "Win the normal run against the previous chaser first", false).gameObject;
		ui.norPlay.selectError.AddComponent<MConfirmTip>();
		Transform infinite = Obj("InfinitePlay", root, false).transform;
		ui.infinitePlay.menu = infinite.gameObject;
		ui.infinitePlay.playerIcon = Sprite("ChaserIcon", infinite, "");
		ui.infinitePlay.playerName = Label("ChaserName", infinite, "");
		ui.infinitePlay.selectError = Label("SelectError", infinite, "Catch this chaser in normal mode first", false).gameObject;
		ui.infinitePlay.selectError.AddComponent<MConfirmTip>();
		ui.infinitePlay.playError = Label("PlayError", infinite, "Choose a chaser first", false).gameObject;
		ui.infinitePlay.playError.AddComponent<MConfirmTip>();
		for (int i = 0; i < CHASER_EN.Length; i++)
		{
			MNorPlayButton nor = Button<MNorPlayButton>(normal, "SelectPlayer", CHASER_EN[i]);
			// Renamed to SelectPlayer0 and up so each chaser's button is findable by name;
			// playerIndex is set after Button has parsed the enum.
			nor.name = "SelectPlayer" + i;
			nor.playerIndex = i;
			MInfinitePlayButton infi = Button<MInfinitePlayButton>(infinite, "SelectPlayer", CHASER_EN[i]);
			infi.name = "SelectPlayer" + i;
			infi.playerIndex = i;
		}
		Button<MNorPlayButton>(normal, "Play", "Play", "开始");
		Button<MNorPlayButton>(normal, "CloseMenu", "Back", "返回");
		Button<MInfinitePlayButton>(infinite, "Play", "Play", "开始");
		Button<MInfinitePlayButton>(infinite, "CloseMenu", "Back", "返回");
	}

	static void BuildRun(MUiController ui, Transform root)
	{
		CRun run = ui.run;
		Transform menu = Obj("RunMenu", root, false).transform;
		run.runMenu = menu.gameObject;
		run.scoreLabel = Label("Score", menu);
		run.coinLabel = Label("RunCoins", menu);
		run.maxScoreLabel = Label("ToBest", menu);
		// Three hearts, matching the level's curLife of 3.
		run.lifes = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			run.lifes[i] = Sprite("Life" + i, menu, "heart").gameObject;
		}
		Button<MRunButton>(menu, "PauseGame", "Pause");
		ExpandUILabel combo = Label("Combo", menu, "", false).gameObject.AddComponent<ExpandUILabel>();
		// Three keyframes at times 0, 0.2 and 0.5; the effect below names the combo label as its
		// end object.
		combo.keyframes = new Vector2[] { new Vector2(0, 20), new Vector2(0.2f, 40), new Vector2(0.5f, 30) };
		ExpandUIImg comboFx = Obj("ComboFx", combo.transform).AddComponent<ExpandUIImg>();
		comboFx.keyframes = new Vector2[] { new Vector2(0, 1), new Vector2(1f, 1.5f) };
		comboFx.endHitObj = combo.gameObject;
		run.combox = combo.gameObject;
		run.sImgParent = Obj("Smiles", menu).transform;
		Transform smile = Prefab("Smile");
		smile.gameObject.AddComponent<UISprite>().spriteName = "smile";
		smile.gameObject.AddComponent<AlphaImg>();
		run.smileImgs = new Transform[] { smile };
		// The ruler maps distance between RulerPlayer and RulerChaser onto a range from 300 down
		// to -100, with a scale of 40.
		MDistanceScale ruler = Obj("DistanceRuler", menu).AddComponent<MDistanceScale>();
		ruler.playerPoint = Sprite("RulerPlayer", ruler.transform, "ruler_player").transform;
		ruler.targetPoint = Sprite("RulerChaser", ruler.transform, "ruler_chaser").transform;
		ruler.topPos = 300;
		ruler.bootmPos = -100;
		ruler.rulerScale = 40;
		run.disScale = ruler.gameObject;
		run.poseTeach = Obj("PoseLesson", menu, false);
		Button<MRunTeach>(run.poseTeach.transform, "TeachPose", "Tap to strike a pose", "点击变换姿势");
		// The hand sprite alternates between the two image names listed.
		Sprite("TeachHand", run.poseTeach.transform, "hand_0").gameObject.AddComponent<GameTeachHit>().imgName = new string[] { "hand_0", "hand_1" };

		// Revive, score and pause panels are children of the UI root, not of the run menu, so
		// hiding the run menu does not hide them.
		run.revive = Obj("RevivePanel", root, false);
		MRevive revive = run.revive.AddComponent<MRevive>();
		revive.aniRing = Sprite("ReviveRing", run.revive.transform, "ring");
		revive.teach = Label("ReviveLesson", run.revive.transform, "Tap Revive before the ring runs out", false).gameObject;
		GameObject reviveButton = Obj("Revive", run.revive.transform);
		reviveButton.AddComponent<UISprite>().spriteName = "button";
		MReviveButton price = reviveButton.AddComponent<MReviveButton>();
		price.spriteCoin = Sprite("ReviveCoinIcon", reviveButton.transform, "coin").gameObject;
		price.labelCoin = Label("ReviveCoins", price.spriteCoin.transform);
		price.spriteGem = Sprite("ReviveGemIcon", reviveButton.transform, "gem").gameObject;
		price.labelGem = Label("ReviveGems", price.spriteGem.transform);

		run.score = Obj("ScorePanel", root, false);
		MScore score = run.score.AddComponent<MScore>();
		score.lockBg = Sprite("ScoreLock", run.score.transform, "lock").gameObject;
		score.honorTip = Label("Record", run.score.transform, "New record!", false).gameObject;
		score.scoreLabel = Label("FinalScore", run.score.transform);
		score.coinLabel = Label("FinalCoins", run.score.transform);
		score.stars = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			score.stars[i] = Sprite("ScoreStar" + i, run.score.transform, "star_white");
		}
		score.whiteStarName = "star_white";
		score.yellowStarName = "star_yellow";
		Button<MScoreButton>(run.score.transform, "Replay", "Replay", "再玩一次");
		Button<MScoreButton>(run.score.transform, "BackToMenu", "Menu", "菜单");

		run.pauseMenu = Obj("PauseMenu", root, false);
		Button<MRunButton>(run.pauseMenu.transform, "ContinueGame", "Continue", "继续");
		Button<MRunButton>(run.pauseMenu.transform, "RestartGame", "Restart", "重来");
		Button<MRunButton>(run.pauseMenu.transform, "BackMenu", "Menu", "菜单");
	}
}
