/*
 * Shows the result screen of a GongFu battle each time the object is enabled. It locks the main
 * bottom bar, reads the player's battleData, and shows either the fail or the success set with the
 * opponent leader's localized name, recording the outcome in currentGongFuState. On a win,
 * SetDropCard fills one trophy slot with the reward card for the current story, and Update then
 * fades the slots in one after another. Both buttons hand control back to MainUILogic's activity
 * page.
 */
using UnityEngine;
using System.Collections.Generic;

public class GongFuResultController : MonoBehaviour {
		public GameObject SuccessSet;
		public GameObject FailSet;
		private MainUILogic mainLogic;

		public GameObject BattleTrophys;
		public GameObject[] TrophyItems;
		private int goodIndex;
		private List<GameObject> goodsItems = new List<GameObject>();
		private int dropID;
	
	

	void Start()
	{
		
		
	}



	void OnEnable()
	{
		// mainLogic is cached here, so the click handlers work only after the object has been
		// enabled at least once.
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		GameObject mainObj = GameObject.FindGameObjectWithTag("MainController");
		mainObj.GetComponent<MainController> ().ButtonState = MainController.BottomBarState.OTHER_PAGE;
		mainObj.GetComponent<MainController> ().DisableButton();
						 
		
		// If no battle was played, neither set is toggled and only the user info refresh below
		// runs.
		if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isPlayed)
		{
			if(!Games.CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isWin)
			{
				// A loss discards any experience gain before the user info refresh at the end.
				Games.CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.addExp = 0;
				FailSet.SetActive(true);
				SuccessSet.SetActive(false);
				UILabel leaderName = FailSet.transform.FindChild("LabelTitle").GetComponent<UILabel>();
				if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().gfBattleLeaderID != 0)
				{
					int templateID = GCGame.Table.TableManager.GetAppearanceByID(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().gfBattleLeaderID).Name;
					leaderName.text = Games.LogicObject.LanguageManger.GetWords(templateID);
				}
				Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentGongFuState = GongFuState.BATTLE_LOSE;
			}
			else
			{
				FailSet.SetActive(false);
				SuccessSet.SetActive(true);
				UILabel leaderName = SuccessSet.transform.FindChild("LabelTitle").GetComponent<UILabel>();
				
				if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().gfBattleLeaderID != 0)
				{
					int templateID = GCGame.Table.TableManager.GetAppearanceByID(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().gfBattleLeaderID).Name;
					leaderName.text = Games.LogicObject.LanguageManger.GetWords(templateID);
				}
				// The trophy root is hidden while its slots are rebuilt and shown again after the
				// reward sound starts.
				BattleTrophys.gameObject.SetActive(false);
				SetDropCard();
				SoundManager.Instance.PlayEffectSound("reward");
				BattleTrophys.gameObject.SetActive(true);
				Games.CharacterLogic.Obj_MyselfPlayer.GetMe().currentGongFuState = GongFuState.BATTLE_WIN;
			}
		}
		GameObject mainControllerObj = GameObject.FindWithTag ("MainController");
		
			mainControllerObj.SendMessage("updateUserInfo");
	}
	
	void SetDropCard()
	{
				goodsItems.Clear();
				goodIndex = 0;
				for (int i = 0; i<TrophyItems.Length; i++) 
				{
						TrophyItems[i].gameObject.SetActive(false);
		
				}
				// If several entries match gfStoryID, the last one wins; if none match, dropID
				// keeps the value from the previous call, or 0 the first time.
				foreach(GongFuData data in Games.CharacterLogic.Obj_MyselfPlayer.GetMe().gongfuDatas)
				{
					if(data.GongFuProcessID == Games.CharacterLogic.Obj_MyselfPlayer.GetMe().gfStoryID )
					{
						dropID = data.GongFuReward;
					}
				}
				// Exactly one drop is shown; the length check only matters when TrophyItems is
				// empty.
				for (int i = 0; i<1; i++) 
				{
						if(i >= TrophyItems.Length)
						{
								Debug.LogError("drop item too much !");
								break;
						}
						TrophyItems[i].gameObject.SetActive(true);
						TrophyItems[i].transform.FindChild("Icon").gameObject.SetActive(true);
						TrophyItems[i].transform.FindChild("Item").gameObject.SetActive(false);
						TrophyItems[i].GetComponent<CardIcon>().SetCardTemplateID(dropID,0);
						
						// goodsItems is cleared above, so after a re-enable it holds this one slot
						// and Update's reveal starts again from it.
						goodsItems.Add(TrophyItems[i]);
		
				}
					
				
	}



	void OnReturnBattleClick()
	{
		mainLogic.SendMessage("OnActivityClick");
	}


	void OnContinueClick()
	{
			mainLogic.SendMessage("OnActivityClick");
	}



	void Update()
	{
				// Reveals goodsItems at most one per frame: the first starts its fades
				// immediately, and each later one waits until the previous item's Frame tween
				// reaches alpha 0.8. Example: with three items, item 1 starts once item 0's frame
				// is at 0.8 opacity, and item 2 once item 1's is.
				if (goodIndex < goodsItems.Count) {
						if (goodIndex == 0) {
							goodsItems[goodIndex].transform.FindChild("Frame").GetComponent<TweenAlpha>().enabled = true;
								goodsItems[goodIndex].transform.FindChild("Icon").GetComponent<TweenAlpha>().enabled = true;
								goodsItems[goodIndex].transform.FindChild("Item").GetComponent<TweenAlpha>().enabled = true;
							goodIndex ++;
						} else if (goodsItems[goodIndex - 1].transform.FindChild("Frame").GetComponent<TweenAlpha>().alpha >= 0.8) {
							goodsItems[goodIndex].transform.FindChild("Frame").GetComponent<TweenAlpha>().enabled = true;
								goodsItems[goodIndex].transform.FindChild("Icon").GetComponent<TweenAlpha>().enabled = true;
								goodsItems[goodIndex].transform.FindChild("Item").GetComponent<TweenAlpha>().enabled = true;
							goodIndex ++;
						}
				}
		
		}





}
