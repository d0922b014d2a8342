/*
 * Drives the main screen's top and bottom bars. It copies the local player's name, level,
 * currencies, experience and stamina into NGUI labels and sliders, adds stamina as time passes,
 * and routes bottom-bar clicks to MainUILogic. Update adds one stamina point for every 300 seconds
 * since GameManager.Instance.lastPowerTime, then calls updateUserInfo, which every refresh path
 * goes through. Navigation handlers clear the player's PvP and world flags and advance the
 * tutorial when it sits at a matching step. Some handlers first ask the server for fresh data and
 * open the page only in the success callback. DisableButton reads curState, which callers set
 * through ButtonState before calling it.
 */
using UnityEngine;
using System.Collections;
using Games.CharacterLogic;
using GCGame.Table;
using card.net;
using System;

public class MainController : MonoBehaviour
{

	public enum BottomBarState{
		OTHER_PAGE,
		MAIN_PAGE,
		PVP_PAGE,
		SHOP_PAGE,
		GUILD_PAGE,
		FRIEND_PAGE,
		STRATRGY_PAGE
	}
	
	/// <summary>
	/// Static, so other code can set it before this screen exists; Start checks it once and makes
	/// the team page's Dungeon button pulse.
	/// </summary>
	public static bool FlashDungeon = false;
	
	public UILabel userName;
	public UILabel userLevel;
	public UISlider userEXP;
	public UILabel userExpNum;
	public UILabel userPower;
	public UILabel userMoney;
	public UILabel userDollar;
	public UISlider userPowerSlider;
	public GameObject userStrength;
	public GameObject userStrengthNum;
	public GameObject timeInfo;
	public GameObject labelTime;
	public UILabel labelTimeTitle;
	public UILabel lableTimeInfo;
	public UILabel lableExpInfo;
	
	public MainUILogic mainLogic;
	
	public GameObject ComplexBar;
	public GameObject SimpleBar;
	
	public GameObject TopBar;
    
    public GameObject ScrollNotice;
	
	
	/// <summary>
	/// Seconds left until the next stamina point, recomputed every frame in Update.
	/// </summary>
	private int time;
	private int addPower=0;
	/// <summary>
	/// Time elapsed since the last credited stamina tick, taken at the start of each Update.
	/// </summary>
	private System.TimeSpan misTiming = default(System.TimeSpan);
	
	// cur state type
	BottomBarState curState = BottomBarState.MAIN_PAGE;
	AnimationOrTween.Direction curButtonDir = AnimationOrTween.Direction.Forward;
	public GameObject btnMail;
	public GameObject btnGift;
	
	public GameObject BottomBar;
	
	// get the state
	public BottomBarState ButtonState
	{
		get { return curState; }
		set { curState = value; }
	}
	
	
	/// <summary>
	/// Badge that CheckMail shows while mailListCount is above zero and hides otherwise.
	/// </summary>
	public GameObject mailPrompt;
	
	public GameObject MainButton;
	public GameObject PVPButton;
	public GameObject GuildButton;
	public GameObject ShopButton;
	public GameObject FriendButton;
	public GameObject StrategyButton;
	

	/// <summary>
	/// Refreshes the bars first, then handles two one-shot requests: the dungeon pulse and the gift
	/// panel.
	/// </summary>
	void Start()
	{
		updateUserInfo();
		
		if(FlashDungeon)
		{
			startFlashDungeon();
		}
		
		// Outside the tutorial, opens the gift panel when the player flag asks for it. It then
		// clears the flag and stores daysAfterFirstLogin in lastguagualeDay, so the panel does not
		// reopen on the next Start.
		if(!GameManager.Instance.isGuideMode())
		{
			if(Obj_MyselfPlayer.GetMe().isNeedGuagualeOpen)
			{
				OnGiftClick();
				Obj_MyselfPlayer.GetMe ().isNeedGuagualeOpen = false;
				Obj_MyselfPlayer.GetMe ().lastguagualeDay = Obj_MyselfPlayer.GetMe ().daysAfterFirstLogin;
			}
		}
	}
	
	
	/// <summary>
	/// Runs on each activation, so the mail badge matches the current count whenever this screen
	/// comes back into view.
	/// </summary>
	void OnEnable()
	{
		CheckMail();
	}
	
	
	public void CheckMail()
	{
		Debug.Log("=============== CheckMail ==============");
		Debug.Log("Obj_MyselfPlayer.GetMe().mailListCount = " + Obj_MyselfPlayer.GetMe().mailListCount);
		
		if(Obj_MyselfPlayer.GetMe().mailListCount > 0 )
		{
			mailPrompt.SetActive(true);
		}
		else
		{
			mailPrompt.SetActive(false);
		}
		
		Debug.Log("=============== CheckMail End ==============");
	}
	
	
	void Update()
	{
		misTiming = System.DateTime.Now - GameManager.Instance.lastPowerTime;
		// Counts whole 300-second periods since the last credited tick; for example, 700 s elapsed
		// gives addPower 2.
		addPower = (int)(misTiming.TotalSeconds / 300);
		if (addPower>0) 
		{
			// Stamina is capped at the IDPhysicalValue of the player's level row. If adding would
			// pass that cap, power is set to the cap instead.
			if (Obj_MyselfPlayer.GetMe().power + addPower <= TableManager.GetIdexperienceByID(Obj_MyselfPlayer.GetMe().level).IDPhysicalValue)
			{
				Obj_MyselfPlayer.GetMe().power += addPower;
			}
			else
			{
				Obj_MyselfPlayer.GetMe().power = TableManager.GetIdexperienceByID(Obj_MyselfPlayer.GetMe().level).IDPhysicalValue;
			}
			updateUserInfo();
			
			// Moves lastPowerTime forward by only the credited periods, not to now, so the
			// leftover 100 s in the 700 s example counts toward the next point.
			GameManager.Instance.lastPowerTime = GameManager.Instance.lastPowerTime.AddSeconds(addPower * 300);
		}

		// Countdown to the next point: 700 % 300 = 100, so 200 s remain and the label shows 03:20.
		// misTiming was taken before lastPowerTime moved, but the remainder is the same either
		// way.
		time = 300 - (int)(misTiming.TotalSeconds % 300);
        labelTime.GetComponent<UILabel>().text = "剩余时间：" + (time / 60).ToString("00") + ":" + (time%60).ToString("00");
		
	}
	
	/// <summary>
	/// Reads Obj_MyselfPlayer and the Idexperience row for the player's level, then writes them to
	/// the fixed labels and to optional children of SimpleBar and ComplexBar found by path. Missing
	/// children are skipped.
	/// </summary>
	public void updateUserInfo()
	{
		// update name, level, exp, power
		Obj_MyselfPlayer player = Obj_MyselfPlayer.GetMe();
		userName.text = player.accountName;
		Debug.Log("account = " + player.accountName);
		userLevel.text = player.level.ToString();
		
		if (SimpleBar != null)
		{
			if (SimpleBar.transform.FindChild("LabelName"))
			{
				SimpleBar.transform.FindChild("LabelName").GetComponent<UILabel>().text = player.accountName;
			}
			if (SimpleBar.transform.FindChild("LabelLevel"))
			{
				SimpleBar.transform.FindChild("LabelLevel").GetComponent<UILabel>().text = player.level.ToString();
			}
		}
		
		if (ComplexBar)
		{
			if (ComplexBar.transform.FindChild("moneySet/LabelYuanbao"))
			{
				ComplexBar.transform.FindChild("moneySet/LabelYuanbao").GetComponent<UILabel>().text = player.money.ToString();
			}
			if (ComplexBar.transform.FindChild("DiamendSet/LabelBaoshi"))
			{
				ComplexBar.transform.FindChild("DiamendSet/LabelBaoshi").GetComponent<UILabel>().text = player.dollar.ToString();
			}
		}
		
		Tab_Idexperience tmpExp = TableManager.GetIdexperienceByID(player.level);
		
		UILabel label = userExpNum.GetComponent<UILabel>();
		label.text = player.exp + "/" + tmpExp.IDExperience;
		
		// Both bars are fractions of the level row's limits; for example, 30 of 120 stamina sets
		// the slider to 0.25.
		userEXP.sliderValue = (float)player.exp / (float)tmpExp.IDExperience;
		userPowerSlider.sliderValue = (float)player.power / tmpExp.IDPhysicalValue;
		
		userPower.text = player.power + "/" + tmpExp.IDPhysicalValue ;
		// The regen countdown is hidden at or above the cap, where Update only holds power at the
		// cap.
		if (player.power >= tmpExp.IDPhysicalValue )
		{
			labelTime.SetActive(false);
		}
		else
		{
			labelTime.SetActive(true);
		}
		userMoney.text = player.money.ToString();
		userDollar.text = player.dollar.ToString();
		
		
		// Fills the player's heroList with one HeroInfo per card-table entry on the first call
		// only, so later refreshes keep the states that ChangeHeroInfoState raised.
		Hashtable heroList = TableManager.GetCard();
		if (Obj_MyselfPlayer.GetMe().heroList.Count == 0)
		{
			foreach(DictionaryEntry tmpHero in heroList)
			{
				HeroInfo heroInfo=new HeroInfo();
				heroInfo.templateId=Convert.ToInt32(tmpHero.Key);
				Obj_MyselfPlayer.GetMe().heroList.Add(heroInfo);
			}
		}
			
			
	}
	
	
	/// <summary>
	/// Plays the TopBar animation forward when isForward is true and in reverse otherwise.
	/// </summary>
	public void SwitchTopBar(bool isForward)
	{
		Debug.Log("play animation");

		if (isForward)
		{
			ActiveAnimation.Play(TopBar.animation, AnimationOrTween.Direction.Forward);
		}
		else
		{
			ActiveAnimation.Play(TopBar.animation, AnimationOrTween.Direction.Reverse);
		}
	}
	
	/// <summary>
	/// Each Hide/Show bar method returns early when the bar is already in the requested state.
	/// </summary>
	public void HideComplexBar()
	{
		if (!ComplexBar.activeSelf)
			return;	
		ComplexBar.SetActive(false);
	}
	
	public void ShowComplexBar()
	{
		if (ComplexBar.activeSelf)
			return;
		ComplexBar.SetActive(true);
	}
	
	public void HideSimpleBar()
	{
		if (!SimpleBar.activeSelf)
			return;	
		SimpleBar.SetActive(false);
	}
	
	public void ShowSimpleBar()
	{
		if (SimpleBar.activeSelf)
			return;
		SimpleBar.SetActive(true);
	}
	
	public void refreshTopBar()
	{
		updateUserInfo();
	}
	
	public void BeginHideCenterButton()
	{
	}
	
	public void BeginShowCenterButton()
	{
	}
	
	public void MainButtonEvent()
	{
	}
	
	/// <summary>
	/// Disables the collider of the current page's button so it cannot be pressed again, and
	/// enables all the others. The mail and gift buttons appear only on MAIN_PAGE, and OTHER_PAGE
	/// leaves every tab clickable. The home button's TweenScale is off on MAIN_PAGE and on for
	/// every other page.
	/// </summary>
	public void DisableButton()
	{
		switch(curState)
        {
        case BottomBarState.MAIN_PAGE:
            MainButton.collider.enabled=false;
            PVPButton.collider.enabled=true;
            FriendButton.collider.enabled=true;
            GuildButton.collider.enabled=true;
            ShopButton.collider.enabled=true;
            StrategyButton.collider.enabled=true;
            
            btnMail.gameObject.SetActive(true);
            btnGift.gameObject.SetActive(true);
            break;
        case BottomBarState.FRIEND_PAGE:
            MainButton.collider.enabled=true;
            PVPButton.collider.enabled=true;
            FriendButton.collider.enabled=false;
            GuildButton.collider.enabled=true;
            ShopButton.collider.enabled=true;
            StrategyButton.collider.enabled=true;
            btnMail.gameObject.SetActive(false);
            btnGift.gameObject.SetActive(false);
            break;
        case BottomBarState.GUILD_PAGE:
            MainButton.collider.enabled=true;
            PVPButton.collider.enabled=true;
            FriendButton.collider.enabled=true;
            GuildButton.collider.enabled=false;
            ShopButton.collider.enabled=true;
            StrategyButton.collider.enabled=true;
            btnMail.gameObject.SetActive(false);
            btnGift.gameObject.SetActive(false);
			break;
        case BottomBarState.PVP_PAGE:
            MainButton.collider.enabled=true;
            PVPButton.collider.enabled=false;
            FriendButton.collider.enabled=true;
            GuildButton.collider.enabled=true;
            ShopButton.collider.enabled=true;
            StrategyButton.collider.enabled=true;
            btnMail.gameObject.SetActive(false);
            btnGift.gameObject.SetActive(false);
			break;
        case BottomBarState.SHOP_PAGE:
            MainButton.collider.enabled=true;
            PVPButton.collider.enabled=true;
            FriendButton.collider.enabled=true;
            GuildButton.collider.enabled=true;
            ShopButton.collider.enabled=false;
            StrategyButton.collider.enabled=true;
            btnMail.gameObject.SetActive(false);
            btnGift.gameObject.SetActive(false);
           
			break;
        case BottomBarState.STRATRGY_PAGE:
            MainButton.collider.enabled=true;
            PVPButton.collider.enabled=true;
            FriendButton.collider.enabled=true;
            GuildButton.collider.enabled=true;
            ShopButton.collider.enabled=true;
            StrategyButton.collider.enabled=false;
            btnMail.gameObject.SetActive(false);
            btnGift.gameObject.SetActive(false);

			break;
        case BottomBarState.OTHER_PAGE:
            MainButton.collider.enabled=true;
            PVPButton.collider.enabled=true;
            FriendButton.collider.enabled=true;
            GuildButton.collider.enabled=true;
            ShopButton.collider.enabled=true;
            StrategyButton.collider.enabled=true;
            btnMail.gameObject.SetActive(false);
            btnGift.gameObject.SetActive(false);
			break;
        }
		
		if (curState == BottomBarState.MAIN_PAGE)
			MainButton.GetComponent<TweenScale>().enabled = false;
		else
			MainButton.GetComponent<TweenScale>().enabled = true;
		
		
	}
	
	public void showTime()
	{
		timeInfo.SetActive(true);
		Tab_Idexperience tmpExp = TableManager.GetIdexperienceByID(Obj_MyselfPlayer.GetMe().level);
	}
	
	/// <summary>
	/// Parents the popup to this object's parent rather than to this object, at z -300 with unit
	/// scale.
	/// </summary>
	private void OnGiftClick()
	{
		// pop-up the panel to instruction about the promoting.
		GameObject btn = ResourceManager.Instance.LoadPopUp("GiftPanel");
		btn.transform.parent = gameObject.transform.parent;
		btn.transform.localPosition = new Vector3(0, 0, -300);
		btn.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Shows tip 168; confirming it runs ComfirmYueKa, which has MainUILogic check whether to show
	/// the public notice.
	/// </summary>
	private void OpenYueKaTips()
	{
		TipsManager.showMessageByID(168);
		UIEventListener.Get(TipsManager.getYesButton()).onClick += ComfirmYueKa;
	}
	
	private void ComfirmYueKa(GameObject button)
	{
		mainLogic.CheckPublicNoticeShow();
	}
	
	public void hideTime()
	{
		timeInfo.SetActive(false);
	}
	
	/// <summary>
	/// Returns without effect if the team controller does not exist yet.
	/// </summary>
	public void startFlashDungeon()
	{
		Debug.Log("startFlashDungeon");
		GameObject obj = mainLogic.getController(MainUILogic.ChildIndex.TeamController);
		if (obj == null)
			return;
		// Each call adds a new TweenScale that ping-pongs the Dungeon child between scale 1 and
		// 1.1 over 0.5 s.
		TweenScale ts = obj.transform.FindChild("Dungeon").gameObject.AddComponent<TweenScale>();
		ts.style = UITweener.Style.PingPong;
		ts.duration = 0.5f;
		ts.from = new Vector3(1f, 1f, 1f);
		ts.to = new Vector3(1.1f, 1.1f, 1.1f);
		ts.Play(true);
	}
	
	/// <summary>
	/// Records on the player that PvP and world modes are left before MainUILogic switches pages.
	/// </summary>
	public void OnFriendClick()
	{
		Debug.Log("OnFriendClick");
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().bInPvP = false;
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().bInControlWorld = false;
		mainLogic.OnFriendClick();
		Debug.Log("OnFriendClicks Done");
	}
	
	
	private void OnSystemSettingClick()
	{
		Debug.Log("OnSystemSetting");
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().bInPvP = false;
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().bInControlWorld = false;
		// SendMessage calls the method with this name on the MainUILogic object.
		mainLogic.SendMessage("OnSystemSettingClick");
		Debug.Log("OnSystemSetting Done");
	}
	
	
    public void OnMainClick()
	{
		// In the tutorial, clicking home at the CRAFT step advances the guide and moves it to
		// LOTTERY, which OnShopClick then looks for.
		if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.CRAFT)
		{
			GuideUpdate.Instance.NextStep();
			GuideManager.Instance.currentStep = GuideManager.GUIDE_STEP.LOTTERY;
		}
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().bInPvP = false;
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().bInControlWorld = false;
		Debug.Log("OnMainClick");
		// The page switch waits for the server's user info; OnMainClickEnd opens the main page
		// only on success and just logs on failure.
		card.net.NetworkSender.Instance ().GetUserInfo(OnMainClickEnd);
	}
    
    private void showNoticeBar()
    {
        ScrollNotice.SetActive(true);
    }

    private void hideNoticeBar()
    {
        ScrollNotice.SetActive(false);
    }

    /// <summary>
    /// High places the notice at y -10 and low at y -20; z stays at -500 in both cases.
    /// </summary>
    public void SetScrollNoticePosition(bool isHigh)
    {
        if (isHigh)
        {
            this.ScrollNotice.transform.localPosition = new Vector3(0, -10, -500);
        }
        else
        {
            this.ScrollNotice.transform.localPosition = new Vector3(0, -20, -500);
        }
    }
	
	private void OnMainClickEnd(bool isSucceed)
	{
		if (isSucceed)
		{
			mainLogic.OnMainClick();
			Debug.Log("OnMainClick Done");
		}
		else
		{
			Debug.Log("GetUserInfo failed.");
		}
	}
	
	public void LoadMainToPveSceneList()
	{
		Debug.Log("LoadMainToPveSceneList");
		// Only advances the guide when it is at the COPY step; nothing else happens here.
		if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.COPY)
		{
			GuideCopy.Instance.NextStep();
		}
			
		Debug.Log ("LoadMainToPveSceneList");
		
		Debug.Log("LoadMainToPveSceneList Done");
	}
	
	public void OnPVPWindow()
	{
		int requirePvpLvl = 16;
		// Players below level 16 get tip 111 with the required level filled in. Otherwise only
		// bInControlWorld is cleared and the PvP page opens directly, without the server request
		// that OnPVPClick makes.
		if (Obj_MyselfPlayer.GetMe().level < requirePvpLvl)
		{
			Debug.Log("Obj_MyselfPlayer.GetMe().level" + Obj_MyselfPlayer.GetMe().level);
			TipsManager.showMessageByID(111, requirePvpLvl.ToString());
			return;
		}
		Debug.Log("OnPVPWindow");
		Obj_MyselfPlayer.GetMe ().bInControlWorld = false;
		mainLogic.OnPVPWindow();
		Debug.Log("OnPVPWindow Done");
	}
	
	private void OnPVPClick()
	{
		Debug.Log("OnPVPClick");
		int requirePvpLvl = 16;
		// Uses the same level gate, but the PvP page opens only after the player list request
		// returns, through GetPVPPalyerInfoEnd.
		if (Obj_MyselfPlayer.GetMe().level < requirePvpLvl)
		{
			TipsManager.showMessageByID(111, requirePvpLvl.ToString());
			return;
		}
		
		Obj_MyselfPlayer.GetMe ().bInControlWorld = false;
		card.net.NetworkSender.Instance().GetPvPPlayerInfoList(GetPVPPalyerInfoEnd);
		Debug.Log("OnPVPClick Done");
	}
	
	
	
	private void OnEquipmentClick()
	{
		Debug.Log("OnEquipmentClick");
		TipsManager.showMessage("敬请期待", "施工重地");
		Debug.Log("OnEquipmentClick Done");
	}
	
	
	private void OnGuildClick()
	{
		Debug.Log("OnGuildClick");
		TipsManager.showMessage("Come sooning", "I'm sorry!");
		Debug.Log("OnGuildClick Done");
	}
	
	private void OnShopClick()
	{
		// At the LOTTERY step the guide advances before the shop opens.
		if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.LOTTERY)
		{
			GuideLottery.Instance.NextStep();
		}
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().bInPvP = false;
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().bInControlWorld = false;
		Debug.Log("OnShopClick");
		mainLogic.OnShopClick();
		Debug.Log("OnShopClick Done");
	}
	
	public void BottomBarSwitch(bool isShow)
	{
		if (isShow)
		{
			// The offset animation's forward direction hides the bar, so showing plays it in
			// reverse.
			ActiveAnimation.Play(BottomBar.transform.FindChild("offset").animation, AnimationOrTween.Direction.Reverse);
		}
		else
		{
			ActiveAnimation.Play(BottomBar.transform.FindChild("offset").animation, AnimationOrTween.Direction.Forward);
		}
	}
	
	/// <summary>
	/// Both lookups need Bottom/offset/Shop and Bottom/offset/Main to exist under this transform.
	/// </summary>
	public GameObject getShopButton()
	{
		return transform.FindChild("Bottom/offset/Shop").gameObject;
	}
	
	public GameObject getHomeButton()
	{
		return transform.FindChild("Bottom/offset/Main").gameObject;
	}
	
	
	/// <summary>
	/// Finds MainUILogic by object name instead of using the mainLogic field. Does nothing on
	/// failure or if that object is absent.
	/// </summary>
	public void GetPVPPalyerInfoEnd(bool isSucceed)
	{
		if (isSucceed)
		{
            MainUILogic mainLogic = null;
            if(GameObject.Find("MainUILogic"))
            {
                mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
            }
            
            if(mainLogic != null)
            {
                mainLogic.SendMessage("OnPVPWindow");
            }
		}
	}
	
	/// <summary>
	/// Opens the mail window the same way: a name lookup followed by SendMessage.
	/// </summary>
	public void OnMailList()
	{
        MainUILogic mainLogic = null;
        if(GameObject.Find("MainUILogic"))
        {
            mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
        }
        if(mainLogic != null)
        {
            mainLogic.SendMessage("OnMailWindow");
        }
	}
	
}
