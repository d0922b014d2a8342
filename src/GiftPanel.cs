/*
 * Runs a nine-card scratch gift panel. Start reads the player's free scratch count and currency,
 * then either shows the TouchBegin cover or, when a paid scratch is still pending, asks the server
 * for the result at once. OnReceiveGift maps the server result to a RewardType, and
 * SetResultContent lays out a matching table row face-down on the cards. A press on a card, plus
 * dragging tracked in Update through UICamera.lastHit, removes card indices from RewardList. When
 * the list is empty, ShowGiftResult asks the server to grant the reward, and OnRewardGiftFinished
 * shows ResultPanel and clears the pending-payment flag.
 */
using UnityEngine;
using System.Collections.Generic;
using card.net;
using GCGame.Table;

public class GiftPanel : MonoBehaviour {

	public GameObject[] CardIconList;
	public UILabel LabelFree;
	public UILabel LabelDiamond;
    public GameObject TouchBegin;

	/// <summary>
	/// The values run 1 to 6 because SetResultContent uses them as the offset of a row within each
	/// group of six gift result rows.
	/// </summary>
	private enum RewardType {
		NO_REWARD = 1,
		REWARD_8,
		REWARD_28,
		REWARD_58,
		REWARD_188,
		REWARD_588
	}
    /// <summary>
    /// These are the sprite names that GetCardIconName returns for star values 1 to 5.
    /// </summary>
    public const string oneStar = "1021_icon_weiguogongnv_1";
    public const string twoStar = "1031_icon_zhangfei_2";
    public const string threeStar = "1055_icon_guanyinping_3";
    public const string fouthStar = "1102_icon_liuxie_4";
    public const string fifthStar = "1099_icon_machao_5";

	private MainUILogic mainLogic;
	private int rewardNum;
	/// <summary>
	/// Holds the indices of cards still covered, from 0 to 8; when it is empty, every card has been
	/// uncovered.
	/// </summary>
	private List<int> RewardList; 
	/// <summary>
	/// True only while a press that opened a card is held, so Update can uncover the cards the
	/// finger passes over.
	/// </summary>
	private bool isStartChecking;
    /// <summary>
    /// OnPayTips shows confirmation message 165 only when this is true; ResetGiftState recomputes
    /// it after each round.
    /// </summary>
    private bool isNeedTips = true;
    private int lastFreetimes = -1;

	// Use this for initialization
	void Start () {
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		RewardList = new List<int>();
		// The nine indices match the CardIconList entries 0 to 8 that SetResultContent fills, so
		// that array needs at least nine cards.
		for(int i=0; i != 9; i++) {
			RewardList.Add(i);
		}
        LabelFree.text = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualefreetime.ToString();
        LabelDiamond.text = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar.ToString();
        Debug.Log("StartOK");
        if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualefreetime > 0)
        {
            lastFreetimes = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualefreetime;
            isNeedTips = false;
            TouchBegin.SetActive(true);
        }
        else
        {
            //检查是否已经支付了鑫币，开启刮奖遮罩
            if (!Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lastguaguaPay)
            {
                TouchBegin.SetActive(true);
            }
            else
            {
                //读取刮奖结果,关闭刮奖遮罩，刮开
                TouchBegin.SetActive(false);

                NetworkSender.Instance().RequestGiftResult(OnReceiveGift, 0);
            }
        }
	}

    private void OnPayTips()
    {
        if (isNeedTips)
        {
            TipsManager.showMessageByID(165);
            // A handler is added each time the message is shown, so the Yes button leads to
            // PayGuaguale.
            UIEventListener.Get(TipsManager.getYesButton()).onClick += PayGuaguale;
        }
        else
        {
            TouchBegin.SetActive(false);
            Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lastguaguaPay = true;

            NetworkSender.Instance().RequestGiftResult(OnReceiveGift, 0);
        }
    }

    public void PayGuaguale(GameObject button)
    {
        TouchBegin.SetActive(false);
        Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lastguaguaPay = true;

        NetworkSender.Instance().RequestGiftResult(OnReceiveGift, 0);
    }

    public void OnReceiveGift(bool isSuccessed)
    {
        if (isSuccessed)
        {
            LabelFree.text = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualefreetime.ToString();
            LabelDiamond.text = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar.ToString();
            GameObject.FindGameObjectWithTag("MainController").SendMessage("updateUserInfo");

            rewardNum = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualeresult;
            // Server results 0 to 5 become enum values 1 to 6; any other value leaves the cards
            // unchanged.
            switch (rewardNum)
            {
                case 0:
                    SetResultContent(RewardType.NO_REWARD);
                    break;
                case 1:
                    SetResultContent(RewardType.REWARD_8);
                    break;
                case 2:
                    SetResultContent(RewardType.REWARD_28);
                    break;
                case 3:
                    SetResultContent(RewardType.REWARD_58);
                    break;
                case 4:
                    SetResultContent(RewardType.REWARD_188);
                    break;
                case 5:
                    SetResultContent(RewardType.REWARD_588);
                    break;
                default:
                    break;
            }
        }
    }

	// Update is called once per frame
	void Update () {
		// This check runs before the drag check, so the card uncovered last frame triggers the
		// award. Refilling the list right away lets this branch run only once per round.
		if(RewardList.Count == 0) {
			ShowGiftResult();
			ResetRewardList();
			isStartChecking = false;
		}

		if(isStartChecking) {
			int itemValue = -1;
			// Cards are named by their index in SetResultContent; TryParse skips any hit object
			// whose name is not a number, and Contains skips cards already opened.
			if(int.TryParse(UICamera.lastHit.transform.gameObject.name, out itemValue) && RewardList.Contains(int.Parse(UICamera.lastHit.transform.gameObject.name))) {
				Debug.Log("UICamera.lastHit : " + UICamera.lastHit.transform.gameObject.name);				
				OnTouchMove(UICamera.lastHit.transform.gameObject);
			}

		}
	}
	
	void ResetRewardList() {
		for(int i=0; i != 9; i++) {
			RewardList.Add(i);
		}
	}

	void SetResultContent(RewardType currentType) {
		// Example: with 30 rows, rewardseed is 5 and seed falls in 0 to 4, because the integer
		// Range excludes its upper bound. REWARD_28 (2) with seed 3 gives ID 2 + 18 = 20.
		int rewardseed = TableManager.GetGiftresult().Count / 6;

		Debug.Log("rewardseed: " + rewardseed);
		int seed = Random.Range(0, rewardseed);

		int currentPicID = (int)currentType + seed * 6;
		Tab_Giftresult data = TableManager.GetGiftresultByID(currentPicID);		
		Debug.Log("currentPicID: " + currentPicID);
		for(int i=0; i != 9; i++) {
			Debug.Log("CloseState:" + CardIconList[i].transform.FindChild("CloseState").name);
			CardIconList[i].transform.FindChild("CloseState").gameObject.SetActive(true);
			UISprite IconPic = CardIconList[i].transform.FindChild("IconPanel/Icon").GetComponent<UISprite>();
            // Card i shows star i of the chosen row, as an icon and as the number from
            // GetCardLabelNumber.
            AtlasManager.Instance.setHeadName(IconPic, GetCardIconName(data.GetStarbyIndex(i)));
			IconPic.cachedTransform.localScale = new Vector3(116, 116, 1); // check icon scale
			UILabel cardLabelNumber = CardIconList[i].transform.FindChild("LabelPanel/LabelNum").GetComponent<UILabel>();
			cardLabelNumber.text = GetCardLabelNumber( data.GetStarbyIndex(i)).ToString() ;
			// The press handler is added every round; OnOpenIcon and OnTouchMove remove it once
			// the card is opened.
			UIEventListener.Get(CardIconList[i]).onPress += OnOpenIcon;
			// Renaming each card to its index lets the press and drag handlers find its place in
			// RewardList.
			CardIconList[i].name = i.ToString();			
		}
	}

	/// <summary>
	/// A star outside 1 to 5 gives an empty sprite name.
	/// </summary>
	string GetCardIconName(int star) {
		string name = string.Empty;
		switch (star) {
		case 1:
			name = oneStar;
			break;
		case 2:
			name = twoStar;
			break;
		case 3:
			name = threeStar;
			break;
		case 4:
			name = fouthStar;
			break;
		case 5:
			name = fifthStar;
			break;
		default:
			break;
		}
		return name;
	}

	/// <summary>
	/// A star outside 1 to 5 shows 0.
	/// </summary>
	int GetCardLabelNumber(int star) {
		int num = 0;
		switch (star) {
		case 1:
			num = 8;
			break;
		case 2:
			num = 28;
			break;
		case 3:
			num = 58;
			break;
		case 4:
			num = 188;
			break;
		case 5:
			num = 588;
			break;
		
		default:
			break;
		}
		return num;
	}

	/// <summary>
	/// A press down opens this card and starts drag checking; the release stops it.
	/// </summary>
	void OnOpenIcon(GameObject Icon, bool state) {
		if(state) {
			Debug.Log("Icon.name : " + Icon.name);
			UIEventListener.Get(Icon).onPress -= OnOpenIcon;
			Icon.transform.FindChild("CloseState").gameObject.SetActive(false);
			RewardList.Remove( int.Parse(Icon.name) );
			isStartChecking = true;
		}
		else {
			isStartChecking = false;
		}
		Debug.Log("Icon.name : " + Icon.name + ". state : " + state);
	}

	/// <summary>
	/// Does the same uncovering as a press but leaves isStartChecking alone; removing an index that
	/// is already gone changes nothing.
	/// </summary>
	void OnTouchMove(GameObject Icon) {
			UIEventListener.Get(Icon).onPress -= OnOpenIcon;
			Icon.transform.FindChild("CloseState").gameObject.SetActive(false);
			RewardList.Remove( int.Parse(Icon.name) );
	}

	void ShowGiftResult() {
		NetworkSender.Instance().AskRewardGift(OnRewardGiftFinished, 0);
	}

	void OnRewardGiftFinished(bool isSuccessed) {
        if (isSuccessed)
        {
            GameObject prefab = ResourceManager.Instance.LoadPopUp("ResultPanel");
            prefab.transform.parent = this.transform;
            prefab.transform.localPosition = new Vector3(0, 0, -10);
            prefab.transform.localScale = Vector3.one;
            prefab.GetComponent<ResultPanel>().resultNum = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualeresult;
            prefab.SetActive(true);

			LabelFree.text = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualefreetime.ToString();
			LabelDiamond.text = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar.ToString();
            //还原服务器标识
            Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lastguaguaPay = false;
            GameObject.FindGameObjectWithTag("MainController").SendMessage("updateUserInfo");
        }
	}

	void ResetGiftState() {
        Debug.Log("ResetGiftState");

        // With free scratches left, the next result is requested without payment. Otherwise
        // isNeedTips becomes true only if the previous count was positive and is now exactly zero,
        // and false if it was already zero or less.
        if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualefreetime > 0)
        {
            NetworkSender.Instance().RequestGiftResult(OnReceiveGift, 0);
        }
        else
        {

            if (lastFreetimes > 0)
            {
                if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualefreetime == 0)
                    isNeedTips = true;
            }
            else
            {
                isNeedTips = false;
            }
            lastFreetimes = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().guagualefreetime;

            TouchBegin.SetActive(true);

        }
        Debug.Log("ResetGiftState end");
	}

	void OnCloseGiftPanel()
	{
        // Players with the month card get that prompt from the main controller; the rest get the
        // public notice check.
        if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().isHasYueKa)
        {
            if (GameObject.FindGameObjectWithTag("MainController"))
                GameObject.FindGameObjectWithTag("MainController").SendMessage("OpenYueKaTips");
        }
        else
        {
            mainLogic.CheckPublicNoticeShow();
        }
		Destroy(this.gameObject);
	}
}
