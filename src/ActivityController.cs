/*
 * Drives the domination activity screen. Each refresh reads counters from the
 * ActivityDominationManager singleton and shows either the bonus-purchase panel or three challenge
 * slots. ShowActivityWindow is the hub that Start, RefreshUI, the add-bonus handlers and their
 * network callback all return to. Challenge slots are filled with one random location for each
 * star rank from 1 to 3, taken from the domination location table. A challenge button stores the
 * chosen ID and multiplier in the manager before messaging MainUILogic. Moves to other views go
 * through SendMessage on the DominationCollection two levels up the hierarchy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Games.GlobeDefine;
using GCGame.Table;

/// <summary>
/// Reads and writes shared activity state only through ActivityDominationManager.Instance(), so the
/// values shown always reflect the singleton at the moment of the call.
/// </summary>
public class ActivityController : MonoBehaviour
{
	/// <summary>
	/// Set in Start and refetched by GetMainUILogic when missing.
	/// </summary>
	private MainUILogic mainLogic;
	/// <summary>
	/// Filled lazily by GetDominationCollection; read it through that getter.
	/// </summary>
	private  DominationCollection dominationConllection;
	/// <summary>
	/// These GameObjects each carry a UILabel that the panel builders write through GetComponent,
	/// and their active state is switched as panels change.
	/// </summary>
	public GameObject LabelLevel;
	public GameObject LabelLeftStar;
	public GameObject LabelNeedLevel;
	public GameObject LabelHPBonus;
	public GameObject LabelAttackBonus;
	public GameObject LabelDefenseBonus;
	public GameObject LabelArriveLevelToday;
	public GameObject LabelGetStarToday;
	/// <summary>
	/// Portrait targets for the challenge slots: slot 1 shows the one-star team, slot 2 the
	/// two-star team and slot 3 the three-star team.
	/// </summary>
	public GameObject TextureHead_1;
	public GameObject TextureHead_2;
	public GameObject TextureHead_3;
	/// <summary>
	/// Each button's parent is toggled as a whole to show or hide its slot.
	/// </summary>
	public GameObject btnChallenge_1;
	public GameObject btnChallenge_2;
	public GameObject btnChallenge_3;
	/// <summary>
	/// Location IDs chosen by GetChallengInfo for star ranks 3, 2 and 1. A value of -1 matches no
	/// location ID in ShowChallengInfo.
	/// </summary>
	public int nChallengeTeamID3;
	public int nChallengeTeamID2;
	public int nChallengeTeamID1;
	public GameObject btnRanking;
	public GameObject btnReturn;
	/// <summary>
	/// Shown by both the bonus panel and the challenge panel.
	/// </summary>
	public GameObject objUpInfo;
	public UILabel labelCurrentLevel;
	public UILabel labelPreWord;
	public UILabel labelStarCountInBonus;
	public UILabel labelAttackBonus;
	public UILabel labelDefenseBonus;
	public UILabel labelHPBonus;
	public UILabel labelAttackExpend;
	public UILabel labelDefenseExpend;
	public UILabel labelHPExpend;
	/// <summary>
	/// Their colliders are switched off when stars are short, so the row stays visible but clicks
	/// do nothing.
	/// </summary>
	public UIButton btnAttackAdd;
	public UIButton btnDefenseAdd;
	public UIButton btnHPAdd;
	public UISprite labelPreStar;

	int[] defultCardTempleID = {1008, 1012, 1016};


    // Use this for initialization
	void Start () 
	{
		// Cleared before the first refresh; GetChallengInfo overwrites them only when the
		// challenge panel is chosen.
		nChallengeTeamID3 = -1;
		nChallengeTeamID2 = -1;
		nChallengeTeamID1 = -1;
		// Needs an object named MainUILogic in the scene; without one, Find returns null and the
		// GetComponent call throws.
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		ShowActivityWindow();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Returns the DominationCollection on this object's grandparent and caches it; Unity's null
	/// check also refetches it if the cached component was destroyed.
	/// </summary>
	DominationCollection GetDominationCollection()
	{
		if(!dominationConllection)
		{
			// Precondition: this object sits at least two levels below the object that holds the
			// DominationCollection.
			dominationConllection = transform.parent.parent.gameObject.GetComponent<DominationCollection>();
		}
		return dominationConllection;
	}
	
	MainUILogic GetMainUILogic()
	{
		if(!mainLogic)
		{
			mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		}
		return mainLogic;
	}

    #region Activity Info
    /// <summary>
    /// Writes the shared bonus and daily labels, then takes one of three paths: send a finish
    /// notice, open the bonus panel, or roll and show the challenge slots.
    /// </summary>
    public void ShowActivityWindow()
    {
		// Bonuses are shown as whole percentages; for example, a BonusOfHP of 15 is shown as 15%.
		LabelHPBonus.GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfHP.ToString()+"%";
		LabelAttackBonus.GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfAttack.ToString()+"%";
		LabelDefenseBonus.GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfDefense.ToString()+"%";
		LabelArriveLevelToday.GetComponent<UILabel>().text = ActivityDominationManager.Instance().ArriveLevelCountToday.ToString();
		LabelGetStarToday.GetComponent<UILabel>().text = ActivityDominationManager.Instance().GetScoreToday.ToString();

		// If needed battle finish notify, send message to main logical
		if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().TargetWindow == MainUILogic.ChildIndex.FinishChallengeWorldController && 
						ActivityDominationManager.Instance().NextLevelNumber != 1 && 
						ActivityDominationManager.Instance().IsFinishReward == false)
		{
			// Returns early so neither panel is built. This path runs when the target window is
			// the finish screen, the next level is not 1 and the reward is not yet taken.
			GetMainUILogic().SendMessage("OnActivityFinishBy5");
			return;
		}

		// The bonus panel opens only when an offer is open, the next level is past 1 and no bonus
		// has been taken yet. Otherwise a fresh random trio of opponents is rolled on every
		// refresh.
		if (ActivityDominationManager.Instance().IsOpenBonus && 
						ActivityDominationManager.Instance().NextLevelNumber != 1 && 
						ActivityDominationManager.Instance().IsFinishBonus == false)
		{
			RequestBonusShow();
		}
		else
		{
			// Show Challeng Info
			GetChallengInfo();
			// Must run after GetChallengInfo, which sets the IDs this method matches against.
			ShowChallengInfo();
		}	
    }

	public void RequestBonusShow()
	{
	}

	/// <summary>
	/// Builds the bonus-purchase panel. It clears IsOpenBonus and shows one row for each bonus type
	/// found in ActivityList, enabling a row's button only when LeftStar covers its cost. It then
	/// fills the level header and hides the challenge slots.
	/// </summary>
	public void RequestBonusShowEnd(bool isSucceed)
	{
		LabelHPBonus.GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfHP.ToString()+"%";
		LabelAttackBonus.GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfAttack.ToString()+"%";
		LabelDefenseBonus.GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfDefense.ToString()+"%";
		

		Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
		// Cleared here so that the next ShowActivityWindow falls through to the challenge panel
		// instead of rebuilding this one.
		ActivityDominationManager.Instance().IsOpenBonus = false;

		// Show Bonus detail
		labelPreWord.gameObject.SetActive(true);
		labelPreStar.gameObject.SetActive(true);
		objUpInfo.gameObject.SetActive(true);
		// All rows start hidden; only types present in bonusItemList are shown again below.
		btnAttackAdd.transform.parent.gameObject.SetActive(false);
		btnDefenseAdd.transform.parent.gameObject.SetActive(false);
		btnHPAdd.transform.parent.gameObject.SetActive(false);

		bool attackIsEnable = false;
		bool defenseIsEnable = false;
		bool hpIsEnable = false;
		// If the list holds two items of the same type, the later item sets that row's labels and
		// button state.
		foreach(ActivityBonus tmpItem in ActivityDominationManager.Instance().ActivityList.bonusItemList)
		{
			if (tmpItem.BonusType ==  ItemType.ATTACK)
			{
				btnAttackAdd.transform.parent.gameObject.SetActive(true);
				labelAttackBonus.text = tmpItem.BonusRate.ToString()+"%";
				labelAttackExpend.text = "消耗"+tmpItem.Expend.ToString()+"星";
				// Equality passes the cost check. For example, LeftStar 4 with Expend 5 disables
				// the collider, while LeftStar 5 with Expend 5 enables it.
				if (ActivityDominationManager.Instance().LeftStar < tmpItem.Expend)
				{
					attackIsEnable = false;
					btnAttackAdd.collider.enabled = false;
				}
				else
				{
					attackIsEnable = true;
					btnAttackAdd.collider.enabled = true;
				}
			}
			else if (tmpItem.BonusType ==  ItemType.DEFENSE)
			{
				btnDefenseAdd.transform.parent.gameObject.SetActive(true);
				labelDefenseBonus.text = tmpItem.BonusRate.ToString()+"%";
				labelDefenseExpend.text = "消耗"+tmpItem.Expend.ToString()+"星";
				if (ActivityDominationManager.Instance().LeftStar < tmpItem.Expend)
				{
					defenseIsEnable = false;
					btnDefenseAdd.collider.enabled = false;
				}
				else 
				{
					defenseIsEnable = true;
					btnDefenseAdd.collider.enabled = true;
				}
			}
			else if (tmpItem.BonusType ==  ItemType.HP)
			{
				btnHPAdd.transform.parent.gameObject.SetActive(true);
				labelHPBonus.text = tmpItem.BonusRate.ToString()+"%";
				labelHPExpend.text = "消耗"+tmpItem.Expend.ToString()+"星";
				if (ActivityDominationManager.Instance().LeftStar < tmpItem.Expend)
				{
					hpIsEnable = false;
					btnHPAdd.collider.enabled = false;
				}
				else
				{
					hpIsEnable = true;
					btnHPAdd.collider.enabled = true;
				}
			}
		}


        // Show Title
        int levelNumber = ActivityDominationManager.Instance().NextLevelNumber;
        LabelLevel.GetComponent<UILabel>().text = levelNumber.ToString();

		labelStarCountInBonus.gameObject.SetActive(true);
		// LeftStar is shown both in the bonus area and in the header label.
		labelStarCountInBonus.text = ActivityDominationManager.Instance().LeftStar.ToString();

        LabelLeftStar.GetComponent<UILabel>().text = ActivityDominationManager.Instance().LeftStar.ToString();
        LabelNeedLevel.GetComponent<UILabel>().text = ActivityDominationManager.Instance().NeedLevelCountBalance.ToString();

		labelCurrentLevel.text = "第"+levelNumber+"关";

        LabelLevel.SetActive(true);
        LabelLeftStar.SetActive(true);
        LabelNeedLevel.SetActive(true);
		LabelLeftStar.transform.gameObject.GetComponent<UILabel>().text = ActivityDominationManager.Instance().LeftStar.ToString();

		
		// Show Icon
		btnChallenge_1.transform.parent.gameObject.SetActive(false);
		btnChallenge_2.transform.parent.gameObject.SetActive(false);
		btnChallenge_3.transform.parent.gameObject.SetActive(false);
	}
	#endregion

    #region Challeng Info

	/// <summary>
	/// For each star rank from 1 to 3, collects the keys of every location row with that Star value
	/// and picks one at random into nChallengeTeamID1, 2 or 3. Rows whose Star lies outside 1 to 3
	/// are never picked.
	/// </summary>
	public void GetChallengInfo()
	{
		List<int> starIDList = new List<int>();
		int starCount = TableManager.GetDominationLocation().Count;

		for(int i = 1; i < 4; i ++)
		{
			starIDList.Clear();
			Hashtable tempDominationLocations = TableManager.GetDominationLocation();
			foreach(DictionaryEntry tempDominationLocationEntry in tempDominationLocations)
			{
				Tab_DominationLocation tempDominationLocation = (Tab_DominationLocation)tempDominationLocationEntry.Value;
				if(tempDominationLocation.Star > 3 || tempDominationLocation.Star < 1)
				{
					continue;
				}
				if(tempDominationLocation.Star == i)
				{
					// The unboxing cast succeeds only if the table's keys are boxed ints.
					int kk = (int)tempDominationLocationEntry.Key;
					starIDList.Add(kk);
				}
				
			}
			// The integer Range excludes its maximum, so choosePos runs from 0 to Count-1. The
			// table needs at least one row per rank: with none, Range returns 0 and indexing the
			// empty list throws.
			int choosePos = UnityEngine.Random.Range(0, starIDList.Count);
			Debug.Log("~~~~~~ choosePos = "+choosePos);
			switch(i)
			{
			case 1:
			{
				nChallengeTeamID1 = starIDList[choosePos];
				Debug.Log("~~~~~~~~~~~~~~nChallengeTeamID1 = "+nChallengeTeamID1);
			}
			break;
			case 2:
			{
				nChallengeTeamID2 = starIDList[choosePos];
				Debug.Log("~~~~~~~~~~~~~~nChallengeTeamID2 = "+nChallengeTeamID2);
			}
			break;
			case 3:
			{
				nChallengeTeamID3 = starIDList[choosePos];
				Debug.Log("~~~~~~~~~~~~~~nChallengeTeamID3 = "+nChallengeTeamID3);
			}
			break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Builds the challenge panel. It hides the bonus widgets, shows the header and all three
	/// slots, then paints each slot's portrait from the leader of its chosen location.
	/// </summary>
	public void ShowChallengInfo()
	{
		// Set Bonus info hide
		labelPreWord.gameObject.SetActive(false);
		labelPreStar.gameObject.SetActive(false);
		labelStarCountInBonus.gameObject.SetActive(false);
		// Set Activity Bonus button hide
		btnAttackAdd.transform.parent.gameObject.SetActive(false);
		btnDefenseAdd.transform.parent.gameObject.SetActive(false);
		btnHPAdd.transform.parent.gameObject.SetActive(false);
		// Setup info window
		objUpInfo.gameObject.SetActive(true);
		LabelLevel.SetActive(true);
		LabelLeftStar.SetActive(true);
		LabelNeedLevel.SetActive(true);
		btnChallenge_1.transform.parent.gameObject.SetActive(true);
		btnChallenge_2.transform.parent.gameObject.SetActive(true);
		btnChallenge_3.transform.parent.gameObject.SetActive(true);

        int levelNumber = ActivityDominationManager.Instance().NextLevelNumber;
        LabelLevel.GetComponent<UILabel>().text = levelNumber.ToString();
        LabelLeftStar.GetComponent<UILabel>().text = ActivityDominationManager.Instance().LeftStar.ToString();
        LabelNeedLevel.GetComponent<UILabel>().text = ActivityDominationManager.Instance().NeedLevelCountBalance.ToString();

		labelCurrentLevel.text = "第"+levelNumber+"关";
		
		
		// Show Icon
		int count = TableManager.GetDominationLocation().Count;
		// Walks IDs 1 to Count, which assumes location IDs run contiguously from 1. For example,
		// with 10 rows and nChallengeTeamID2 = 7, the step i = 6 paints TextureHead_2.
		for (int i = 0; i < count; i++)
		{
			Tab_DominationLocation tempDominationLocation =  TableManager.GetDominationLocationByID(i + 1);
			if (i + 1 == nChallengeTeamID1)
			{
				// The team entry at the Leader index is passed on as the body template ID for the
				// portrait.
				int teamBody = tempDominationLocation.GetTeambyIndex(tempDominationLocation.Leader);
				showLeardHead(TextureHead_1, teamBody);
			}
			else if (i + 1 == nChallengeTeamID2)
			{
				int teamBody = tempDominationLocation.GetTeambyIndex(tempDominationLocation.Leader);
				showLeardHead(TextureHead_2, teamBody);
			}
			else if (i + 1 == nChallengeTeamID3)
			{
				int teamBody = tempDominationLocation.GetTeambyIndex(tempDominationLocation.Leader);
				showLeardHead(TextureHead_3, teamBody);
			}
			
		}
	}

	/// <summary>
	/// Sets gObj's UITexture to the body image for the template ID through AtlasManager, then fixes
	/// its scale. If gObj has no UITexture, it logs and returns.
	/// </summary>
	void showLeardHead(GameObject gObj, int learderID)
	{
		UITexture uiSprite = gObj.GetComponent<UITexture>();
		if(!uiSprite)
		{
			Debug.Log("gObj cann't find sprite!! gObj = "+gObj);
			return;
		}
		AtlasManager.Instance.setBodyByTempletID(uiSprite, learderID);
		uiSprite.cachedTransform.localScale = new Vector3(138, 188, 1);
	}

	/// <summary>
	/// Hides the header labels, the bonus rows and the challenge slots, leaving objUpInfo and
	/// labelCurrentLevel unchanged.
	/// </summary>
	public void HideAllInfo()
	{
		// Set Bonus info hide
		labelPreWord.gameObject.SetActive(false);
		labelPreStar.gameObject.SetActive(false);
		labelStarCountInBonus.gameObject.SetActive(false);
		// Set Activity Bonus button hide
		btnAttackAdd.transform.parent.gameObject.SetActive(false);
		btnDefenseAdd.transform.parent.gameObject.SetActive(false);
		btnHPAdd.transform.parent.gameObject.SetActive(false);
		// Setup info window
		LabelLevel.SetActive(false);
		LabelLeftStar.SetActive(false);
		LabelNeedLevel.SetActive(false);
		btnChallenge_1.transform.parent.gameObject.SetActive(false);
		btnChallenge_2.transform.parent.gameObject.SetActive(false);
		btnChallenge_3.transform.parent.gameObject.SetActive(false);
	}

    // Click In Challeng Info
    public void Return()
    {
        // Asks the grandparent collection to switch to its main view.
        GetDominationCollection().SendMessage("ShowMainProcess");
    }
	#endregion

	#region Challeng Enemy
    /// <summary>
    /// Blue, green and white map to teams 3, 2 and 1, and each sets CurrentLevelMutiple to that
    /// same number.
    /// </summary>
    public void ChallengeBlueEnemy()
    {
		// IsEnterChallenge is raised here and lowered at the end of ChallegeEnemy, so a call made
		// while one is in progress is ignored.
		if(ActivityDominationManager.Instance().IsEnterChallenge == true)
		{
			return;
		}
		ActivityDominationManager.Instance().IsEnterChallenge = true;
        ActivityDominationManager.Instance().CurrentLevelMutiple = 3;
        ChallegeEnemy(nChallengeTeamID3);
    }

    public void ChallengeGreenEnemy()
    {
		if(ActivityDominationManager.Instance().IsEnterChallenge == true)
		{
			return;
		}
		ActivityDominationManager.Instance().IsEnterChallenge = true;
        ActivityDominationManager.Instance().CurrentLevelMutiple = 2;
        ChallegeEnemy(nChallengeTeamID2);
    }

    public void ChallengeWhiteEnemy()
    {
		if(ActivityDominationManager.Instance().IsEnterChallenge == true)
		{
			return;
		}
		ActivityDominationManager.Instance().IsEnterChallenge = true;
        ActivityDominationManager.Instance().CurrentLevelMutiple = 1;
        ChallegeEnemy(nChallengeTeamID1);
    }

	// Common Func
    private void ChallegeEnemy(int teamID)
    {
		// Stored in the manager before the battle message is sent, so any receiver can read it.
		ActivityDominationManager.Instance().EnmyID = teamID;

		// Load Battle, Send network battle Info
		mainLogic.SendMessage("OnBattleBefore");
		// SendMessage runs synchronously, so the guard is lowered only after OnBattleBefore has
		// been handled.
		ActivityDominationManager.Instance().IsEnterChallenge = false;
    }
	#endregion

	#region Activity Challeng Win
	/// <summary>
	/// On success MainUILogic loads the battle UI scene; on failure nothing happens.
	/// </summary>
	public void ChallengeEnd(bool isSucceed)
	{
		if (isSucceed)
		{
			mainLogic.LoadBattleUIScene();
		}
	}
	#endregion

	#region Activity Ranking
	public void OnRanking()
	{
		
		Debug.Log("=============== OnRanking ===============");
		// RankInfoEnd is the callback; the view changes only when the reply arrives.
		card.net.NetworkSender.Instance().DominationRank(new card.net.UIListener.OnReceive(RankInfoEnd));
		Debug.Log("=============== OnRanking End ===============");
	}
	
	public void RankInfoEnd(bool isSucceed)
	{
		if(isSucceed)
		{
			// On success the collection switches to its ranking view; on failure this window
			// stays.
			GetDominationCollection().SendMessage("ShowRankProcess");
		}
	}
	#endregion

	#region Add Button
	/// <summary>
	/// Selects the first ATTACK item as LastAddBonus and stops if stars are short. Otherwise it
	/// sends BattleAddBonus with code 0 and redraws. The stat change itself is applied later in
	/// AddBonusEnd.
	/// </summary>
	public void OnAddAttack()
	{
		// Get attack add deatil
		foreach(ActivityBonus tmpItem in ActivityDominationManager.Instance().ActivityList.bonusItemList)
		{
			if (tmpItem.BonusType ==  ItemType.ATTACK)
			{
				ActivityDominationManager.Instance().LastAddBonus = tmpItem;
				break;
			}
		}
		// No attack item selected: redraw without sending anything.
		if (ActivityDominationManager.Instance().LastAddBonus == null)
		{
			ShowActivityWindow();
			return ;
		}

		// For example, LeftStar 3 with Expend 4 clears the selection and sends no request.
		if (ActivityDominationManager.Instance().LeftStar < ActivityDominationManager.Instance().LastAddBonus.Expend)
		{
			ActivityDominationManager.Instance().LastAddBonus = null;
			ShowActivityWindow();
			return;
		}

		card.net.NetworkSender.Instance().BattleAddBonus(new card.net.UIListener.OnReceive(AddBonusEnd), 0);
		// Redraws at once, before the reply arrives; AddBonusEnd redraws again with the updated
		// values.
		ShowActivityWindow();

		Debug.Log("OnAddAttack is Called!");
	}

	/// <summary>
	/// Same flow as OnAddAttack for the DEFENSE item, sent with code 1.
	/// </summary>
	public void OnAddDefense()
	{
		// Get defense add deatil
		foreach(ActivityBonus tmpItem in ActivityDominationManager.Instance().ActivityList.bonusItemList)
		{
			if (tmpItem.BonusType ==  ItemType.DEFENSE)
			{
				ActivityDominationManager.Instance().LastAddBonus = tmpItem;
				break;
			}
		}
		if (ActivityDominationManager.Instance().LastAddBonus == null)
		{
			ShowActivityWindow();
			return ;
		}
		
		if (ActivityDominationManager.Instance().LeftStar < ActivityDominationManager.Instance().LastAddBonus.Expend)
		{
			ActivityDominationManager.Instance().LastAddBonus = null;
			ShowActivityWindow();
			return;
		}

		card.net.NetworkSender.Instance().BattleAddBonus(new card.net.UIListener.OnReceive(AddBonusEnd), 1);
		ShowActivityWindow();

		Debug.Log("OnAddDefense is Called!");

	}

	/// <summary>
	/// Same flow as OnAddAttack for the HP item, sent with code 2.
	/// </summary>
	public void OnAddHP()
	{
		// Get HP add deatil
		foreach(ActivityBonus tmpItem in ActivityDominationManager.Instance().ActivityList.bonusItemList)
		{
			if (tmpItem.BonusType ==  ItemType.HP)
			{
				ActivityDominationManager.Instance().LastAddBonus = tmpItem;
				break;
			}
		}
		if (ActivityDominationManager.Instance().LastAddBonus == null)
		{
			ShowActivityWindow();
			return ;
		}
		
		if (ActivityDominationManager.Instance().LeftStar < ActivityDominationManager.Instance().LastAddBonus.Expend)
		{
			ActivityDominationManager.Instance().LastAddBonus = null;
			ShowActivityWindow();
			return;
		}

		card.net.NetworkSender.Instance().BattleAddBonus(new card.net.UIListener.OnReceive(AddBonusEnd), 2);
		ShowActivityWindow();

		Debug.Log("OnAddHP is Called!");
	}

	/// <summary>
	/// Marks the bonus step finished whatever the outcome. On success it adds
	/// LastAddBonus.BonusRate to the matching stat and subtracts Expend from LeftStar. For example,
	/// BonusOfAttack 10, rate 5, LeftStar 8 and Expend 3 give 15 and 5.
	/// </summary>
	public void AddBonusEnd(bool isSucceed)
	{
		ActivityDominationManager.Instance().IsOpenBonus = false;
		// With IsFinishBonus true, ShowActivityWindow does not reopen the bonus panel, even after
		// a failed request.
		ActivityDominationManager.Instance().IsFinishBonus = true;
		if (isSucceed == true && ActivityDominationManager.Instance().LastAddBonus != null)
		{
			switch(ActivityDominationManager.Instance().LastAddBonus.BonusType)
			{
			case ItemType.ATTACK: ActivityDominationManager.Instance().BonusOfAttack += ActivityDominationManager.Instance().LastAddBonus.BonusRate;break;
			case ItemType.DEFENSE: ActivityDominationManager.Instance().BonusOfDefense += ActivityDominationManager.Instance().LastAddBonus.BonusRate;break;
			case ItemType.HP: ActivityDominationManager.Instance().BonusOfHP += ActivityDominationManager.Instance().LastAddBonus.BonusRate;break;
			default:Debug.Log("~~~~~Add bonus type error~~~~~");break;
			}
			
			ActivityDominationManager.Instance().LeftStar -= ActivityDominationManager.Instance().LastAddBonus.Expend;
		}
		// Cleared in every case so the next add starts with no leftover selection.
		ActivityDominationManager.Instance().LastAddBonus = null;
		ShowActivityWindow();
	}
	#endregion

	#region Activity interface function
	/// <summary>
	/// Entry point for other code to redraw the window; when the challenge panel is shown, this
	/// also re-rolls the opponents.
	/// </summary>
	public void RefreshUI()
	{
		ShowActivityWindow();
	}
	#endregion
}
