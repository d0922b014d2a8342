/*
 * Switches the main menu scene between child windows, each named by a ChildIndex whose ToString()
 * result is also the resource name that ResourceManager loads. Each handler calls ActiveWindow. If
 * a window is showing, its animation plays in reverse, and when that ends WindowDisappear hides it
 * and calls WindowAppear. WindowAppear loads or reuses the target window, plays its forward
 * animation and moves the current index into the previous slot. Most handlers then set the
 * MainController bottom bar state, call DisableButton and sometimes SwitchTopBar. Start picks the
 * first window from the player's battle data.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.CharacterLogic;
using Games.GlobeDefine;
using Games.LogicObject;
using card.PlayerAccount;

public class MainUILogic : MonoBehaviour
{
    /// <summary>
    /// Identifies each child window. WindowAppear loads a window by the entry's name, so renaming
    /// an entry changes which resource is loaded. NONE (-1) marks "no window" in the index fields
    /// and is never stored in the controllers cache.
    /// </summary>
    public enum ChildIndex
    {
        NONE = -1,
        MailController = 0,
        HeroInfoController,
        TeamController,
        HeroController,
        StoreController,
        FriendController,
        FriendInfoController,
        SelectLeaderController,
        SelectMemberController,
        FriendSettleController,
        AddFriendController,
        CardSellController,
        RewardController,
        SendMailController,
        MailCheckController,
        SystemSettingController,
        RaiderWindowController,
        ModifyNameController,
        AccountBindController,
        AccountBindFinishController,
        RegisterController,
        HeroInfoDetailController,
        DungeonController,
        FormationController,
        SelectBattleAssistController,
        SettleController,
        CardUpdateController,
        HeroEvolutionController,
        CardStrengthenController,
        HeroChooseController,
        LotteryController,
		LotteryResultController,
		BattleFailController,
		PaymentController,
		PvPShopController,
        PVPController,
        LimitController,
        ActivitySucceedController,
        FinishChallengeWorldController,
        LineupController, //闯关排行榜
        GongFuResultController,
        AllPictureShowController,
    }
    /// <summary>
    /// Three named positions, numbered 0 to 2 from left to right.
    /// </summary>
    public enum PosEnum
    {
        LEFTPOS = 0,
        CENTERPOS,
        RIGHTPOS,
    }
    /// <summary>
    /// Window that was current before the last WindowAppear, used by backToPreviousWindow. It stays
    /// NONE until a second window has appeared.
    /// </summary>
    private MainUILogic.ChildIndex lastPreviousWindowIndex = MainUILogic.ChildIndex.NONE;
	/// <summary>
	/// Window now on screen. During a transition it still holds the leaving window until
	/// WindowAppear runs, and WindowDisappear relies on that to hide the right object.
	/// </summary>
	private MainUILogic.ChildIndex currentWindowIndex = MainUILogic.ChildIndex.NONE;
	/// <summary>
	/// Target of the latest ActiveWindow call. WindowDisappear reads it only when the reverse
	/// animation ends, so the window that appears is the one most recently requested.
	/// </summary>
	private MainUILogic.ChildIndex activeWindowIndex = MainUILogic.ChildIndex.NONE;

	public GameObject windowPanel;
	/// <summary>
	/// Cache of instantiated windows keyed by index, filled lazily by WindowAppear. Entries are
	/// only deactivated, never removed, so a window is loaded at most once.
	/// </summary>
	private Dictionary<ChildIndex, GameObject> controllers;

	public GameObject mainController;
    /// <summary>
    /// Reverse animation of the leaving window. Its onFinished callback drives the second half of a
    /// switch.
    /// </summary>
    private ActiveAnimation currentAnimation;

    public Transform RightPos;
    public Transform CenterPos;
    public Transform LeftPos;
    public UserFriend friendInfo;
    public int sendMailState = 0;

    public LevelUpAndEvolutionController levelUpAndEvolutionController;

	public HeroController heroController;
	public DungeonController dungeonController;
	public TeamController teamController;
    /// <summary>
    /// Static, so it survives scene reloads. When it is set, Start discards any pending battle
    /// data, so the scene opens on the notice and team screen instead of a result screen.
    /// </summary>
    public static bool needResetLogin = false;

	//强制验证副本数据刷新功能代码
	public void flashdungeon()
	{
		Debug.Log ("flashdungeon");

		// The static flag is set before startFlashDungeon runs, so the flag is already true when
		// that method executes.
		MainController.FlashDungeon = true;

		MainController script = mainController.GetComponent<MainController> ();

		script.startFlashDungeon ();

	}

	//16级开放论剑：闪烁论剑按钮
	private void flashLunJian()
	{
		// Each call adds a new TweenScale component to the PVP button. It uses a half-second
		// ping-pong loop with a target scale of 1.1.
		TweenScale ts = mainController.GetComponent<MainController>().PVPButton.AddComponent<TweenScale>();
		ts.style = UITweener.Style.PingPong;
		ts.duration = 0.5f;
		ts.to = new Vector3(1.1f, 1.1f, 1.1f);
		ts.Play(true);
	}

	void Awake()
	{
		// Created here so it exists before Start and before any handler reaches ActiveWindow.
		controllers = new Dictionary<ChildIndex, GameObject>();
		GuideManager.Instance.resetRootPanel();
        

	}

    void Start() {
        // Example: needResetLogin is true, so battleData becomes null. The else branch below then
        // creates a fresh BattleRoundData, isAfterBattle stays false, and the team window opens.
        if (needResetLogin) {
            Obj_MyselfPlayer.GetMe().battleData = null;
            needResetLogin = false;
        }
        SoundManager.Instance.PlayBackgroundMusic(SoundResource.SoundRes.background.ToString());
        bool isAfterBattle = false;
        // A null battleData means no battle has been recorded yet, so an empty one is created
        // below. Later visits then find a non-null object whose isPlayed flag decides the branch.
        if (Obj_MyselfPlayer.GetMe().battleData != null) {
            // Only a battle marked as played leads to a result screen. Unplayed data falls through
            // to the normal team screen.
            if (Obj_MyselfPlayer.GetMe().battleData.isPlayed)
            {
                Obj_MyselfPlayer.GetMe().battleData.isPlayed = true;
                // The mode flags are checked in order PvP, control world, gongfu, then plain
                // dungeon, so the first true flag wins. The control world and gongfu flags are
                // cleared in their branches, but bInPvP is not touched here.
                if (Obj_MyselfPlayer.GetMe().bInPvP) {
                    OnPVPWindow();
                }
                else if (Obj_MyselfPlayer.GetMe().bInControlWorld) {
                    Debug.Log("Domination succeed!");
					ActivityDominationManager.Instance().IsReShowBattle = false;
                    ActiveWindow(MainUILogic.ChildIndex.ActivitySucceedController);
                    mainController.GetComponent<MainController>().SwitchTopBar(true);
                    mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
                    mainController.GetComponent<MainController>().DisableButton();
                    Obj_MyselfPlayer.GetMe().bInControlWorld = false;
                } else if (Obj_MyselfPlayer.GetMe().bInGongfu)
				{
					Debug.Log ("GongFuResult!");
					ActiveWindow(MainUILogic.ChildIndex.GongFuResultController);
					mainController.GetComponent<MainController>().SwitchTopBar(true);
                    mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
                    mainController.GetComponent<MainController>().DisableButton();
					Obj_MyselfPlayer.GetMe().bInGongfu = false;
				}
                else {
                    mainController.GetComponent<MainController>().SwitchTopBar(true);
                    mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
                    mainController.GetComponent<MainController>().DisableButton();
                    Debug.Log("xlym:ActiveWindow = SettleController");
                    ActiveWindow(MainUILogic.ChildIndex.SettleController);
                }
                // Set in every branch that handles a played battle, so the notice and the team
                // screen are skipped whenever a result screen opened. The result screen has read
                // the played flag on enable, so it is cleared for later visits.
                isAfterBattle = true;
                Obj_MyselfPlayer.GetMe().battleData.isPlayed = false;
            }
        }
        else {
            Obj_MyselfPlayer.GetMe().battleData = new BattleRoundData();
        }

        Debug.Log("xlym:isAfterBattle = " + isAfterBattle);

        // Reached on a first visit or with unplayed data. It shows the public notice before
        // opening the team window.
        if (!isAfterBattle) {
            CheckPublicNoticeShow();
            Debug.Log("xlym:ActiveWindow = TeamController");
            ActiveWindow(MainUILogic.ChildIndex.TeamController);
        }

        
    }

	void Update()
	{
	}
	
	private void refreshTopBar()
	{
		// SendMessage calls refreshTopBar by name on the components of the main controller object.
		this.mainController.SendMessage("refreshTopBar");
	}

	/// <summary>
	/// Returns to the home screen. It resets cultivate data, opens the team window, sets MAIN_PAGE
	/// and hides the top bar. Several other handlers show the top bar only when the state is still
	/// MAIN_PAGE.
	/// </summary>
	public void OnMainClick()
	{
        Obj_MyselfPlayer.GetMe().ResetCultivateData();
		ActiveWindow( MainUILogic.ChildIndex.TeamController);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.MAIN_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
        mainController.GetComponent<MainController>().SwitchTopBar(false);
        mainController.GetComponent<MainController>().CheckMail();
	}

	private void LoadHeroInfoUI()
    {
        HeroInfoController.ShowHeroInfo();
    }

	private void LoadModifyNameUI()
	{
		ModifyNameController.ShowModifyName();
	}
	
	private void DestroyModifyNameUI()
	{
		ModifyNameController.DestroyModifyName();
	}
	
    private void OnTeamSlotChanged(GameObject gameobject)
    {
        // Takes the third UISprite found under the slot, so the slot object must contain at least
        // three UISprite components, or the index throws.
        UISprite sprite = gameobject.GetComponentsInChildren<UISprite>()[2];
        sprite.spriteName = "touxiang_33";
    }

    public void LoadBattleUIScene() {
        // Loads the battle scene by name, which leaves this scene and its windows behind.
        GameManager.Instance.LoadLevel("BattleScene");
    }

    /// <summary>
    /// Opens the dungeon list with OTHER_PAGE but leaves the top bar as it is. OnDungeonClick also
    /// turns the top bar on.
    /// </summary>
    private void LoadDungeonSceneList()
    {
        ActiveWindow(MainUILogic.ChildIndex.DungeonController);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

	private void OnDungeonClick()
	{
        ActiveWindow(MainUILogic.ChildIndex.DungeonController);
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
	}

	private void OnActivityClick()
	{
		ActiveWindow(MainUILogic.ChildIndex.LimitController);
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
	}

	private void OnActivitySucceedClick()
	{
		ActiveWindow(MainUILogic.ChildIndex.ActivitySucceedController);
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
	}

	/// <summary>
	/// Opens the window without changing the bottom bar state or the top bar.
	/// </summary>
	private void OnActivityFinishBy5()
	{
		ActiveWindow(MainUILogic.ChildIndex.FinishChallengeWorldController);
	}

	private void OnActivityLineup()
	{
		ActiveWindow(MainUILogic.ChildIndex.LineupController);
	}

    public void LoadMainToPveSceneList()
    {
        ActiveWindow(MainUILogic.ChildIndex.DungeonController);
    }
	
	/// <summary>
	/// Opens the defeat window with OTHER_PAGE and leaves the top bar unchanged.
	/// </summary>
	public void onBattleFailWindow()
	{
		ActiveWindow(MainUILogic.ChildIndex.BattleFailController);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
	}
	
    public void LoadPveBossList() {
    }

    //进入卡牌强化页面
    public void OnEatingCardSelectedClick()
    {
        // Opens the upgrade window without touching the bars, unlike OnLevelUpClick, which also
        // sets them.
        ActiveWindow(MainUILogic.ChildIndex.CardUpdateController);
    }

    //进入卡牌强化界面
    public void OnLevelUpClick()
    {
      
        ActiveWindow(MainUILogic.ChildIndex.CardUpdateController);
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnCardClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.HeroController);
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }
    //进入卡牌进化界面
    private void OnEvolutionClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.HeroEvolutionController);
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }

    //进入卡牌进化页面
    public void OnEvolutionCardSelectedClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.HeroEvolutionController);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }

    /// <summary>
    /// Switching to the upgrade tab changes only the button state, while OnEvolutionTabClick also
    /// shows the top bar.
    /// </summary>
    private void OnLevelupTabClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.CardUpdateController);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnEvolutionTabClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.HeroEvolutionController);
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }

    public void OnCardStrengthenWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.CardStrengthenController);
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		mainController.GetComponent<MainController>().ButtonState=MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }

    public void OnHeroChooseWindowClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.HeroChooseController);
    }

    private void OnSelectAssistWindow()
    {
        // Asks the server for a random assistance list. The window opens in the callback.
        card.net.NetworkSender.Instance().askRandomAssistanceList(OnSelectAssistWindowDone);
    }

    /// <summary>
    /// Opens the window whatever bSuccess is, so a failed request still shows it.
    /// </summary>
    private void OnSelectAssistWindowDone(bool bSuccess)
    {
        ActiveWindow(MainUILogic.ChildIndex.SelectBattleAssistController);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    /// <summary>
    /// OnBattleBefore and OnFormationWindow open the same window. Only OnBattleBefore updates the
    /// bottom bar.
    /// </summary>
    private void OnBattleBefore()
    {
        ActiveWindow(MainUILogic.ChildIndex.FormationController);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnFormationWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.FormationController);
    }

	private void OnPvPShop()
	{
		//PvPShop Logic
		ActiveWindow(MainUILogic.ChildIndex.PvPShopController);
		// The top bar is shown only when leaving the main page. OnMainClick hid it there, and
		// other pages keep it as they left it.
		if(mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
		{
			mainController.GetComponent<MainController> ().SwitchTopBar (true);
		}
		mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
	}

    public void OnShopClick()
    {
        // Example: "Btn" + 41 gives the counter key "Btn41". It is not counted while guide mode is
        // active.
        if (!GameManager.Instance.isGuideMode())
        {
            PlayerPrefsX.StatisticsIncrease ("Btn" + 41);
        }
		ActiveWindow(MainUILogic.ChildIndex.LotteryController);
		if(mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
		{
		mainController.GetComponent<MainController>().SwitchTopBar(true);
		}
		// Shop pages use SHOP_PAGE instead of OTHER_PAGE, unlike most windows here.
		mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.SHOP_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnStoreWindowClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.StoreController);
		mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.SHOP_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnLotteryWindowClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.LotteryController);
		mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.SHOP_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
	}

	public void OnPaymentWindowClick()
	{
		ActiveWindow(MainUILogic.ChildIndex.PaymentController);
		if(mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
		{
			mainController.GetComponent<MainController> ().SwitchTopBar (true);
		}
		mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.SHOP_PAGE;
		mainController.GetComponent<MainController>().DisableButton();
	}

	public void OnFriendClick()
	{
        // Counted as "Btn42" even in guide mode, unlike the shop button.
        PlayerPrefsX.StatisticsIncrease ("Btn" + 42);
        // Fetches the friend list for the current account ID. The window opens only when
        // OnFriendClickDone runs.
        card.net.NetworkSender.Instance().getFriendsList(OnFriendClickDone, card.PlayerAccount.PlayerAccountManager.Instance().AccountID);
    }

    /// <summary>
    /// Opens the friend window whether or not the request succeeded. OnFriendWindowDone opens it
    /// only on success.
    /// </summary>
    public void OnFriendClickDone(bool bSuccess) {
        ActiveWindow(MainUILogic.ChildIndex.FriendController);
        if (mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE) {
            mainController.GetComponent<MainController>().SwitchTopBar(true);
        }
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.FRIEND_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    /// <summary>
    /// Opens the friend window from local state with no server request, and sets the same bar
    /// states as the friend handlers above.
    /// </summary>
    private void LoadFriendInfoWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.FriendController);
        if (mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
        {
            mainController.GetComponent<MainController>().SwitchTopBar(true);
        }
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.FRIEND_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnSelectLeaderClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.SelectLeaderController);
        if (mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
        {
            mainController.GetComponent<MainController>().SwitchTopBar(true);
        }
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnSelectMemberClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.SelectMemberController);
        if (mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
        {
            mainController.GetComponent<MainController>().SwitchTopBar(true);
        }
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    /// <summary>
    /// Opens the friendship settlement window with OTHER_PAGE. The top bar is left unchanged.
    /// </summary>
    public void OnFriendShipSettleWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.FriendSettleController);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnAddFriendClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.AddFriendController);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.FRIEND_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnFriendWindowClick()
    {
        card.net.NetworkSender.Instance().getFriendsList(OnFriendWindowDone, card.PlayerAccount.PlayerAccountManager.Instance().AccountID);
    }

    private void OnFriendWindowDone(bool bSuccess)
    {
        // On failure nothing changes: the current window and the bar states stay as they were.
        if (bSuccess)
        {
            ActiveWindow(MainUILogic.ChildIndex.FriendController);
            if (mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
            {
                mainController.GetComponent<MainController>().SwitchTopBar(true);
            }
            mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.FRIEND_PAGE;
            mainController.GetComponent<MainController>().DisableButton();
        }
    }

    private void OnSellPageClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.CardSellController);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnCardPageClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.HeroController);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnRewardClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.RewardController);
        mainController.GetComponent<MainController>().SwitchTopBar(true);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    public void OnSendMailWindow() {
        ActiveWindow(MainUILogic.ChildIndex.SendMailController);
        mainController.GetComponent<MainController>().SwitchTopBar(true);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    public void OnMailWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.MailController);
        mainController.GetComponent<MainController>().SwitchTopBar(true);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    /// <summary>
    /// The mail check window uses FRIEND_PAGE, while the other mail windows use OTHER_PAGE.
    /// </summary>
    public void OnMailCheckWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.MailCheckController);
        if (mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
        {
            mainController.GetComponent<MainController>().SwitchTopBar(true);
        }
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.FRIEND_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    private void OnSystemSettingClick()
    {
        // Counted as "Btn43". Settings use STRATRGY_PAGE as the bottom bar state.
        PlayerPrefsX.StatisticsIncrease ("Btn" + 43);
        ActiveWindow(MainUILogic.ChildIndex.SystemSettingController);
        if (mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE)
        {
            mainController.GetComponent<MainController>().SwitchTopBar(true);
        }
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.STRATRGY_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }


    public void OnNoticeClick()
    {
    }

    public void OnCard() {

    }

    public void OnModifyNameClick()
    {
        ActiveWindow(MainUILogic.ChildIndex.ModifyNameController);
    }

    public void OnBindAccount()
    {
        ActiveWindow(MainUILogic.ChildIndex.AccountBindController);
    }

    /// <summary>
    /// Hides the top bar but leaves ButtonState unchanged.
    /// </summary>
    public void OnBindSuccess()
    {
        ActiveWindow(MainUILogic.ChildIndex.AccountBindFinishController);
        mainController.GetComponent<MainController>().SwitchTopBar(false);
    }

    public void OnRegisterController()
    {
        ActiveWindow(MainUILogic.ChildIndex.RegisterController);
    }

    public void OnHeroInfoWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.HeroInfoController);
    }
    public void OnHeroInfoDetailWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.HeroInfoDetailController);
    }

    /// <summary>
    /// Also called from Start after a PvP battle, so the PvP window can be the first window in the
    /// scene.
    /// </summary>
    public void OnPVPWindow()
    {
        ActiveWindow(MainUILogic.ChildIndex.PVPController);
        if (mainController.GetComponent<MainController>().ButtonState == MainController.BottomBarState.MAIN_PAGE) {
            mainController.GetComponent<MainController>().SwitchTopBar(true);
        }
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

    /// <summary>
    /// Opens only the lottery result window. The bar states stay as the lottery page set them.
    /// </summary>
    public void OnLotteryResultWindow()
	{
		ActiveWindow(MainUILogic.ChildIndex.LotteryResultController);
	}

    /// <summary>
    /// A switch has two stages. If a window is showing, its reverse animation runs and
    /// WindowDisappear finishes the switch. Otherwise the target appears at once. Asking for the
    /// current window plays it out and back in again.
    /// </summary>
    private void ActiveWindow(ChildIndex index)
    {
        activeWindowIndex = index;
        if (currentWindowIndex != ChildIndex.NONE)
        {
            // Needs the cached window to carry an animation component, because the reverse play is
            // taken from it.
            currentAnimation = ActiveAnimation.Play(controllers[currentWindowIndex].animation, AnimationOrTween.Direction.Reverse);
            Debug.Log("last window leave");
            currentAnimation.onFinished = WindowDisappear;
        }
        else {
            WindowAppear(activeWindowIndex);
        }
    }

	/// <summary>
	/// currentWindowIndex still names the leaving window here, because WindowAppear has not yet
	/// updated it. That is why hiding must happen before WindowAppear is called.
	/// </summary>
	private void WindowDisappear(ActiveAnimation AA)
	{
		controllers[currentWindowIndex].SetActive(false);

        WindowAppear(activeWindowIndex);
    }

	/// <summary>
	/// Example: with Team showing, a request for Dungeon ends here with previous set to Team and
	/// current set to Dungeon. The same window object is reused on each later visit.
	/// </summary>
	private void WindowAppear(ChildIndex index)
	{
		Debug.Log("WindowAppear");
        GameObject controller;
		if (controllers.TryGetValue(index, out controller) == false)
		{
			// The window is loaded by its enum name, put under windowPanel and given unit local
			// scale, so its size follows the panel.
			controller =  ResourceManager.Instance.LoadWindow(index.ToString());
			controllers.Add(index, controller);
			controller.transform.parent = windowPanel.transform;
			controller.transform.localScale = Vector3.one;
			controller.SetActive(true);
		}
		else
		{
			// A reused window is moved back to the world origin before it is shown again.
			controllers[index].transform.position = Vector3.zero;
			controllers[index].SetActive(true);
		}
		
		ActiveAnimation.Play(controllers[index].animation, AnimationOrTween.Direction.Forward);
		
		// The indices are updated only after the window is active. Until then,
		// getCurrentWindowIndex returns the leaving window.
		lastPreviousWindowIndex = currentWindowIndex;
		currentWindowIndex = index;
	}

    /// <summary>
    /// Sends NeedToMoveIn to the current window. currentWindowIndex must not be NONE, because NONE
    /// is never a key and the lookup would throw.
    /// </summary>
    public void SwitchWindow()
    {
        controllers[currentWindowIndex].SendMessage("NeedToMoveIn");
    }

	/// <summary>
	/// Example: going from Team to Dungeon leaves previous set to Team. Calling this brings Team
	/// back and sets previous to Dungeon, so repeated calls toggle between two windows. Nothing
	/// happens until a second window has appeared.
	/// </summary>
	public void backToPreviousWindow()
	{
		if (lastPreviousWindowIndex != ChildIndex.NONE)
		{
			ActiveWindow (lastPreviousWindowIndex);
		}
	}

    /// <summary>
    /// Returns null for a window never opened. Windows opened earlier are returned even while
    /// hidden.
    /// </summary>
    public GameObject getController(ChildIndex index) {
        if (controllers.ContainsKey(index)) {
            return controllers[index];
        }
        else {
            return null;
        }
    }

    /// <summary>
    /// Returns NONE until the first window has appeared.
    /// </summary>
    public MainUILogic.ChildIndex getCurrentWindowIndex() {
        return currentWindowIndex;
    }

    /// <summary>
    /// Messages the main controller by method name to show or hide the notice bar.
    /// </summary>
    public void SetNoticeActive(bool bActive)
    {
        if (bActive)
        {
            mainController.SendMessage("showNoticeBar");
        }
        else {
            mainController.SendMessage("hideNoticeBar");
        }
    }

    /// <summary>
    /// Hides only the given cached window and leaves the index fields as they are, so
    /// currentWindowIndex can still name a hidden window. Unknown indices are ignored.
    /// </summary>
    private void UnActiveWindow(ChildIndex index) {
        if (!controllers.ContainsKey(index)) {
            return;
        }

        foreach (ChildIndex key in controllers.Keys) {
            if (index == key) {
                controllers[key].SetActive(false);
            }
        }
    }

    public void CheckPublicNoticeShow()
    {
        // The static flag is set before the notice is shown, so the notice appears only once. In
        // guide mode the flag is not set, so a later call can still show it.
        if (!Obj_MyselfPlayer.ShowedPublicNotice && !GameManager.Instance.isGuideMode())
        {
            Obj_MyselfPlayer.ShowedPublicNotice = true;

            Debug.Log("{{{{{{{{{{{{{Now we need to Show Notice}}}}}}}}}");
            // The notice is created under windowPanel and is not tracked in the controllers cache.
            Notice.ShowNotice(windowPanel);
            
        }
    }
    
    void OnDestroy()
    { 
    }
    
    private void OnCardShowFinished()
	{
        
	}

    void OnCenterMoveOutClick(){

    }

    /// <summary>
    /// Opens the picture gallery with OTHER_PAGE. The top bar is left unchanged.
    /// </summary>
    private void ShowAllPictureController()
    {
        ActiveWindow(MainUILogic.ChildIndex.AllPictureShowController);
        mainController.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        mainController.GetComponent<MainController>().DisableButton();
    }

}
