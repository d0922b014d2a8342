/// <summary>
/// Keeps the state of one star-ranked level challenge activity in a lazily created singleton:
/// progress and score counters, stat bonuses, challenge headers, UI flags, the last battle message
/// and the rank list. Instance() builds it and runs Init on first use, and ResetActivityInfo runs
/// Init again. Most properties pass straight through to their fields, and some log each value they
/// are set to. IsFinishBonus and IsFinishReward are the exception: they are stored in PlayerPrefsX
/// under keys built from the current account, the server date, the completed level and
/// DominationTimes, so they depend on NextLevelNumber already being correct. DominationActivityDate
/// is rebuilt from the activity table entry keyed by ACTIVITY_ID, and SetRankUserData appends
/// server rank rows to ActivityList.
/// </summary>
public class ActivityDominationManager
{
	private int mNextLevelNumber;
	private int mGetScore;
	private int mLeftStar;
	private int mNeedLevelCountBonus;
	private int mNeedLevelCountBalance;
	private ActivityInfo mActivityList;
	private ActivityBonus mLastAddBonus;
	private int mArriveLevelCountToday;
	private int mGetScoreToday;
	private int mEvery5StarCount;
	private int m5MaxStarCount;
	private float mBonusOfHP;
	private float mBonusOfAttack;
	private float mBonusOfDefense;
	private string mChallengeHead1;
	private string mChallengeHead2;
	private string mChallengeHead3;
	private bool mIsOpenBonus;
	private bool mIsOpenFirstBonus;
	private bool mIsReShowBattle;
	private bool mIsEnterChallenge;
	private bool mIsFinishBonus;
	private bool mIsFinishReward;
	private bool mIsSucceed;
	
	private int mCurrentLevelMutiple;
	private int mCurrentStarLevel;
	private int mEnmyID;
	private game.message.SCDominnationBattle mBattleData;
	private string mDominationActivityDate;
	/// <summary>
	/// Key of this activity's row in the table returned by TableManager.GetActivity; both
	/// DominationActivityDate accessors match on it.
	/// </summary>
	private int ACTIVITY_ID = 2;
	
	static ActivityDominationManager _mInstance = null;
	
	public static ActivityDominationManager Instance ()
	{
		// The first call creates the instance and runs Init, so every later caller shares the same
		// initialized object.
		if (_mInstance == null) {
			_mInstance = new ActivityDominationManager ();
			_mInstance.Init ();
		}
		
		return _mInstance;
		
	}
	
	/// <summary>
	/// NeedLevelCountBonus starts at -1 while the other counters start at 0. ActivityList is
	/// replaced with a new ActivityInfo, which drops earlier rank rows. The three challenge header
	/// strings are not touched here, so they keep their values across resets.
	/// </summary>
	void Init ()
	{
		mNextLevelNumber = 0;
		mGetScore = 0;
		mLeftStar = 0;
		mNeedLevelCountBonus = -1;
		mNeedLevelCountBalance = 0;
		mCurrentLevelMutiple = 0;
		mCurrentStarLevel = 0;
		
		mEnmyID = -1;
		mLastAddBonus = null;
		
		mActivityList = new ActivityInfo ();
		
		mArriveLevelCountToday = 0;
		mGetScoreToday = 0;
		mEvery5StarCount = 0;
		m5MaxStarCount = 0;
		mBonusOfHP = 0.0f;
		mBonusOfAttack = 0.0f;
		mBonusOfDefense = 0.0f;
		mIsOpenBonus = false;
		mIsOpenFirstBonus = false;
		mIsSucceed = false;
		mIsReShowBattle = false;
		mIsEnterChallenge = false;
		mIsFinishBonus = false;
		mIsFinishReward = false;
		
		mBattleData = null;
		mDominationActivityDate = "2013.12.1-2013.12.30";
	}
	
	public void ResetActivityInfo ()
	{
		// Discards all counters, flags, battle data and rank rows held by the singleton.
		Init ();
	}
	
	void SaveActivityInfo ()
	{
	}
	
	public void resetDominationActivity ()
	{
		// Clears only the enter-challenge flag; scores, bonuses and battle data are kept.
		mIsEnterChallenge = false;
	}
	
	//===========================公共接口======================//
	public int NextLevelNumber {
		get {
			return mNextLevelNumber;
		}
		set {
			UnityEngine.Debug.Log ("NextLevelNumber value = " + value);
			mNextLevelNumber = value;
		}
	}
	
	public int GetScore {
		get {
			return mGetScore;
		}
		set {
			UnityEngine.Debug.Log ("GetScore value = " + value);
			mGetScore = value;
		}
	}
	
	public int LeftStar {
		get {
			return mLeftStar;
		}
		set {
			UnityEngine.Debug.Log ("LeftStar value = " + value);
			mLeftStar = value;
		}
	}
	
	/// <summary>
	/// ActivitySucceedController sets this to 3 - finishedLevels % 3, so after a successful battle
	/// it lies between 1 and 3.
	/// </summary>
	public int NeedLevelCountBonus {
		get {
			return mNeedLevelCountBonus;
		}
		set {
			UnityEngine.Debug.Log ("NeedLevelCount value = " + value);
			mNeedLevelCountBonus = value;
		}
	}
	
	/// <summary>
	/// ActivitySucceedController sets this to 5 - finishedLevels % 5, so after a successful battle
	/// it lies between 1 and 5.
	/// </summary>
	public int NeedLevelCountBalance {
		get {
			return mNeedLevelCountBalance;
		}
		set {
			mNeedLevelCountBalance = value;
		}
	}
	
	public int CurrentLevelMutiple {
		get {
			return mCurrentLevelMutiple;
		}
		set {
			mCurrentLevelMutiple = value;
		}
	}
	
	public int CurrentStarLevel {
		get {
			return mCurrentStarLevel;
		}
		set {
			mCurrentStarLevel = value;
		}
	}
	
	public int EnmyID {
		get {
			return mEnmyID;
		}
		set {
			mEnmyID = value;
		}
	}
	
	public ActivityBonus LastAddBonus {
		get {
			return mLastAddBonus;
		}
		set {
			mLastAddBonus = value;
		}
	}
	
	public bool IsSucceed{
		get{
			return mIsSucceed;
		}
		set{
			mIsSucceed = value;
		}
	
	}
	
	public bool IsReShowBattle{
		get{
			return mIsReShowBattle;
		}
		set{
			mIsReShowBattle = value;
		}
	
	}
	
	public bool IsEnterChallenge{
		get{
			return mIsEnterChallenge;
		}
		set{
			mIsEnterChallenge = value;
		}
	
	}
	
	public bool IsFinishBonus{
		get{
			// The key joins server ID, account ID, server date, completed level and
			// DominationTimes with no separators. For example, with NextLevelNumber 4 the level
			// part is "3". A new day, level or DominationTimes value gives a new key, so the flag
			// reads false again.
			string curServerID = card.PlayerAccount.PlayerAccountManager.Instance ().LastServerID;
			string playerID =  card.PlayerAccount.PlayerAccountManager.Instance().AccountID;
			string level = (mNextLevelNumber-1).ToString();
			string times = card.PlayerAccount.PlayerAccountManager.Instance().DominationTimes.ToString();
			string DominationBonusKey = "IsFinishBonus" + curServerID + playerID + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dtServerTime.ToShortDateString() + level+times;
	
			// A key that has never been written returns false, so the bonus for that level and day
			// counts as not yet done.
			mIsFinishBonus = PlayerPrefsX.GetBool(DominationBonusKey, false);
			UnityEngine.Debug.Log(DominationBonusKey +mIsFinishBonus);
			return mIsFinishBonus;
	
		}
		set{
			mIsFinishBonus = value;
			// The value is written under the same key the getter builds, so it must be set while
			// NextLevelNumber still refers to the same completed level.
			string curServerID = card.PlayerAccount.PlayerAccountManager.Instance ().LastServerID;
			string playerID =  card.PlayerAccount.PlayerAccountManager.Instance().AccountID;
			string level = (mNextLevelNumber-1).ToString();
			string times = card.PlayerAccount.PlayerAccountManager.Instance().DominationTimes.ToString();
			string DominationBonusKey = "IsFinishBonus" + curServerID + playerID + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dtServerTime.ToShortDateString() + level+times;
			
			PlayerPrefsX.SetBool(DominationBonusKey,mIsFinishBonus);
			UnityEngine.Debug.Log(DominationBonusKey +mIsFinishBonus);
	
		}
	}
	
	public bool IsFinishReward{
		get{
			string curServerID = card.PlayerAccount.PlayerAccountManager.Instance ().LastServerID;
			string playerID =  card.PlayerAccount.PlayerAccountManager.Instance().AccountID;
			string level = (mNextLevelNumber-1).ToString();
			string times = card.PlayerAccount.PlayerAccountManager.Instance().DominationTimes.ToString();
			// Built like the bonus key but with its own prefix, so the reward and bonus flags for
			// the same level and day are stored separately.
			string DominationRewardsKey = "IsFinishReward" + curServerID + playerID + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dtServerTime.ToShortDateString() + level+times;
	
			mIsFinishReward = PlayerPrefsX.GetBool(DominationRewardsKey, false);
			UnityEngine.Debug.Log(DominationRewardsKey+mIsFinishReward);
			return mIsFinishReward;
	
		}
		set{
			mIsFinishReward = value;
			string curServerID = card.PlayerAccount.PlayerAccountManager.Instance ().LastServerID;
			string playerID =  card.PlayerAccount.PlayerAccountManager.Instance().AccountID;
			string level = (mNextLevelNumber-1).ToString();
			string times = card.PlayerAccount.PlayerAccountManager.Instance().DominationTimes.ToString();
			string DominationRewardsKey = "IsFinishReward" + curServerID + playerID + Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dtServerTime.ToShortDateString() + level+times;
			
			// Persists the reward flag under the current level and day key; reading it later with
			// a different NextLevelNumber looks up a different key.
			PlayerPrefsX.SetBool(DominationRewardsKey,mIsFinishReward);
			UnityEngine.Debug.Log(DominationRewardsKey+mIsFinishReward);
	
		}
	}
	
	public int ArriveLevelCountToday {
		get {
			return mArriveLevelCountToday;
		}
		set {
			UnityEngine.Debug.Log ("ArriveLevelCountToday value = " + value);
			mArriveLevelCountToday = value;
		}
	}
	
	public int GetScoreToday {
		get {
			return mGetScoreToday;
		}
		set {
			UnityEngine.Debug.Log ("GetScoreToday value = " + value);
			mGetScoreToday = value;
		}
	}
	
	public int Every5StarCount {
		get {
			return mEvery5StarCount;
		}
		set {
			mEvery5StarCount = value;
		}
	}
	
	/// <summary>
	/// Public name for m5MaxStarCount.
	/// </summary>
	public int MaxStarCount5 {
		get {
			return m5MaxStarCount;
		}
		set {
			m5MaxStarCount = value;
		}
	}
	
	public float BonusOfHP {
		get {
			return mBonusOfHP;
		}
		set {
			UnityEngine.Debug.Log ("BonusOfHP value = " + value);
			mBonusOfHP = value;
		}
	}
	
	public float BonusOfAttack {
		get {
			return mBonusOfAttack;
		}
		set {
			UnityEngine.Debug.Log ("BonusOfAttack value = " + value);
			mBonusOfAttack = value;
		}
	}
	
	public float BonusOfDefense {
		get {
			return mBonusOfDefense;
		}
		set {
			UnityEngine.Debug.Log ("BonusOfDefense value = " + value);
			mBonusOfDefense = value;
		}
	}
	
	public string ChallengeHead1 {
		get {
			return mChallengeHead1;
		}
		set {
			// A null value is ignored and the previous header is kept; the same applies to
			// ChallengeHead2 and ChallengeHead3.
			if (value != null) {
				mChallengeHead1 = value;
			}
			
		}
	}
	
	public string ChallengeHead2 {
		get {
			return mChallengeHead2;
		}
		set {
			if (value != null) {
				mChallengeHead2 = value;
			}
			
		}
	}
	
	public string ChallengeHead3 {
		get {
			return mChallengeHead3;
		}
		set {
			if (value != null) {
				mChallengeHead3 = value;
			}
			
		}
	}
	
	public string DominationActivityDate {
	
		get {
		
			// Scans the whole activity Hashtable for the entry whose key equals ACTIVITY_ID. The
			// unboxing cast needs every key to be a boxed int.
			System.Collections.Hashtable activityTable = GCGame.Table.TableManager.GetActivity ();
			foreach (System.Collections.DictionaryEntry eachActivity in activityTable) {
				if ((int)eachActivity.Key == ACTIVITY_ID) {
				
					UnityEngine.Debug.Log ("Get eachActivity.Key = " + eachActivity.Key);
					GCGame.Table.Tab_Activity tabActivity = (GCGame.Table.Tab_Activity)eachActivity.Value;
					// Keeps the text before the first space of each time, which drops the
					// time-of-day part. Each time string must contain a space; otherwise IndexOf
					// returns -1 and Substring throws.
					string startTime = tabActivity.StartTime.Substring (0, tabActivity.StartTime.IndexOf (" "));
					string endTime = tabActivity.EndTime.Substring (0, tabActivity.EndTime.IndexOf (" "));
					mDominationActivityDate = startTime + " ~ " + endTime;
					break;
				}
			}
		
			// If no entry matches, the value from Init or from an earlier lookup is returned
			// unchanged.
			return mDominationActivityDate;
		}
		set {
		
			// The assigned value is ignored. The field is cleared and then filled from the table,
			// so it stays empty when no entry matches ACTIVITY_ID.
			mDominationActivityDate = string.Empty;
			
			System.Collections.Hashtable activityTable = GCGame.Table.TableManager.GetActivity ();
			foreach (System.Collections.DictionaryEntry eachActivity in activityTable) {
				if ((int)eachActivity.Key == ACTIVITY_ID) {
					UnityEngine.Debug.Log ("Set eachActivity.Key = " + eachActivity.Key);
					GCGame.Table.Tab_Activity tabActivity = (GCGame.Table.Tab_Activity)eachActivity.Value;
					string startTime = tabActivity.StartTime.Substring (0, tabActivity.StartTime.IndexOf (" "));
					string endTime = tabActivity.EndTime.Substring (0, tabActivity.EndTime.IndexOf (" "));
					mDominationActivityDate = startTime + " ~ " + endTime;
					break;
				}
			}
	
		}
	}
	
	public ActivityInfo ActivityList {
		get {
			return mActivityList;
		}
		set {
			mActivityList = value;
		}
	}
	
	public bool IsOpenBonus{
		get{
			return mIsOpenBonus;
		}
		set{
			mIsOpenBonus = value;
		}
	}
	
	public bool IsOpenFirstBonus{
		get{
			return mIsOpenFirstBonus;
		}
		set{
			mIsOpenFirstBonus = value;
		}
	}
	
	public game.message.SCDominnationBattle BattleData {
		get {
		
			return mBattleData;
		}
		set {
		
			mBattleData = value;
		}
	}
	
	/// <summary>
	/// Adds one ActivityRankItem per user entry and copies only the fields that are present. Counts
	/// and levels are stored as strings, while the card template ID and card level stay numeric.
	/// The list is never cleared here, so repeated calls add to it until ResetActivityInfo replaces
	/// ActivityList.
	/// </summary>
	public void SetRankUserData (game.message.SCDomRank data)
	{
		int scCount = data.userInfoCount;
		for (int i = 0; i < scCount; i++) {
			game.message.DomRankUserData userInfo = data.GetUserInfo (i);
			ActivityRankItem activityRankItem = new ActivityRankItem ();
			if (userInfo.HasPlayerName) {
				activityRankItem.Name = userInfo.PlayerName;
			}
			
			if (userInfo.HasPlayerLevel) {
				activityRankItem.Level = userInfo.PlayerLevel.ToString ();
			}
			
			if (userInfo.HasDomBattleCount) {
				activityRankItem.TotalCustomCount = userInfo.DomBattleCount.ToString ();
			}
			
			if (userInfo.HasDomBattleStar) {
				activityRankItem.GetStar = userInfo.DomBattleStar.ToString ();
			}
			
			if (userInfo.HasDomContinueDay) {
				activityRankItem.EnterRankDay = userInfo.DomContinueDay.ToString ();
			}
			
			if (userInfo.HasMainCardId) {
				activityRankItem.cardTempleteID = userInfo.MainCardId;
			}
			
			if (userInfo.HasMainCardLevel) {
				activityRankItem.cardLevel = userInfo.MainCardLevel;
			}
			
			// Appends through Instance() rather than this object, so rows always go to the
			// singleton's list.
			Instance ().ActivityList.activityRankItem.Add (activityRankItem);
		}
	}
}
