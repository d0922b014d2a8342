/*
 * Shows the result panel of a challenge-world activity. On Start it asks the server for battle
 * rewards, and when the reply arrives it fills the labels and reward slots from
 * ActivityDominationManager. The star surplus chooses between two views: a "not reached" view with
 * only a confirm button, or a reward view with money, diamonds and up to three card rewards.
 * GetReward and OnOK both send OnActivityClick to MainUILogic and differ only in the bonus flag
 * they set first.
 */
using UnityEngine;
using System;
using Games.GlobeDefine;
using card;
using Games.LogicObject;
using GCGame.Table;
using card.net;
using Games.CharacterLogic;
using card.PlayerAccount;

public class FinishChallengeWorldController : MonoBehaviour {

	/// <summary>
	/// Cached on Start; GetMainUILogic looks it up again if it is null.
	/// </summary>
	private MainUILogic mainUILogic;
	private DominationCollection dominationConllection;
	public GameObject[] reward;

	// Use this for initialization
	void Start () {

		mainUILogic = GameObject.Find ( "MainUILogic" ).GetComponent<MainUILogic>();
		ShowWordInfo ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#region 获取主UI逻辑脚本
	/**
	获取主UI逻辑脚本
	*/
	private MainUILogic GetMainUILogic () {

		if ( null == mainUILogic ) {
			mainUILogic = GameObject.Find ( "MainUILogic" ).GetComponent<MainUILogic>();
		}
		
		return mainUILogic;
		
	}// end GetMainUILogic

	#endregion // end region --> 主UI逻辑

	public void ShowWordInfo()
	{
		Debug.Log ("void ShowWordInfo");
		RequestRewardInfo();
	}

	//请求奖励
	private void RequestRewardInfo()
	{
		card.net.NetworkSender.Instance().BattleReward(new UIListener.OnReceive(RequestRewardInfoEnd));

	}

	private void RequestRewardInfoEnd(bool isSuccess)
	{
		// Set whether or not the request succeeded.
		ActivityDominationManager.Instance().IsFinishReward = true;
				
		// Surplus of the current five-level star count over the day's best. For example, 12 - 9 =
		// 3 shows the reward view with "3 stars". A surplus of zero also shows rewards; only a
		// negative value shows the "not reached" view.
		int topStarLimit = (ActivityDominationManager.Instance().Every5StarCount - ActivityDominationManager.Instance().MaxStarCount5);
		if (topStarLimit < 0) {
			reward [0].gameObject.SetActive (false);
			reward [1].gameObject.SetActive (false);
			reward [2].gameObject.SetActive (false);
			
			topStarLimit = 0;
				
			// Label range for the last five levels. NextLevelNumber 13 gives 8-12. 15 gives 10,
			// which is bumped to 11, so 11-15. 3 gives -2, clamped to 1, so 1-5.
			int levelNumber = ActivityDominationManager.Instance ().NextLevelNumber - 5;
			if (levelNumber <= 0) {
				levelNumber = 1;
			}
			if (levelNumber % 10 == 0) {
				levelNumber ++;
			}
			int levelNumber2 = levelNumber + 4;
			transform.FindChild ("LabelStarNumber").GetComponent<UILabel> ().text = levelNumber 
				+ "-" + levelNumber2 + "关得星总数：" + ActivityDominationManager.Instance ().Every5StarCount;
			transform.FindChild ("LabelContent").GetComponent<UILabel> ().text = "\n未达到领取奖励的分数，继续努力哦！";
			transform.FindChild ("GetReward").gameObject.SetActive (false);
			transform.FindChild ("MoneySet").gameObject.SetActive (false);
			transform.FindChild ("DiamondSet").gameObject.SetActive (false);
			transform.FindChild ("Comfirm").gameObject.SetActive (true);
		} else {

			// Same range rule as the other branch.
			int levelNumber = ActivityDominationManager.Instance().NextLevelNumber - 5;
			if (levelNumber <= 0) {
				levelNumber = 1;
			}
			if (levelNumber % 10 == 0) {
				levelNumber ++;
			}
			int levelNumber2 = levelNumber + 4;
			transform.FindChild ("LabelStarNumber").GetComponent<UILabel> ().text = levelNumber + "-" + levelNumber2 + "关得星总数：" 
				+ ActivityDominationManager.Instance ().Every5StarCount;
			transform.FindChild ("LabelContent").GetComponent<UILabel> ().text = "超出今天最高成绩" + topStarLimit + "颗星，获得:";
			
			transform.FindChild ("GetReward").gameObject.SetActive (true);
			transform.FindChild ("Comfirm").gameObject.SetActive (false);
			transform.FindChild ("MoneySet").gameObject.SetActive (true);
			transform.FindChild ("MoneySet/LabelMoney").GetComponent<UILabel> ().text = ActivityDominationManager.Instance ().ActivityList.money.ToString ();
			// The diamond block is only switched on when there are diamonds; otherwise its active
			// state is left as it was.
			if (ActivityDominationManager.Instance ().ActivityList.dollar > 0){
				transform.FindChild ("DiamondSet").gameObject.SetActive (true);	
				transform.FindChild ("DiamondSet/LabelDiamond").GetComponent<UILabel> ().text = ActivityDominationManager.Instance ().ActivityList.dollar.ToString ();
			}
			// Exactly three slots. Slots past the end of rewardCardList, and entries equal to 0,
			// are hidden.
			for ( int i = 0; i < 3; i ++ ) {
				if ( i < ActivityDominationManager.Instance().ActivityList.rewardCardList.Count ) {
					if( ActivityDominationManager.Instance().ActivityList.rewardCardList[i] ==0 ) {
						reward[i].gameObject.SetActive(false);
					}
					else{
						reward[i].gameObject.SetActive(true);
						Debug.Log ( "ActivityDominationManager.Instance().ActivityList.rewardCardList[i] : " 
						          + ActivityDominationManager.Instance().ActivityList.rewardCardList[i] );
						int _tempId = ActivityDominationManager.Instance().ActivityList.rewardCardList[i];
						UISprite icon = reward[i].transform.FindChild("Icon").GetComponent<UISprite>();
						AtlasManager.Instance.setHeadByTempletID(icon,_tempId);
						UISprite quality = reward[i].transform.FindChild("Frame").GetComponent<UISprite>();
						// The frame sprite is picked by the card template's star value.
						quality.spriteName = UserCardItem.spriteSquareFrameName[GCGame.Table.TableManager.GetCardByID( _tempId ).Star];
					}
				}
				else {
					reward[i].gameObject.SetActive(false);
				}
		}
	}
	}

	/// <summary>
	/// 领取奖励
	/// </summary>
	public void GetReward()
	{
		Debug.Log ("void GetReward");
		TipsManager.showMessageByID ( 82 );
		
		//通关计数为3的话领取奖励 显示加成控制器
		if (ActivityDominationManager.Instance ().NeedLevelCountBonus == 3) {
			ActivityDominationManager.Instance ().IsOpenBonus = true;
			GetMainUILogic ().SendMessage ("OnActivityClick");
			
		} else {
			//关闭加成界面
			ActivityDominationManager.Instance ().IsOpenBonus = false;
			GetMainUILogic().SendMessage("OnActivityClick");
		}
		ActivityDominationManager.Instance ().IsFinishReward = true;
	}

	public void OnOK()
	{
		Debug.Log ("void OnOK");
		
		// Confirming always closes the bonus view before returning to the activity screen.
		ActivityDominationManager.Instance().IsOpenBonus = false;
		GetMainUILogic().SendMessage("OnActivityClick");
	}
}
