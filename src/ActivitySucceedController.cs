/*
 * Drives the result panel shown after an activity battle, reading and writing the shared
 * ActivityDominationManager singleton. Start finds MainUILogic and fills the panel. After a
 * success it also works out how many more levels lead to the next attribute bonus (every 3) and
 * the next reward settlement (every 5), and stores both counts in the manager. btnClose depends on
 * those stored counts and on the persisted finish flags to pick the next screen, so the display
 * must run before closing. btnReShow replays the stored battle, and RefreshUI runs the display
 * again.
 */
using UnityEngine;

public class ActivitySucceedController : MonoBehaviour {

	public UISprite mSucceed;
	public UISprite mFailed;
	public UISprite mStar1;
	public UISprite mStar2;
	public UISprite mStar3;
	public UIButton mReShow;
	public UIButton mClose;
	public UILabel mBonus;
	public UILabel mTotalScore;
	public UILabel mWard;
	public UILabel mGetStar;

	private MainUILogic mainLogic;
	
	DominationCollection dominationConllection;
	// Use this for initialization
	
	void Start () {
	
		// Found by GameObject name; GetMainUILogic looks it up again if the reference is lost.
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
	
		labelShowAllInfo ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void btnReShow(){
		
		UnityEngine.Debug.Log ("ReShow button is Clicked!");
		// The first click sets IsReShowBattle and later clicks return early. This method never
		// clears the flag.
		if(ActivityDominationManager.Instance().IsReShowBattle)
			return ;
		
		ActivityDominationManager.Instance().IsReShowBattle = true;
			
		// The player is marked as in an activity battle and given the stored battle message before
		// the battle scene loads.
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe().isDominationBattle = true;
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe().SetDominationBattleData(ActivityDominationManager.Instance().BattleData);
		mainLogic.LoadBattleUIScene();
		
	}
	
	MainUILogic GetMainUILogic ()
	{
		// Uses Unity's object truth test, so a destroyed MainUILogic is found again by name.
		if (!mainLogic) {
			mainLogic = GameObject.Find ("MainUILogic").GetComponent<MainUILogic> ();
		}
		return mainLogic;
	}
	
	public void btnClose(){
		
		UnityEngine.Debug.Log ("Close button is Clicked!");
		//脱离战斗
		Games.CharacterLogic.Obj_MyselfPlayer.GetMe().isDominationBattle = false;
		
		if(ActivityDominationManager.Instance().IsSucceed == true)
		{
				// Example: after 10 finished levels NeedLevelCountBalance is 5 - 0 = 5 and
				// NextLevelNumber is 11, so the finish window opens unless the reward for that
				// level and day is already recorded.
				if (ActivityDominationManager.Instance().NeedLevelCountBalance == 5 && ActivityDominationManager.Instance().NextLevelNumber != 1  && !ActivityDominationManager.Instance().IsFinishReward)
				{
					Games.CharacterLogic.Obj_MyselfPlayer.GetMe().TargetWindow = MainUILogic.ChildIndex.FinishChallengeWorldController;
					GetMainUILogic().SendMessage ("OnActivityFinishBy5");
				}
				else{
	    	  		UnityEngine.Debug.Log ("OnActivityClick");
	    	  		// Example: after 6 finished levels NeedLevelCountBonus is 3 - 0 = 3, so the
	    	  		// bonus panel is flagged to open unless it was already done today.
	    	  		if(ActivityDominationManager.Instance().NeedLevelCountBonus == 3 && ActivityDominationManager.Instance().NextLevelNumber != 1 && !ActivityDominationManager.Instance().IsFinishBonus)
	    	  		{
	    	  			ActivityDominationManager.Instance().IsOpenBonus = true;
	    	  		}  
	    	  		GetMainUILogic().SendMessage("OnActivityClick");   
				}
		}
	    else
	    { 
	      	// A failed battle always returns to the activity screen, whatever the counters are.
	      	GetMainUILogic().SendMessage ("OnActivityClick");
	    }
	}
	
	public void labelShowAllInfo(){
	
	  
	      if (ActivityDominationManager.Instance().IsSucceed == true) {
				mSucceed.gameObject.SetActive(true);
				mFailed.gameObject.SetActive(false);
				int finishLevel = ActivityDominationManager.Instance().NextLevelNumber-1 ;
				UnityEngine.Debug.Log ("finishLevel ========================= " + finishLevel);
				// Example: 7 finished levels gives a balance of 5 - 2 = 3 and a bonus of 3 - 1 =
				// 2. Zero finished levels (NextLevelNumber 1) gives 5 and 3.
				ActivityDominationManager.Instance().NeedLevelCountBalance = 5 - finishLevel%5;
				ActivityDominationManager.Instance().NeedLevelCountBonus = 3-finishLevel%3;
				
				int needLevelCountBonus =  ActivityDominationManager.Instance().NeedLevelCountBonus;
				// A full 3 after at least one cleared level means a multiple of 3 was just
				// reached, so the count shown drops to 0 and the text says the bonus starts now.
				// When NextLevelNumber is 1 the 3 is kept.
				if(needLevelCountBonus == 3 && ActivityDominationManager.Instance().NextLevelNumber != 1)
				{
					needLevelCountBonus = 0;
				}
				int needLevelCountBalance = ActivityDominationManager.Instance().NeedLevelCountBalance ;
				if(needLevelCountBalance == 5 && ActivityDominationManager.Instance().NextLevelNumber != 1)
				{
					needLevelCountBalance = 0;
				}
				
				// Shows the star level multiplied by the level multiple.
				mTotalScore.text = "最终得星：[FFFFFF]" + ActivityDominationManager.Instance().CurrentStarLevel.ToString() + "×" + ActivityDominationManager.Instance().CurrentLevelMutiple.ToString()+"[-]";
				
				if(needLevelCountBonus > 0)
					mBonus.text = "再闯过[FFFFFF]" + needLevelCountBonus.ToString() +"[-]关 可以加强属性！！";
				else
					mBonus.text = "马上开始加成属性！！";
				
				if(needLevelCountBalance > 0)
					mWard.text = "再闯过[FFFFFF]" + needLevelCountBalance.ToString() +"[-]关 可以结算奖励！！";
				else
					mWard.text = "马上开始结算奖励！！";
				
				mGetStar.text = string.Empty;
				
				spriteShowStar();
	     } else {
				mSucceed.gameObject.SetActive(false);
				mFailed.gameObject.SetActive(true);
				int finishLevel = ActivityDominationManager.Instance().NextLevelNumber-1 ;
				// On failure the cleared level count and total stars are shown, and all star
				// sprites are hidden.
				mTotalScore.text = "本次挑战结束，您闯过了" + finishLevel + "关";
				mGetStar.text = "累计得星：" + ActivityDominationManager.Instance().GetScore;
			  	
			  	mBonus.text = "     属性的奖励，以您今日最佳成绩为准";
			  	mWard.text = "提示：明天再来挑战，就会获得提前加成";
			  	mStar1.gameObject.SetActive(false);
				mStar2.gameObject.SetActive(false);
				mStar3.gameObject.SetActive(false);
			}
	
	}
	
	public void spriteShowStar() {
	    // Shows as many star sprites as the star level. Values outside 0–3 only log, and the
	    // sprites stay as they were.
	    switch (ActivityDominationManager.Instance().CurrentStarLevel) {
	      case 0:
			mStar1.gameObject.SetActive(false);
			mStar2.gameObject.SetActive(false);
			mStar3.gameObject.SetActive(false);
			break;
	      case 1:
	        mStar1.gameObject.SetActive(true);
			mStar2.gameObject.SetActive(false);
			mStar3.gameObject.SetActive(false);
	        break;
	      case 2:
	        mStar1.gameObject.SetActive(true);
			mStar2.gameObject.SetActive(true);
			mStar3.gameObject.SetActive(false);
	        break;
	      case 3:
	        mStar1.gameObject.SetActive(true);
			mStar2.gameObject.SetActive(true);
			mStar3.gameObject.SetActive(true);
			
	        break;
	      default:
	        UnityEngine.Debug.Log ("Error!!!!!!!!!!");
	        break;
	    }
	}
	
	public void RefreshUI(){
		UnityEngine.Debug.Log ("ActivitySucceedController RefreshUI");
		labelShowAllInfo ();
	}
}
