/*
 * Drives the lottery panel. On each enable it loads one-draw and ten-draw costs from gamble cost
 * rows 0, 1 and 2 for the friend, low and high lotteries, fills the price labels, and derives from
 * the player's friend points and dollar balance how many draws each button can afford. Update
 * counts the free-draw cooldowns on the shared player object down once per second and refreshes
 * their labels. Each click handler checks bag space and balance, then sends a network draw request
 * with lotteryCardDone as the callback. It also records the draw type in currentType, which
 * LotteryResultController reads when it is enabled.
 */
using UnityEngine;

public class LotteryController : MonoBehaviour
{
	#region Field
	/// <summary>
	/// Index 0 shows the friend-point balance; indices 1 and 2 show the free-draw countdown for the
	/// low and high diamond lotteries.
	/// </summary>
	public UILabel[] FreeLabels;
	/// <summary>
	/// Index 0 is the friend lottery, 1 low diamond and 2 high diamond; each icon's child "Label"
	/// shows how many single draws the balance covers, or "free".
	/// </summary>
	public GameObject[] OneIcons;
	/// <summary>
	/// Same indexing as OneIcons, counting ten-draw packs instead of single draws.
	/// </summary>
	public GameObject[] TenIcons;

	public UILabel labelFrdPrice;
	public UILabel labellowPrice;
	public UILabel labelHighPrice;

	public UILabel labelFrdTenPrice;
	public UILabel labellowTenPrice;
	public UILabel labelHighTenPrice;

	public static float AnimaitonTime = 0.4f;

	/// <summary>
	/// Cached from the gamble cost table in OnEnable and read by the click handlers and
	/// setLotteryLabelInfo, so those must run after OnEnable.
	/// </summary>
	private int friendLotteryOneCost;
	private int friendLotteryTenCost;
	private int diamondLowLotteryOneCost;
	private int diamondLowLotteryTenCost;
	private int diamondHighLotteryOneCost;
	private int diamondHighLotteryTenCost;
	/// <summary>
	/// Seconds collected since the last cooldown tick in Update; it is set back to zero once it
	/// reaches one second.
	/// </summary>
	float mTimeDelta;
	private LOTTERY_TYPE lotteryType = LOTTERY_TYPE.NONE;

	private MainUILogic mainLogic;
	
	#endregion

#region Enum
	/// <summary>
	/// The numbered members are sent as the lottery type in network requests and stored in the
	/// player's currentType.
	/// </summary>
	public enum LOTTERY_TYPE
	{
		NONE = -1,
		FRIEND,
		LOWDIAMOND,
		HIGHDIAMOND,
		LOWFREE,
		HIGHFREE,
	};
	#endregion
	#region Method
	void Awake()
	{

	}
	// Use this for initialization
	void Start ()
	{
		// Cached once here; mainLogic is used by the result and navigation handlers below.
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		mTimeDelta = 0;
	}

	/// <summary>
	/// Runs every time the panel is shown, so costs, balances and countdowns are read fresh on each
	/// opening rather than once at startup.
	/// </summary>
	void OnEnable()
	{
		FreeLabels[0].text = "玩家友情点数:" + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().fpoint.ToString();
		
		// Row 0 holds friend costs, row 1 low diamond and row 2 high diamond; the same mapping is
		// used in LotteryResultController.
		friendLotteryOneCost = GCGame.Table.TableManager.GetGambleCostByID(0).OneCost;
		friendLotteryTenCost = GCGame.Table.TableManager.GetGambleCostByID(0).TenCost;
		diamondLowLotteryOneCost = GCGame.Table.TableManager.GetGambleCostByID(1).OneCost;
		diamondLowLotteryTenCost = GCGame.Table.TableManager.GetGambleCostByID(1).TenCost;
		diamondHighLotteryOneCost = GCGame.Table.TableManager.GetGambleCostByID(2).OneCost;
		diamondHighLotteryTenCost = GCGame.Table.TableManager.GetGambleCostByID(2).TenCost;


		// Must follow the six cost assignments above, because it only formats the cached fields.
		setLotteryLabelInfo();
		

		//友情点是否不足,图片抽取的次数显示
		int friendOnePrice = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().fpoint / friendLotteryOneCost;
		int friendTenPrice = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().fpoint / friendLotteryTenCost;
		// Integer division gives whole draws affordable, e.g. 250 points at a one-draw cost of 100
		// gives 2; friend icons are hidden when the count is zero.
		if(friendOnePrice > 0)
		{
			OneIcons[0].transform.FindChild("Label").GetComponent<UILabel>().text = friendOnePrice.ToString();
			OneIcons[0].SetActive(true);
		}
		else
		{
			OneIcons[0].SetActive(false);
		}
		if(friendTenPrice > 0)
		{
			TenIcons[0].transform.FindChild("Label").GetComponent<UILabel>().text = friendTenPrice.ToString();
			TenIcons[0].SetActive(true);
		}
		else
		{
			TenIcons[0].SetActive(false);
		}
		
		//免费时间倒数
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD <= 0)
		{
			Debug.Log("++++++++++timer+++++++++++" + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD);
			FreeLabels[1].text = "免费抽卡一次"; 
		}
		else
		{
			double lowTimer = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD;
			Debug.Log("++++++++++timer+++++++++++" + lowTimer);
			// Hours come from integer division by 3600, and minutes are rounded up by adding 1.
			// For example, 3725 seconds gives "01" hours and 125 / 60 + 1 = "03" minutes.
			FreeLabels[1].text = ((int)lowTimer/ 3600).ToString("00") + "小时" + ((int)lowTimer % 3600  / 60 + 1).ToString("00") + "分后开启";
		}
		
		//开启显示
		Debug.Log("==========Obj_MyselfPlayer.GetMe().dollar = " + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar);
		Debug.Log("diamondLowLotteryOneCost = " + diamondLowLotteryOneCost);
		Debug.Log("diamondLowLotteryTenCost = " + diamondLowLotteryTenCost);
		int diamondLowOnePrice = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar / diamondLowLotteryOneCost;
		int diamondLowTenPrice = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar / diamondLowLotteryTenCost;
		// A finished cooldown takes priority over the affordable count, so the one-draw icon shows
		// "free" even when the balance is zero.
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD <= 0 )
		{
			// In guide mode the label keeps whatever text it had before.
			if( ! GameManager.Instance.isGuideMode() )
				OneIcons[1].transform.FindChild("Label").GetComponent<UILabel>().text = "[99ff00]free[-]";
		}
		else if(diamondLowOnePrice > 0)
		{
			OneIcons[1].transform.FindChild("Label").GetComponent<UILabel>().text = diamondLowOnePrice.ToString();
		}
		else
		{
			// Diamond icons stay active and just get empty text when nothing is affordable, unlike
			// the friend icons, which are hidden.
			OneIcons[1].transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
		}
		
		// The ten-draw icon has no free case; it only reflects the balance divided by the ten-draw
		// cost.
		if(diamondLowTenPrice > 0)
		{
			TenIcons[1].transform.FindChild("Label").GetComponent<UILabel>().text = diamondLowTenPrice.ToString();
		}
		else
		{
			TenIcons[1].transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
		}
		
		//免费时间倒数
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD <= 0)
		{
			Debug.Log("++++++++++timer+++++++++++" + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD);
			FreeLabels[2].text = "免费抽卡一次"; 
		}
		else
		{
			double hightTimer = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD;
			Debug.Log("++++++++++timer+++++++++++" + hightTimer);
			FreeLabels[2].text = ((int)hightTimer/ 3600).ToString("00") + "小时" + ((int)hightTimer % 3600  / 60 + 1).ToString("00") + "分后开启";
		}
		
		int diamondHighOnePrice = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar / diamondHighLotteryOneCost;
		int diamondHightTenPrice = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar / diamondHighLotteryTenCost;
		// Unlike the low lottery, the high lottery shows "free" regardless of guide mode.
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD <= 0 )
		{
			OneIcons[2].transform.FindChild("Label").GetComponent<UILabel>().text = "[99ff00]free[-]";
		}
		else if(diamondHighOnePrice > 0)
		{
			OneIcons[2].transform.FindChild("Label").GetComponent<UILabel>().text = diamondHighOnePrice.ToString();
		}
		else
		{
			OneIcons[2].transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
		}
		
		if(diamondHightTenPrice > 0)
		{
			TenIcons[2].transform.FindChild("Label").GetComponent<UILabel>().text = diamondHightTenPrice.ToString();
		}
		else
		{
			TenIcons[2].transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
		}
	}
	
	/// <summary>
	/// Redraws both countdown labels from the player's current cooldowns without decrementing them.
	/// </summary>
	public void resetFreeLotteryInfo()
	{
		// Returns without touching the labels unless lotteryType equals LOWDIAMOND.
		if(lotteryType != LOTTERY_TYPE.LOWDIAMOND)
		{
			return;
		}
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD <= 0)
		{
			FreeLabels[1].text = "免费抽卡一次"; 
		}
		else
		{
			double lowTimer = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD;
			FreeLabels[1].text = ((int)lowTimer/ 3600).ToString("00") + "小时" + ((int)lowTimer % 3600  / 60 + 1).ToString("00") + "分后开启";
		}
		
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD <= 0)
		{
			FreeLabels[2].text = "免费抽卡一次"; 
		}
		else
		{
			double hightTimer = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD;
			FreeLabels[2].text = ((int)hightTimer/ 3600).ToString("00") + "小时" + ((int)hightTimer % 3600  / 60 + 1).ToString("00") + "分后开启";
		}
	}

	/// <summary>
	/// Refreshes user info on the object tagged MainController if one exists, opens the result
	/// window through mainLogic, then redraws the free countdowns.
	/// </summary>
	public void sendFreeLotteryDone(bool isSuccess)
	{
		Debug.Log("SendFreeLotteryDone");
		if (GameObject.FindWithTag("MainController") != null)
		{
			GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
		}
		mainLogic.OnLotteryResultWindow();
		resetFreeLotteryInfo();
	}

	
	// Update is called once per frame
	void Update ()
	{
		// Accumulates frame time so the cooldown logic below runs about once per second rather
		// than every frame.
		mTimeDelta += Time.deltaTime;
		if (mTimeDelta < 1.0f)
		{
			return;
		}
		// Any time over one second is discarded instead of carried over.
		mTimeDelta = 0;
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD <= 0)
		{
			FreeLabels[1].text = "免费抽卡一次"; 
		}
		else
		{
			// Subtracts one second and clamps at zero so the cooldown never goes negative; the
			// next tick then takes the free branch.
			double lowTimer = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD - 1;
			if(lowTimer <= 0)
			{
				lowTimer = 0;
			}
			// Writes the decremented value back to the shared player object, so the cooldown only
			// counts down while this panel is enabled and updating.
			Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD = lowTimer;
			FreeLabels[1].text = ((int)lowTimer/ 3600).ToString("00") + "小时" + ((int)lowTimer % 3600  / 60 + 1).ToString("00") + "分后开启";
		}
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD <= 0)
		{
			FreeLabels[2].text = "免费抽卡一次"; 
		}
		else
		{
			double hightTimer = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD - 1;
			if(hightTimer <= 0)
			{
				hightTimer = 0;
			}
			Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD = hightTimer;
			FreeLabels[2].text = ((int)hightTimer/ 3600).ToString("00") + "小时" + ((int)hightTimer % 3600  / 60 + 1).ToString("00") + "分后开启";
		}
		
		// Refreshes the friend-point balance every tick, since draws change it.
		FreeLabels[0].text = "玩家友情点数:" + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().fpoint.ToString();
	}

	/// <summary>
	/// Formats each cached cost with a per-one or per-ten suffix; before OnEnable has run the
	/// fields are zero.
	/// </summary>
	public void setLotteryLabelInfo()
	{
		labelFrdPrice.text = friendLotteryOneCost.ToString() + " / 1次";
		labelFrdTenPrice.text = friendLotteryTenCost.ToString() + " / 10次";
		labellowPrice.text = diamondLowLotteryOneCost.ToString() + " / 1次";
		labellowTenPrice.text = diamondLowLotteryTenCost.ToString() + " / 10次";
		labelHighPrice.text = diamondHighLotteryOneCost.ToString() + " / 1次";
		labelHighTenPrice.text = diamondHighLotteryTenCost.ToString() + " / 10次";
	}

	/// <summary>
	/// The bag-capacity check comes before the balance check, so a full bag shows message 74 even
	/// when points are short.
	/// </summary>
	void OnFriendLotteryOneClick()
	{
		if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList.Count >= Games.CharacterLogic.Obj_MyselfPlayer.GetMe().bagMax) 
		{
			TipsManager.showMessageByID(74);//卡包上限提示
			return;
		}

		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().fpoint < friendLotteryOneCost)
		{
			TipsManager.showMessageByID(51);
			return;
		}

		// Friend draws go through lotteryCard, with no free flag and count 1.
		card.net.NetworkSender.Instance().lotteryCard(new card.net.UIListener.OnReceive(lotteryCardDone), LOTTERY_TYPE.FRIEND, 1);
		// Recorded on the player so the result window can repeat the same lottery type.
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType = LOTTERY_TYPE.FRIEND;

	}

	void OnLowLotteryOneClick()
	{
		Debug.Log("OnLowLotteryOneClick===========:");
		// The guide step is advanced before the bag check, so it advances even if the draw is then
		// refused.
		if(GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.LOTTERY)
		{
			GuideLottery.Instance.NextStep();
		}
		
		if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList.Count >= Games.CharacterLogic.Obj_MyselfPlayer.GetMe().bagMax) 
		{
			TipsManager.showMessageByID(74);//卡包上限提示
			return;
		}
		

		// A finished cooldown skips the dollar check entirely; the last argument is 1 on this path
		// and 0 on the paid path.
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeLowCD <= 0)
		{
			card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), LOTTERY_TYPE.LOWDIAMOND, 1, 1);
			Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType = LOTTERY_TYPE.LOWDIAMOND;
		}
		else
		{
			// A paid draw needs dollar at least the one-draw cost; otherwise message 52 is shown
			// and nothing is sent.
			if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < diamondLowLotteryOneCost)
			{
				TipsManager.showMessageByID(52);
				return;
			}
			
			card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), LOTTERY_TYPE.LOWDIAMOND, 1, 0);
			Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType = LOTTERY_TYPE.LOWDIAMOND;
		}
	}

	void OnHighLotteryOneClick()
	{
		if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList.Count >= Games.CharacterLogic.Obj_MyselfPlayer.GetMe().bagMax) 
		{
			TipsManager.showMessageByID(74);//卡包上限提示
			return;
		}
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().freeHighCD <= 0)
		{
			card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), LOTTERY_TYPE.HIGHDIAMOND, 1, 1);
			Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType = LOTTERY_TYPE.HIGHDIAMOND;
		}
		else
		{
			if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < diamondHighLotteryOneCost)
			{
				TipsManager.showMessageByID(52);
				return;
			}
			
			card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), LOTTERY_TYPE.HIGHDIAMOND, 1, 0);
			Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType = LOTTERY_TYPE.HIGHDIAMOND;
		}
	}

	void OnFriendLotteryTenClick()
	{
		if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList.Count >= Games.CharacterLogic.Obj_MyselfPlayer.GetMe().bagMax) 
		{
			TipsManager.showMessageByID(74);//卡包上限提示
			return;
		}
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().fpoint < friendLotteryTenCost)
		{
			TipsManager.showMessageByID(51);
			return;
		}
		
		card.net.NetworkSender.Instance().lotteryCard(new card.net.UIListener.OnReceive(lotteryCardDone), LOTTERY_TYPE.FRIEND, 10);
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType = LOTTERY_TYPE.FRIEND;
	}
	
	void OnLowLotteryTenClick()
	{
		if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList.Count >= Games.CharacterLogic.Obj_MyselfPlayer.GetMe().bagMax) 
		{
			TipsManager.showMessageByID(74);//卡包上限提示
			return;
		}
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < diamondLowLotteryTenCost)
		{
			TipsManager.showMessageByID(52);
			return;
		}
		
		card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), LOTTERY_TYPE.LOWDIAMOND, 10, 0);
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType = LOTTERY_TYPE.LOWDIAMOND;
	}
	
	void OnHighLotteryTenClick()
	{
		if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList.Count >= Games.CharacterLogic.Obj_MyselfPlayer.GetMe().bagMax) 
		{
			TipsManager.showMessageByID(74);//卡包上限提示
			return;
		}
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < diamondHighLotteryTenCost)
		{
			TipsManager.showMessageByID(52);
			return;
		}
		
		card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), LOTTERY_TYPE.HIGHDIAMOND, 10, 0);
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType = LOTTERY_TYPE.HIGHDIAMOND;
	}

	/// <summary>
	/// Callback for every draw request from this panel; isSuccess is not checked, so the result
	/// window opens on either outcome.
	/// </summary>
	public void lotteryCardDone(bool isSuccess)
	{
		if (GameObject.FindWithTag("MainController") != null)
		{
			GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
		}

		// During the lottery guide step, the first returned template ID is handed to GuideManager,
		// so this path needs at least one result in lotteryTempletIDs.
		if(GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.LOTTERY)
		{
			GuideManager.Instance.SetTempletID(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lotteryTempletIDs[0]);
			sendFinishStep();
		}
		else
		{
			mainLogic.OnLotteryResultWindow();
		}
	}
	/// <summary>
	/// Calls recFinishStep directly with true, so the guide path also ends by opening the result
	/// window.
	/// </summary>
	public void sendFinishStep()
	{
		recFinishStep(true);
	}
	public void recFinishStep(bool isSuccess)
	{
		mainLogic.OnLotteryResultWindow();
	}

	/// <summary>
	/// Forwards to MainUILogic by message name, so a rename there would break this with no compile
	/// error.
	/// </summary>
	void OnPaymentPageClick()
	{
		mainLogic.SendMessage("OnPaymentWindowClick");
	}

	void OnStoreWindowClick()
	{
		mainLogic.SendMessage("OnStoreWindowClick");
	}
	
	/// <summary>
	/// Looks the button up by a fixed child path under this transform; it fails if the hierarchy is
	/// renamed.
	/// </summary>
	public GameObject getBtnOne()
	{
		return transform.FindChild("ButonOneMiddleSet/ButtonOneTimeMiddle").gameObject;
	}
	#endregion
}
