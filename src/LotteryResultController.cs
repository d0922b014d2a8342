/*
 * Shows the outcome of a draw and lets the player repeat it. On enable it reads the draw type
 * recorded by LotteryController, hides all cards and plays a one-card or ten-card effect clip
 * chosen by how many template IDs the player received. When showCard runs it reveals either the
 * large card or ten small cards and names each object after its template ID, and a coroutine shows
 * the button set after a delay. The repeat buttons send the same kind of request again, and a
 * successful reply restarts the animation with the new results.
 */
using UnityEngine;
using System.Collections;

public class LotteryResultController : MonoBehaviour {
	#region Field
	public GameObject cardMain;
	public GameObject buttonSet;
	public GameObject[] cardTen;
	public GameObject lotteryEffect;
	
	private int friendLotteryOneCost;
	private int friendLotteryTenCost;
	private int diamondLowLotteryOneCost;
	private int diamondLowLotteryTenCost;
	private int diamondHighLotteryOneCost;
	private int diamondHighLotteryTenCost;
	
	/// <summary>
	/// Copied from the player's currentType in OnEnable; it chooses which branch the repeat buttons
	/// take.
	/// </summary>
	private LotteryController.LOTTERY_TYPE lotteryType = LotteryController.LOTTERY_TYPE.NONE;
	private MainUILogic mainLogic;
	private MainController mainController; 
	/// <summary>
	/// Delay before the button set appears; it is set in showCard before the coroutine starts, and
	/// it keeps its previous value when the result count is neither 1 nor 10.
	/// </summary>
	private float showTime;
	private float speedRate = 2.0f;
	/// <summary>
	/// Static, so it is shared by every instance; it is zeroed by resetAnimation and grows in
	/// Update.
	/// </summary>
	public static float timeCount = 0;
	#endregion
	
	#region Method
	// Use this for initialization
	void Awake()
	{
		// Costs are cached once in Awake, using the same table rows as LotteryController, and are
		// not refreshed on later enables.
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		mainController = mainLogic.mainController.GetComponent<MainController>();
		friendLotteryOneCost = GCGame.Table.TableManager.GetGambleCostByID(0).OneCost;
		friendLotteryTenCost = GCGame.Table.TableManager.GetGambleCostByID(0).TenCost;
		diamondLowLotteryOneCost = GCGame.Table.TableManager.GetGambleCostByID(1).OneCost;
		diamondLowLotteryTenCost = GCGame.Table.TableManager.GetGambleCostByID(1).TenCost;
		diamondHighLotteryOneCost = GCGame.Table.TableManager.GetGambleCostByID(2).OneCost;
		diamondHighLotteryTenCost = GCGame.Table.TableManager.GetGambleCostByID(2).TenCost;
	}
	void Start() {
	}

	void OnEnable() {
		// Must be read before any repeat click; a type such as NONE or a free type matches no case
		// in the repeat switches, so nothing is sent.
		lotteryType = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentType;
		playAnimation();
	}
	
	/// <summary>
	/// Hiding the cards on disable means the next opening starts from a blank state before its
	/// effect plays.
	/// </summary>
	void OnDisable()
	{
		resetAnimation();
	}
	
	void Update()
	{
		timeCount += Time.deltaTime;
	}
	
	public void resetAnimation()
	{
		timeCount = 0;
		cardMain.SetActive(false);
		for(int i=0;i<cardTen.Length;i++)
		{
			cardTen[i].SetActive(false);				
		}
		buttonSet.SetActive(false);
	}
	
	/// <summary>
	/// Clears the previous result first; only counts of exactly 1 or 10 play an effect clip, and
	/// any other count plays only the sound.
	/// </summary>
	public void playAnimation()
	{
		resetAnimation();
		int lotteryRetCount = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lotteryTempletIDs.Count;
		if(lotteryRetCount == 10)
		{
			SoundManager.Instance.PlayEffectSound("lottery");
		}
		else
		{
			SoundManager.Instance.PlayEffectSound("lottery");
		}
		if(lotteryRetCount == 1)
		{
			lotteryEffect.animation.Play("lotteryShowAnimation");
		}
		if(lotteryRetCount == 10)
		{
			lotteryEffect.animation.Play("lotteryShowTenAnimation");
		}
	}

	IEnumerator showFinalButton()
	{
		yield return new WaitForSeconds(showTime);
		
		buttonSet.SetActive(true);
	}
	
	/// <summary>
	/// Takes the ActiveAnimation argument without using it and moves on to reveal the cards.
	/// </summary>
	void ShowCardAnimtion(ActiveAnimation AAnimation)
	{
		Debug.Log("Finished Animaiton");
		showCard();
	}

	/// <summary>
	/// Reads the result count again rather than trusting the clip that played, so the layout always
	/// matches the current lotteryTempletIDs.
	/// </summary>
	public void showCard()
	{
		int lotteryRetCount = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lotteryTempletIDs.Count;
		Debug.Log("+++++++++++++countLotteryRet++++++++++++++:" + lotteryRetCount);
		if(lotteryRetCount == 1)
		{
			Debug.Log("+++++++++++++countLotteryRet++++++++++++++");
			cardMain.SetActive(true);
			if(GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.LOTTERY)
			{
				GuideLottery.Instance.NextStep();
			}
			// The object is named after the template ID so ShowCardDetail can parse it back from
			// the clicked button.
			cardMain.name = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lotteryTempletIDs[0].ToString();
			cardMain.GetComponent<CardLarge>().SetCardTemplateID(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lotteryTempletIDs[0],0);
			showTime = 0.5f;
		}
		else if(lotteryRetCount == 10)
		{
			cardMain.SetActive(false);
			// Fills exactly ten slots, so cardTen needs at least ten entries and the ID list
			// exactly ten.
			for(int i=0;i<10;i++)
			{
				GameObject currentObj = cardTen[i];
				currentObj.SetActive(true);
				UISprite icon = currentObj.transform.FindChild("CardIcon").GetComponent<UISprite>();
				AtlasManager.Instance.setHeadByTempletID(icon, Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lotteryTempletIDs[i]);
				currentObj.name = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lotteryTempletIDs[i].ToString();
				UISprite iconFarme = currentObj.transform.FindChild("Frame").GetComponent<UISprite>();
				// The frame sprite is picked by indexing spriteSquareFrameName with the card's
				// Star value from the card table.
				string spriteName = Games.LogicObject.UserCardItem.spriteSquareFrameName[GCGame.Table.TableManager.GetCardByID(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lotteryTempletIDs[i]).Star];
				iconFarme.spriteName = spriteName;
			}
			showTime = 0.5f;
		}
		else
		{
			Debug.LogError("服务器返回抽奖卡牌数有问题");
		}
		// Started by name and run in every case, including the error branch, so the buttons always
		// appear after showTime seconds.
		StartCoroutine("showFinalButton");
	}
	
	/// <summary>
	/// Repeats a single draw of the recorded type after the balance check for that type; friend
	/// draws use lotteryCard, diamond draws use LotteryCardByMoney with a last argument of 0.
	/// </summary>
	void OnLotteryOne()
	{	
		switch (lotteryType)
		{
		case LotteryController.LOTTERY_TYPE.FRIEND:
			if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().fpoint < friendLotteryOneCost)
			{
				TipsManager.showMessageByID(51);
				return;
			}
			card.net.NetworkSender.Instance().lotteryCard(new card.net.UIListener.OnReceive(lotteryCardDone), lotteryType, 1);
			break;
		case LotteryController.LOTTERY_TYPE.LOWDIAMOND:
			if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < diamondLowLotteryOneCost)
			{
				TipsManager.showMessageByID(52);
				return;
			}
			card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), lotteryType, 1, 0);
			break;
		case LotteryController.LOTTERY_TYPE.HIGHDIAMOND:
			if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < diamondHighLotteryOneCost)
			{
				TipsManager.showMessageByID(52);
				return;
			}
			card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), lotteryType, 1, 0);	
			break;
		}
	}
	
	/// <summary>
	/// Same as OnLotteryOne, but it checks the ten-draw cost and requests 10 cards.
	/// </summary>
	void OnLotteryTen()
	{
		switch (lotteryType)
		{
		case LotteryController.LOTTERY_TYPE.FRIEND:
			if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().fpoint < friendLotteryTenCost)
			{
				TipsManager.showMessageByID(51);
				return;
			}
			card.net.NetworkSender.Instance().lotteryCard(new card.net.UIListener.OnReceive(lotteryCardDone), lotteryType, 10);
			break;
		case LotteryController.LOTTERY_TYPE.LOWDIAMOND:
			if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < diamondLowLotteryTenCost)
			{
				TipsManager.showMessageByID(52);
				return;
			}
			card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), lotteryType, 10, 0);
			break;
		case LotteryController.LOTTERY_TYPE.HIGHDIAMOND:
			if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < diamondHighLotteryTenCost)
			{
				TipsManager.showMessageByID(52);
				return;
			}
			card.net.NetworkSender.Instance().LotteryCardByMoney(new card.net.UIListener.OnReceive(lotteryCardDone), lotteryType, 10, 0);	
			break;
		}
	}

	/// <summary>
	/// On failure nothing changes on screen; on success playAnimation resets and replays for the
	/// new IDs before user info is refreshed.
	/// </summary>
	public void lotteryCardDone(bool isSuccess)
	{
		if (isSuccess)
		{
			playAnimation();	
			GameObject.FindGameObjectWithTag("MainController").SendMessage("updateUserInfo");
		}
	}
	
	/// <summary>
	/// Returns control to MainUILogic by message name.
	/// </summary>
	public void OnReturn()
	{
		mainLogic.SendMessage("OnLotteryWindowClick");
	}
	
	/// <summary>
	/// The button's name must be a template ID set in showCard, since int.Parse throws on any other
	/// name; details are suppressed during the lottery guide step.
	/// </summary>
	public void ShowCardDetail(GameObject button)
	{
		if(GuideManager.Instance.currentStep != GuideManager.GUIDE_STEP.LOTTERY)
		{
			TipsManager.showCardInfoMessage(-1, int.Parse(button.name));
		}
	}
	#endregion
}
