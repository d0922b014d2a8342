using System;
using System.Collections.Generic;
using UnityEngine;
using GCGame.Table;
using Games.LogicObject;
using card.PlayerAccount;

namespace Games.CharacterLogic
{
    /// <summary>
    /// The shared instance is created by GetMe, which also calls InitState. ReleaseMe drops it, so
    /// the next GetMe starts again from empty lists and default field values.
    /// </summary>
    public class Obj_MyselfPlayer : Obj_OtherPlayer
    {
        /// <summary>
        /// SetLoginData assigns this on every login reply: true only when the reply's State is 1,
        /// false otherwise.
        /// </summary>
        public bool isNewUser;

        public const int BATTLECARD_MAX = 5;
        public const int BagMaxLimit = 300;
        public const int FriendMaxLimit = 200;
        public const int BuyCost = 50;
        public const int BuyMoneyCost = 30000;
        public const int BuyMoneyNeedDoller = 15;
        public const int BuyMaxExpCount = 20;

		public const string NoticeURL = "http://wap.baidu.com";
        /// <summary>
        /// Static, so it survives ReleaseMe and is not reset when GetMe builds a new instance.
        /// </summary>
        public static bool ShowedPublicNotice = false;

        public List<NoticeInfo> mNoticeInfoList = new List<NoticeInfo>();

        /// <summary>
        /// Null until the first GetMe call, and again after ReleaseMe.
        /// </summary>
        private static Obj_MyselfPlayer m_Impl = null;

        public LimitCollection curLimitCollection = null;

        public int curLimitClick;

        public long accountID { get; set; }
        public string accountName { get; set; }
        /// <summary>
        /// Written from the base data's Mail field by SetUserBaseData.
        /// </summary>
        public int mail { get; set; }
        public int level { get; set; }
        public int exp { get; set; }
        public int money { get; set; }
        public int dollar { get; set; }
        /// <summary>
        /// purchaseDollar and daysAfterFirstLogin are overwritten on every SetUserBaseData call.
        /// daysAfterFirstLogin is also the day value compared with lastguagualeDay there.
        /// </summary>
        public int purchaseDollar;
        public int daysAfterFirstLogin;
        public int fpoint { get; set; }
        public int power { get; set; }
        public int leadership;

        /// <summary>
        /// mailListCount holds unread mail minus friend mail, and frdCount holds the friend mail
        /// count; both are written by SetUserBaseData.
        /// </summary>
        public int mailListCount;
        public int frdCount;
        public int taskListCount;

        /// <summary>
        /// lotteryLuckyNum comes from the base data's LuckyPoint. The last* fields below are a
        /// snapshot taken by SetBattleBeforeDate before a battle.
        /// </summary>
        public int lotteryLuckyNum;
        public int lastPower;
        public int lastLeaderShip;
        public int lastHero;
        public int lastFriend;
        public int lastExp;
        public int lastLevel;
        //记录玩家首次登录付费体力的那天,注意:相对于服务器零点
        private int _lastPayEnergyDayFirstLogin;

        /// <summary>
        /// Each get reads the stored value again, so the backing field only mirrors the most recent
        /// read or write. The scope is account ID followed by last server ID, so the value follows
        /// whichever account and server PlayerAccountManager reports at the time of the call.
        /// </summary>
        public int LastPayEnergyDayFromLogin
        {
            get
            {
                string accountId = PlayerAccountManager.Instance().AccountID;
                string serverId = PlayerAccountManager.Instance().LastServerID;
                _lastPayEnergyDayFirstLogin = PlayerPrefsX.GetIntByScope(accountId + serverId, "lastPayEnergyDayFirstLogin");
                UnityEngine.Debug.Log("load lastPayEnergyDayFirstLogin: " + _lastPayEnergyDayFirstLogin);
                return _lastPayEnergyDayFirstLogin;
            }
            set
            {
                string accountId = PlayerAccountManager.Instance().AccountID;
                string serverId = PlayerAccountManager.Instance().LastServerID;
                _lastPayEnergyDayFirstLogin = value;
                PlayerPrefsX.SetIntByScope(accountId + serverId, "lastPayEnergyDayFirstLogin", _lastPayEnergyDayFirstLogin);
                UnityEngine.Debug.Log("save lastPayEnergyDayFirstLogin: " + _lastPayEnergyDayFirstLogin);
            }
        }

        //记录当天已经购买的体力次数(注意:和玩家首次购买体力的"那天"有关),如果"那天"变了,需要重新更新状态
        private int todayPayEnergyTimes;

        /// <summary>
        /// Like LastPayEnergyDayFromLogin, every get goes back to PlayerPrefsX under the
        /// account-plus-server scope. Assigning stores the value at once.
        /// </summary>
        public int TodayEnergyTime
        {
            get
            {
                string accountId = PlayerAccountManager.Instance().AccountID;
                string serverId = PlayerAccountManager.Instance().LastServerID;
                todayPayEnergyTimes = PlayerPrefsX.GetIntByScope(accountId + serverId, "todayPayEnergyTimes");
                UnityEngine.Debug.Log("load todayPayEnergyTimes: " + todayPayEnergyTimes);
                return todayPayEnergyTimes;
            }
            set
            {
                todayPayEnergyTimes = value;
                string accountId = PlayerAccountManager.Instance().AccountID;
                string serverId = PlayerAccountManager.Instance().LastServerID;
                PlayerPrefsX.SetIntByScope(accountId + serverId, "todayPayEnergyTimes", todayPayEnergyTimes);
                UnityEngine.Debug.Log("save todayPayEnergyTimes: " + todayPayEnergyTimes);
            }
        }

        /// <summary>
        /// Filled by SetIxriniaLoginData; SetIxriniaBindData overwrites ixriniaCode only.
        /// </summary>
        public int ixriniaType;
        public int ixriniaCode;
        public long ixriniaAccountId;

        public Obj_MyselfPlayer()
        {
        }

        /// <summary>
        /// itemList, cardBagList and the other lists created in InitState are null on an instance
        /// built with the constructor alone; GetMe is the path that also runs InitState.
        /// </summary>
        public List<UserItem> itemList { get; protected set; }

        public List<UserCardItem> cardBagList { get; protected set; }

        /// <summary>
        /// Created empty in InitState and rebuilt by setFriendsData. giveFriendPower,
        /// getFriendPower and deleteFriend change its entries in place.
        /// </summary>
        public List<UserFriend> friendsList;
        public int friendNumMax { get; set; }

        public UserFriend friendSearchResult = null;

        /// <summary>
        /// Replaced in full by setAssistanceList on each reply.
        /// </summary>
        public List<AssistFriend> AssistanceList;

        /// <summary>
        /// When this is non-null and the player is not in PvP, control-world or gongfu mode,
        /// RefreshBattleArray puts its cardGuiId into battleArray at nfightFriendPos.
        /// </summary>
        public AssistFriend currentAssistFriend = null;

        /// <summary>
        /// activityDungeons and normalDungeons hold the server's latest dungeon data, which
        /// SetUserDungeonData replaces. UpdateDungeonList copies from them into the collection
        /// lists below.
        /// </summary>
        public List<DungeonCollection> activityDungeons { get; protected set; }

        public List<Dungeon> normalDungeons { get; protected set; }

        /// <summary>
        /// activityDungeonCollections and normalDungeonCollections are not cleared by
        /// SetUserDungeonData. They only receive counts, stars and times through UpdateDungeonList,
        /// which also sorts them.
        /// </summary>
        public List<DungeonCollection> activityDungeonCollections = new List<DungeonCollection>();

        public List<DungeonCollection> normalDungeonCollections = new List<DungeonCollection>();

        public List<LimitCollection> LimitActivityCollections = new List<LimitCollection>();

        //for batttle
        public long[] teamMemberArray = new long[] { -1, -1, -1, -1, -1 };
        public long selectedCardID = -1;
        /// <summary>
        /// Six slots, one more than teamMemberArray's five, because it also holds the friend's card
        /// at nfightFriendPos; -1 marks an empty slot. SavebattleArray writes the slots to the
        /// PlayerPrefs keys "0" through "5", and LoadbattleArray reads them back.
        /// </summary>
        public long[] battleArray = new long[] { -1, -1, -1, -1, -1, -1 };
        /// <summary>
        /// Index of the friend's slot in battleArray, or -1 for none. It is loaded from and saved
        /// to the PlayerPrefs key "fightFriendPos".
        /// </summary>
        public int nfightFriendPos = -1;
        public int[] cardStates = new int[6];

        public UserFriend currentFriend = null;

        public int FriendRequestListCount;

        public bool isLastBattleNotFinish;

        public bool isGuideBattle;

        /// <summary>
        /// Copy of the PlayerPrefs "SetState" value. CheckSetState treats any value above 0 as
        /// meaning a saved line-up exists.
        /// </summary>
        public int nSetState;

        public DungeonCollection curDungeonCollection = null;

        public Dungeon curDungeon = null;

        public bool autoMove;

        public DungeonType dungeonType = DungeonType.NONE;

        public int reviveCount = 0;

        public bool isPVPBattle;

        public bool isDominationBattle;

        public int mLevelStar = 0;

        /// <summary>
        /// Stored under a scope of server ID followed by account ID, the reverse of the order used
        /// by the other per-account values here. Reads and writes must keep this same order.
        /// </summary>
        public int LevelStar
        {
            get
            {
				string lastServerID = PlayerAccountManager.Instance().LastServerID;
				string accountID = PlayerAccountManager.Instance().AccountID;
				mLevelStar = PlayerPrefsX.GetIntByScope(lastServerID + accountID, "LastBattleStarNum");
                return mLevelStar;
            }
            set
            {
                mLevelStar = value;
				string lastServerID = PlayerAccountManager.Instance().LastServerID;
				string accountID = PlayerAccountManager.Instance().AccountID;
				PlayerPrefsX.SetIntByScope(lastServerID + accountID, "LastBattleStarNum", value);
            }
        }
        
        //for battle end
        public BattleRoundData battleData = new BattleRoundData();

        /// <summary>
        /// acceleration starts at 1.
        /// </summary>
        public int acceleration = 1;

        public long enemyGUID = -1;

        public string enemyName = string.Empty;

        public bool isNextMainOpened;

        public bool isPurchase;

        /// <summary>
        /// SetUserBaseData appends to this list and does not clear it, so entries from several
        /// base-data messages build up until other code empties it.
        /// </summary>
        public List<DropBag> lastBattleDrops = new List<DropBag>();

        /// <summary>
        /// mailIsFull and friendMailIsFull come from the Isfull and FriendIsfull flags of the mail
        /// list reply.
        /// </summary>
        public int mailIsFull;
        public int friendMailIsFull;

        public List<UserTask> taskList = new List<UserTask>();

        public UserFinishTask finishTask = new UserFinishTask();

        public List<PurchaseInfo> purchaseInfoList = new List<PurchaseInfo>();

        public int ifFreeGamble = 2;

        /// <summary>
        /// freeLowCD and freeHighCD stay at -1 until a base-data message carries FreeCDLow or
        /// FreeCDHigh. Messages without those fields leave the previous values in place.
        /// </summary>
        public double freeCD = -1;

        public double freeLowCD = -1;

        public double freeHighCD = -1;

        public List<MailInfo> mailList = new List<MailInfo>();

        public MailInfo selectMail = new MailInfo();

        public int heroWindowState;

        //养成
        public CultivateType curCultivateType = CultivateType.UNKNOWN;
        //升级
        public int heroInfoTemplateId = -1;

        /// <summary>
        /// ChangeHeroInfoState raises the state of matching entries in this list.
        /// </summary>
        public List<HeroInfo> heroList = new List<HeroInfo>();

        public List<int> newTemplateID = new List<int>();

        public bool isSelectHero = true;

        public UserCardItem updateHeroItem = null;

        /// <summary>
        /// Six material slots for the upgrade flow and five for evolution. ResetCultivateData
        /// clears both arrays by index, so the loop bounds there must match these lengths.
        /// </summary>
        public UserCardItem[] updateMaterialItems = new UserCardItem[6];

        //进化

        public UserCardItem evolutionHeroItem = null;

        public UserCardItem[] evolutionMaterialItems = new UserCardItem[5];

        //强化

        public UserCardItem strengthenHeroItem = null;

        public bool bShowHeroInfo = false;

        public MainUILogic.ChildIndex TargetWindow = MainUILogic.ChildIndex.NONE;

        public int changeNameType;

        //pvp、武道会

        public bool bInPvP = false;

        public bool bInControlWorld = false;

        /// <summary>
        /// nHeroRank, nPvPTimes and nlTotalScore hold 999999 until SetPVPPlayerInfoData writes the
        /// server values. The shop handlers also overwrite nlTotalScore.
        /// </summary>
        public int nHeroRank = 999999;

        public int nPvPTimes = 999999;

        public long nlTotalScore = 999999;

        public PVPPlayerInfo pvpChoosePlayer = null;

        /// <summary>
        /// Null until the first SetPVPPlayerInfoData; that method creates it and later calls clear
        /// and refill it.
        /// </summary>
        public List<PVPPlayerInfo> pvpPlayerInfoList { get; protected set; }

        public int nPvPShopSocre = 999999;

        public PVPShopError enPVPShopError = PVPShopError.ERROR_NONE;
        
        //时装刷新用
        public DateTime dtServerTime;

        //功夫
        public int gfActivityID;

        public int gfStoryID;

        public int gfProcessStep;

        /// <summary>
        /// Together with bInPvP and bInControlWorld, this keeps RefreshBattleArray from putting the
        /// assist friend's card into the line-up.
        /// </summary>
        public bool bInGongfu;

        public int gfBattleLeaderID;

        public GongFuState currentGongFuState;

        public bool isGongFuMoviePlayed;

        //刮刮乐
        public int guagualefreetime;

        public bool isHasYueKa;

        /// <summary>
        /// Set by SetUserBaseData from the guaguale free count and the stored lastguagualeDay.
        /// </summary>
        public bool isNeedGuagualeOpen;

        public int guagualeresult = -1;

        private int _lastguagualeDay;

        /// <summary>
        /// Persisted per account and server. SetUserBaseData writes the current daysAfterFirstLogin
        /// here when the server reports no free guaguale tries.
        /// </summary>
        public int lastguagualeDay
        {
            get
            {
                string accountId = PlayerAccountManager.Instance().AccountID;
                string serverId = PlayerAccountManager.Instance().LastServerID;
                _lastguagualeDay = PlayerPrefsX.GetIntByScope(accountId + serverId, "lastguagualeDay");
                UnityEngine.Debug.Log("load lastguagualeDay: " + _lastguagualeDay);
                return _lastguagualeDay;
            }
            set
            {
                _lastguagualeDay = value;
                string accountId = PlayerAccountManager.Instance().AccountID;
                string serverId = PlayerAccountManager.Instance().LastServerID;
                PlayerPrefsX.SetIntByScope(accountId + serverId, "lastguagualeDay", _lastguagualeDay);
                UnityEngine.Debug.Log("save lastguagualeDay: " + lastguagualeDay);
            }
        }

        public bool lastguaguaPay;

        /// <summary>
        /// Rebuilt by CalculateFateList from the current team; it holds yuan IDs whose required
        /// cards are all in the team.
        /// </summary>
        public List<int> openedYuanList = null;

        public List<int> acCardIDList { get; set; }

        public List<GongFuData> gongfuDatas = new List<GongFuData>();

        /// <summary>
        /// Null until SetGongFuRankData first runs.
        /// </summary>
        public List<GongFuPlayerInfo> gongfuPlayerInfoList { get; set; }

        public List<DominationData> DominationOneStarDatas = new List<DominationData>();

        public List<DominationData> DominationTwoStarDatas = new List<DominationData>();

        public List<DominationData> DominationThreeStarDatas = new List<DominationData>();

        public int TeamStar3ID = -1;

        public int TeamStar2ID = -1;

        public int TeamStar1ID = -1;

        public List<int> OpenedlimitID { get; protected set; }

        public List<int> headIconList { get; set; }

        //抽卡
        public List<int> lotteryTempletIDs = new List<int>();

        public LotteryController.LOTTERY_TYPE currentType = LotteryController.LOTTERY_TYPE.NONE;

        public int acDollar = -1;

        public int acMoney = -1;

        public string acMsg = string.Empty;

        public int powerTime { get; set; }
        
        /// <summary>
        /// Taken from the base data's BagCapacity. SetBattleBeforeDate also copies it into
        /// lastHero.
        /// </summary>
        public int bagMax { get; set; }

        public int ExpMax { get; set; }

        /// <summary>
        /// One shared buffer: GetLocalReceipt overwrites its fields and returns this same object,
        /// and ResetMemReceipt blanks it. Callers holding the returned reference see later changes.
        /// </summary>
        public ReceiptInfo mReceiptInfo = new ReceiptInfo();

        /// <summary>
        /// Holds the result of the most recent CanBuy call.
        /// </summary>
        public bool mCanBuyProduct91;

        /// <summary>
        /// Stored through PlayerPrefsX with the account ID as scope and the last server ID as key,
        /// so each server of an account keeps its own counter.
        /// </summary>
        private int ReceiptOrder
        {
            get
            {
                string accountId = PlayerAccountManager.Instance().AccountID;
                string serverId = PlayerAccountManager.Instance().LastServerID;
                string platformName = PlatfomDefine.Instance().GetPlatformName();
                int receiptOrder = PlayerPrefsX.GetIntByScope(accountId, serverId);
                return receiptOrder;
            }
            set
            {
                int receiptOrder = value;
                string accountId = PlayerAccountManager.Instance().AccountID;
                string serverId = PlayerAccountManager.Instance().LastServerID;
                string platformName = PlatfomDefine.Instance().GetPlatformName();
                PlayerPrefsX.SetIntByScope(accountId, serverId, receiptOrder);
            }
        }

        public int receiptOrder;

        /// <summary>
        /// Post-increment: it returns the stored counter and saves counter + 1. For example, a
        /// stored 4 returns 4 and leaves 5 for the next call.
        /// </summary>
        public int GetReceiptOrder()
        {
            int orderID = ReceiptOrder;
            ReceiptOrder = orderID + 1;
            return orderID;
        }

        public bool isCardSellSetAppear;

        public bool isMainSetAppear = true;

        /// <summary>
        /// Lazy creation: the first call builds the instance and runs InitState. Every later call
        /// returns that same object until ReleaseMe clears it.
        /// </summary>
        public static Obj_MyselfPlayer GetMe()
        {
            if (null == m_Impl)
            {
                m_Impl = new Obj_MyselfPlayer();
                m_Impl.InitState();
            }
            return m_Impl;
        }

        /// <summary>
        /// Replaces the core lists with new empty ones, so calling it on a live instance discards
        /// the bag, items, friends and dungeons. pvpPlayerInfoList and gongfuPlayerInfoList are not
        /// created here.
        /// </summary>
        public void InitState()
        {
            itemList = new List<UserItem>();

            activityDungeons = new List<DungeonCollection>();
            normalDungeons = new List<Dungeon>();

            cardBagList = new List<UserCardItem>();

            friendsList = new List<UserFriend>();

            AssistanceList = new List<AssistFriend>();

            OpenedlimitID = new List<int>();

            openedYuanList = new List<int>();

            acCardIDList = new List<int>();

            headIconList = new List<int>();
        }

        /// <summary>
        /// Only clears the static reference. Code still holding the old object keeps using it,
        /// while the next GetMe returns a fresh instance.
        /// </summary>
        public static void ReleaseMe()
        {
            if (null == m_Impl)
                return;
            m_Impl = null;
        }

        /// <summary>
        /// Deletes the friend-slot key and the six slot keys "0" to "5" that SavebattleArray
        /// writes. The "SetState" key is left as it is.
        /// </summary>
        public void CleanPlayerPrefs()
        {
            if (PlayerPrefs.HasKey("fightFriendPos"))
            {
                PlayerPrefs.DeleteKey("fightFriendPos");
            }
            for (int i = 0; i < 6; i++)
            {
                if (PlayerPrefs.HasKey(i.ToString()))
                {
                    PlayerPrefs.DeleteKey(i.ToString());
                }
            }
        }

        /// <summary>
        /// Linear search of the bag by card ID. Returns the first match, or null when no card has
        /// that ID.
        /// </summary>
        public UserCardItem GetUserCardByGUID(long id)
        {
            foreach (var i in cardBagList)
            {
                if (i.cardID == id)
                    return i;
            }
            return null;
        }

        /// <summary>
        /// Linear search by item ID. Returns the first match or null.
        /// </summary>
        public UserItem GetUserItemByID(int id)
        {
            foreach (var i in itemList)
            {
                if (i.itemID == id)
                    return i;
            }
            return null;
        }

        /// <summary>
        /// Matches itemID against the enum's integer value and returns the count of the first
        /// matching entry only. Returns 0 when the item is absent.
        /// </summary>
        public int GetItemCountByType(ItemType type)
        {
            foreach (var i in itemList)
            {
                if (i.itemID == (int)type)
                    return i.itemCount;
            }
            return 0;
        }

        #region get server data

        /// <summary>
        /// Applies the full login snapshot in order: base values, then the bag (which also rebuilds
        /// the team, the line-up and the fate list), then the dungeon lists.
        /// </summary>
        public void setUserInfo(game.message.SCAskUserData msg)
        {
            SetUserBaseData(msg.BaseData);

            SetUserBagData(msg.BagData);

            SetUserDungeonData(msg.CopyData);
        }

        /// <summary>
        /// Overwrites the scalar stats and optional timers, appends drop records and may move the
        /// guide step. mode is 0 for ordinary replies; SetClearBattleData passes 1, which enables
        /// the BATTLE4 guide rule below.
        /// </summary>
        public void SetUserBaseData(game.message.PBUserBaseData msg, int mode = 0)
        {
            UnityEngine.Debug.Log("*********************serverUserBaseData************");
            UnityEngine.Debug.Log("msg.Name=" + msg.Name);
            UnityEngine.Debug.Log("msg.Mail=" + msg.Mail);
            UnityEngine.Debug.Log("msg.frdApply=" + msg.FriendMail);
            UnityEngine.Debug.Log("msg.Level=" + msg.Level);
            UnityEngine.Debug.Log("msg.Exp=" + msg.Exp);
            UnityEngine.Debug.Log("msg.Money=" + msg.Money);
            UnityEngine.Debug.Log("msg.Friendpoint=" + msg.Friendpoint);
            UnityEngine.Debug.Log("msg.Dollar=" + msg.Dollar);
            UnityEngine.Debug.Log("msg.Power=" + msg.Power);
            UnityEngine.Debug.Log("msg.Leadership=" + msg.Leadership);
            UnityEngine.Debug.Log("msg.NoReadMail=" + msg.NoReadMail);
            UnityEngine.Debug.Log("msg.BagCapacity=" + msg.BagCapacity);
            if (msg.HasFreeCD)
            {
                UnityEngine.Debug.Log("msg.FreeLowCD=" + msg.FreeCD);
            }
            if (msg.HasLastBattleData)
            {
                UnityEngine.Debug.Log("msg.lastBattleData=" + msg.LastBattleData);
            }
            UnityEngine.Debug.Log("*********************serverUserBaseData************");

            accountName = msg.Name;
            mail = msg.Mail;
            level = msg.Level;
            exp = msg.Exp;
            money = msg.Money;
            fpoint = msg.Friendpoint;
            dollar = msg.Dollar;
            power = msg.Power;
            leadership = msg.Leadership;
            // Backdates the last energy tick by Powertime seconds. For example, Powertime 120 sets
            // lastPowerTime to two minutes before now.
            GameManager.Instance.lastPowerTime = DateTime.Now.AddSeconds(-1 * msg.Powertime);

            lotteryLuckyNum = msg.LuckyPoint;

            bagMax = msg.BagCapacity;

            taskListCount = msg.NoGetQuest;

            friendNumMax = msg.FriendNumMax;

            purchaseDollar = msg.PurchaseDollar;

            daysAfterFirstLogin = msg.DaysAfterFirstLogin;

            if (msg.HasLastBattleData)
            {
                battleData.SetLastBattleData(msg.LastBattleData);
            }

            // Each drop entry is turned into a DropBag and appended to lastBattleDrops.
            for (int i = 0; i < msg.beforeDropsCount; i++)
            {
                DropBag d = new DropBag();
                d.type = (DropType)msg.beforeDropsList[i].Type;
                d.val = msg.beforeDropsList[i].Value;
                lastBattleDrops.Add(d);
                UnityEngine.Debug.Log("drop_bag.type = " + d.type);
                UnityEngine.Debug.Log("drop_bag.val = " + d.val);
            }

            UnityEngine.Debug.Log("lastBattleDrops = " + msg.beforeDropsCount);

            // Only a finished step of STAGE2_END is copied into the guide; other steps leave the
            // guide step as SetLoginData set it.
            if(msg.Finish_step == (int)GuideManager.GUIDE_STEP.STAGE2_END)
            {
                GuideManager.Instance.currentStep = (GuideManager.GUIDE_STEP)msg.Finish_step;
            }

            // After clearing a battle (mode 1), a finished step of BATTLE4 moves the guide to
            // COPY_END rather than to BATTLE4 itself.
            if(mode == 1 && msg.Finish_step == (int)GuideManager.GUIDE_STEP.BATTLE4)
            {
                GuideManager.Instance.currentStep = GuideManager.GUIDE_STEP.COPY_END;
            }

            UnityEngine.Debug.Log("****** Receive a userbasedata and Finish_step : " + GuideManager.Instance.currentStep);

            // Each cooldown is written only when the message carries it, so absent fields keep
            // their earlier values.
            if (msg.HasFreeCDLow)
                freeLowCD = msg.FreeCDLow;

            if (msg.HasFreeCDHigh)
                freeHighCD = msg.FreeCDHigh;

            // Each lastguagualeDay read and write goes through PlayerPrefsX. With free tries left,
            // the panel opens only if the stored day differs from today's daysAfterFirstLogin. For
            // example, stored 3 and today 4 gives true. With no free tries, today is stored, so
            // the next day's free tries will open it again.
            if (msg.HasGuaguaFree)
            {
                guagualefreetime = msg.GuaguaFree;
                if (guagualefreetime > 0)
                {
                    if (lastguagualeDay != daysAfterFirstLogin)
                    {
                        isNeedGuagualeOpen = true;
                    }
                    else if (lastguagualeDay == daysAfterFirstLogin)
                    {
                        isNeedGuagualeOpen = false;
                    }
                }
                else
                {
                    lastguagualeDay = daysAfterFirstLogin;
                    isNeedGuagualeOpen = false;
                }
            }
              
            UnityEngine.Debug.Log("freeLowCD : " + freeLowCD + "freeHighCD: " + freeHighCD);

            // Converts the server timestamp and stores it in dtServerTime as a side effect of
            // ConvertIntDateTime.
            if (msg.HasTimeSec)
                ConvertIntDateTime(msg.TimeSec);
            if (msg.HasFriendMail)
            {
                UnityEngine.Debug.Log("msg.FriendMail" + msg.FriendMail);
                frdCount = msg.FriendMail;
            }
            // Unread mail minus friend mail. For example, NoReadMail 7 and FriendMail 2 gives 5.
            // Without FriendMail in this message, frdCount keeps its value from an earlier call.
            if (msg.HasNoReadMail)
            {
                UnityEngine.Debug.Log("msg.NoReadMail" + msg.NoReadMail);
                mailListCount = msg.NoReadMail - frdCount;
            }
        }

        /// <summary>
        /// Rebuilds the bag from scratch, because both lists and the team slots are cleared first.
        /// So passing bag data with no cards or items empties the bag. Callers that may get empty
        /// bag data check the counts before calling.
        /// </summary>
        public void SetUserBagData(game.message.PBUserBagData msg)
        {
            cardBagList.Clear();
            itemList.Clear();
            for (int i = 0; i < teamMemberArray.Length; i++)
            {
                teamMemberArray[i] = -1;
            }

            // Each protected ID string is parsed with long.Parse for every card, so an entry that
            // is not a number throws a FormatException and stops the rebuild partway.
            string[] protectedCardIDs = GameManager.getProtectedCardsID();

            foreach (var i in msg.cardInfoList)
            {
                Module.Log.LogModule.DebugLog("GET Card->cardID:" + i.CardId + " templateID:" + i.TemplateId);
                var card = new UserCardItem();
                card.cardID = i.CardId;
                card.templateID = i.TemplateId;
                card.level = i.Level;
                card.fightIndex = i.FightIndex;
                // quality comes from the card table's Star value. AddCardToBag sorts by it, and
                // GetFightValue uses it as an index into startFactor.
                card.quality = GCGame.Table.TableManager.GetCardByID(i.TemplateId).Star;
                card.addQualityHp = i.Add_quality_hp;
                card.addQualityAtt = i.Add_quality_att;
                card.skillLevel = i.Skill_level;
                card.cardExp = i.CurLevExp;
                card.memberID = i.MemberID;

                Module.Log.LogModule.DebugLog("addQualityHp = " + card.addQualityHp + " addQualityAtt = " + card.addQualityAtt);
                for (int j = 0; j < protectedCardIDs.Length; j++)
                {
                    if (long.Parse(protectedCardIDs[j]) == i.CardId)
                    {
                        card.isProtected = true;
                        break;
                    }
                }
                // Only memberID 0 to 4 places a card in the team. Any other value, such as -1,
                // keeps it in the bag only. If two cards share a memberID, the later card in the
                // message takes the slot.
                if (card.memberID >= 0 && card.memberID < 5)
                {
                    Module.Log.LogModule.DebugLog("team membe index = " + card.memberID + ",card guid = " + card.cardID);
                    teamMemberArray[card.memberID] = card.cardID;
                }
                // Inserting through AddCardToBag keeps cardBagList sorted by quality as it is
                // rebuilt.
                AddCardToBag(card);
            }

            // These run after the card loop because both read the finished teamMemberArray and
            // cardBagList. RefreshBattleArray also saves the reconciled line-up to PlayerPrefs.
            RefreshBattleArray();

            CalculateFateList();

            foreach (var i in msg.itemInfoList)
            {
                Module.Log.LogModule.DebugLog("user item id:" + i.ItemId + " count:" + i.Count);
                var item = new UserItem(i.ItemId, i.Count);
                itemList.Add(item);
            }

            UnityEngine.Debug.Log("Obj_MyselfPlayer.GetMe().dtServerTime.DayOfYear = " + (dtServerTime).ToShortDateString());
        }

        /// <summary>
        /// Stores the player's own rank, PvP count and score, then replaces the opponent list entry
        /// by entry from the reply.
        /// </summary>
        public void SetPVPPlayerInfoData(game.message.SCAskPVPList msg)
        {
            UnityEngine.Debug.Log("=============== SetPVPPlayerInfoData ===============");

            nHeroRank = msg.NHeroRank;
            nPvPTimes = msg.NHeroPVPTimes;
            nlTotalScore = msg.NHeroScore;

            if (pvpPlayerInfoList == null)
                pvpPlayerInfoList = new List<PVPPlayerInfo>();
            else
                pvpPlayerInfoList.Clear();

            foreach (game.message.PVPUserBaseData arena_data in msg.userInfoList)
            {
                var pvpInfo = new PVPPlayerInfo();
                pvpInfo.nlGUID = arena_data.NGuid;
                pvpInfo.strName = arena_data.Name;
                pvpInfo.nRank = arena_data.NRank;
                pvpInfo.nLev = arena_data.NLevel;
                pvpInfo.nTempleID = arena_data.NTempleID;
                pvpInfo.nFight = arena_data.NFight;

                pvpInfo.skill_level = arena_data.Skill_level;
                pvpInfo.add_quality_att = arena_data.Add_quality_att;
                pvpInfo.add_quality_hp = arena_data.Add_quality_hp;

                pvpInfo.elseCardIDList.Clear();
                foreach (var cid in arena_data.cardIdList)
                {
                    UnityEngine.Debug.Log("Else card ID = " + cid);

                    pvpInfo.elseCardIDList.Add(cid);
                }

                pvpPlayerInfoList.Add(pvpInfo);
            }
            UnityEngine.Debug.Log("=============== SetPVPPlayerInfoData End ===============");
        }

        /// <summary>
        /// Iterates pvpPlayerInfoList, which is null until SetPVPPlayerInfoData has run, so call
        /// this only after a PvP list reply. Returns null when no opponent has that GUID.
        /// </summary>
        public PVPPlayerInfo GetPvPPlayerInfoByGuid(long nGuid)
        {
            foreach (PVPPlayerInfo info in pvpPlayerInfoList)
            {
                if (nGuid == info.nlGUID)
                    return info;
            }
            return null;
        }

        /// <summary>
        /// A shop purchase reply carries the new score, the bag and base data. The bag is rebuilt
        /// first, then the base values are applied.
        /// </summary>
        public void SetPvPShopBuyRetData(game.message.SCPVPShopRet msg)
        {
            nlTotalScore = msg.NScore;
            SetUserBagData(msg.BaseBagData);
            SetUserBaseData(msg.BaseData);
        }

        public void SetPvPShopScore(game.message.SCAskScoreShopFresh msg)
        {
            nlTotalScore = msg.NScore;
        }

        /// <summary>
        /// Clears or creates the rank list first, so an empty reply leaves an empty list rather
        /// than stale entries or null.
        /// </summary>
        public void SetGongFuRankData(game.message.SCGongfuRank data)
        {
            if (gongfuPlayerInfoList == null)
                gongfuPlayerInfoList = new List<GongFuPlayerInfo>();
            else
                gongfuPlayerInfoList.Clear();

            if (data.userInfoList.Count == 0)
                return;

            foreach (var v in data.userInfoList)
            {
                GongFuPlayerInfo info = new GongFuPlayerInfo();
                info.playerName = v.PlayerName;
                info.playerLevel = v.PlayerLevel;
                info.processID = v.GfStoryId;
                info.stepID = v.GfProcessStep;
                info.nTempleID = v.MainCardId;

                gongfuPlayerInfoList.Add(info);
            }
        }

        //副本信息
        public void SetUserDungeonData(game.message.PBUserCopyData msg)
        {
            // Replaces only the server copies. The collections the UI reads change only when
            // UpdateDungeonList copies from these lists.
            activityDungeons.Clear();
            normalDungeons.Clear();

            //副本活动
            foreach (var dungeon in msg.activityCopyList) //副本信息
            {   
                var dungeon_ = new DungeonCollection();
                dungeon_.SetData(dungeon);
                activityDungeons.Add(dungeon_);   
            }
            //普通副本
            foreach (var dungeon in msg.normalCopyList) //副本信息
            {
                var dungeon_ = new Dungeon();
                dungeon_.SetData(dungeon);
                normalDungeons.Add(dungeon_);
            }
        }

        /// <summary>
        /// Copies the login result's type, code and account ID into the ixrinia fields.
        /// </summary>
        public void SetIxriniaLoginData(game.message.SCLoginRet msg)
        {
            this.ixriniaType = msg.Type;
            this.ixriniaCode = msg.RetCode;
            this.ixriniaAccountId = msg.AccountId;
            UnityEngine.Debug.Log("SetIxriniaLoginData(), type = " + this.ixriniaType + ", code = " + this.ixriniaCode + ", accountId = " + this.ixriniaAccountId);
        }

        /// <summary>
        /// The UID is saved to the PlayerPrefs key "PLAYER_UID" only when the return code is 0 and
        /// a UID is present. ixriniaType and ixriniaAccountId are left unchanged.
        /// </summary>
        public void SetIxriniaBindData(game.message.SCBindAccount msg)
        {
            this.ixriniaCode = msg.RetCode;

            if ((msg.Uid != null) && (this.ixriniaCode == 0))
            {
                UnityEngine.PlayerPrefs.SetString("PLAYER_UID", msg.Uid);
            }

            UnityEngine.Debug.Log("SetIxriniaBindData(), type = " + this.ixriniaType + ", code = " + this.ixriniaCode + ", accountId = " + this.ixriniaAccountId);
        }

        /// <summary>
        /// Records the account ID and the new-user flag, registers account info with
        /// AccountManager, and maps the server's finished guide step to the step the client resumes
        /// at.
        /// </summary>
        public void SetLoginData(game.message.SCLoginRet msg)
        {
            accountID = msg.AccountId;
            UnityEngine.Debug.Log("*********    Login receive accountId = " + accountID);
            isNewUser = msg.State == 1;
            if (isNewUser)
            {
                UnityEngine.Debug.Log("*** *** ***    Enter NewUser setting!");
                AccountManager.Instance().m_bIsNewUser = true;
            }

            // With both UID and username, the info becomes the current account. With neither, it
            // becomes the temporary account. With only one of the two, AccountManager is left
            // unchanged.
            if (msg.HasUid && msg.HasUsername)
            {
                AccountInfo info = new AccountInfo();
                info.account = msg.Username;
                info.password = string.Empty;
                info.accountId = msg.AccountId;
                info.rmid = msg.Rmid;
                AccountManager.Instance().CurrentAccountInfo = info;
            }
            if (!msg.HasUid && !msg.HasUsername)
            {
                AccountInfo info = new AccountInfo();
                info.account = string.Empty;
                info.password = string.Empty;
                info.accountId = msg.AccountId;
                info.rmid = msg.Rmid;
                AccountManager.Instance().TempAccountInfo = info;
            }
            UnityEngine.Debug.Log("****** Rmid received ******");

			// Steps 0, COPY_END and STAGE2_END are resumed as they are, and BATTLE3 resumes at
			// COPY. Any other finished step resumes at the enum value one higher. The
			// pre-increment also writes that higher value back into the message's field.
			if (msg.Guide_finished_step == 0 || msg.Guide_finished_step == (int)GuideManager.GUIDE_STEP.COPY_END || msg.Guide_finished_step == (int)GuideManager.GUIDE_STEP.STAGE2_END)
            {
                GuideManager.Instance.currentStep = (GuideManager.GUIDE_STEP)msg.Guide_finished_step;
            }
            else if (msg.Guide_finished_step == (int)GuideManager.GUIDE_STEP.BATTLE3)
            {
                GuideManager.Instance.currentStep = GuideManager.GUIDE_STEP.COPY;
            }
            else
            {
                GuideManager.Instance.currentStep = (GuideManager.GUIDE_STEP)(++msg.Guide_finished_step);
            }

            UnityEngine.Debug.Log("Login guide state:" + GuideManager.Instance.currentStep);
        }

        /// <summary>
        /// Keeps cardBagList in descending quality order by inserting before the first card whose
        /// quality is less than or equal to the new one. For example, qualities [5,3,3] and a new 3
        /// give [5,3(new),3,3]. A card lower than all others is appended.
        /// </summary>
        public void AddCardToBag(UserCardItem newCard)
        {
            if (cardBagList.Count == 0)
            {
                cardBagList.Add(newCard);
                return;
            }
            else
            {
                for (int i = 0; i < cardBagList.Count; i++)
                {
                    if (newCard.quality >= cardBagList[i].quality)
                    {
                        cardBagList.Insert(i, newCard);
                        return;
                    }
                }
                cardBagList.Add(newCard);
            }
        }
        
        public void RemoveCardByID(int id)
        {
        }

        /// <summary>
        /// Copies play counts and star numbers from the server lists into the matching dungeons of
        /// the collection lists, then re-sorts and refreshes state for the chosen type. NORMAL uses
        /// the normal lists, and every other type uses the activity lists.
        /// </summary>
        public void UpdateDungeonList(DungeonType type)
        {
            UnityEngine.Debug.Log("===================== UpdateDungeonList =====================");
            if (type == DungeonType.NORMAL)
            {
                UnityEngine.Debug.Log("Dungeon type = " + DungeonType.NORMAL);
                int j = 0;
                UnityEngine.Debug.Log("normalDungeons count = " + normalDungeons.Count);
                foreach (var dungeon in normalDungeons)
                {

                    j++;
                    // A dungeon ID of -1 has no match to update.
                    if (dungeon.dungeonID == -1)
                        continue;

                    int f = 0;

                    // Dungeon IDs are searched across all collections. The inner break ends the
                    // dungeon scan and isbreak ends the collection scan, so only the first
                    // matching dungeon is updated.
                    foreach (var stage in normalDungeonCollections)
                    {
                        f++;
                        bool isbreak = false;
                        foreach (var s in stage.Dungeons)
                        {
                            if (dungeon.dungeonID == s.dungeonID)
                            {
                                s.count = dungeon.count;
                                s.starNumber = dungeon.starNumber;
                                
                                isbreak = true;
                                break;
                            }
                        }
                        if (isbreak)
                            break;
                    }
                }
            }
            else
            {
                UnityEngine.Debug.Log("Dungeon type is not " + DungeonType.NORMAL);
                // Activity collections are matched by collection ID. The open and close times and
                // each dungeon's counts and stars are copied, and the break moves on after the
                // first matching collection.
                foreach (var stage in activityDungeons)
                {
                    foreach (var s in activityDungeonCollections)
                    {
                        if (stage.DungeonCollectionId == s.DungeonCollectionId)
                        {
                            s.startTime = stage.startTime;
                            s.clostTime = stage.clostTime;
                            foreach (var dungeon  in stage.Dungeons)
                            {
                                foreach (var sdungeon2 in s.Dungeons)
                                {
                                    if (sdungeon2.dungeonID == dungeon.dungeonID)
                                    {
                                        sdungeon2.count = dungeon.count;
                                        sdungeon2.starNumber = dungeon.starNumber;
                                        UnityEngine.Debug.Log("sdungeon2.count~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~" + sdungeon2.count);
                                        break;
                                    }
                                   
                                }
                            }
                            break;
                        }
                    }
                }
            }

            // Runs after the copy so that sorting and UpdateState see the new counts and stars.
            UpdateDungeonState(type);
            UnityEngine.Debug.Log("===================== UpdateDungeonList End =====================");
        }

        /// <summary>
        /// Sorts the chosen collection list by the table's DungeonOrder and then lets each
        /// collection recompute its own state.
        /// </summary>
        private void UpdateDungeonState(DungeonType type)
        {
            if (type == DungeonType.NORMAL)
            {
                normalDungeonCollections.Sort(SortDungeonCollection);

                foreach (var d in normalDungeonCollections)
                {
                    d.UpdateState();
                }
            }
            else
            {
                activityDungeonCollections.Sort(SortDungeonCollection);

                foreach (var d in activityDungeonCollections)
                {
                    d.UpdateState();
                }
            }
        }

        /// <summary>
        /// Orders collections by DungeonOrder, ascending. List.Sort is not stable, so collections
        /// with equal order may swap places.
        /// </summary>
        private static int SortDungeonCollection(DungeonCollection m1, DungeonCollection m2)
        {
            return m1.tblDungeon.DungeonOrder.CompareTo(m2.tblDungeon.DungeonOrder);
        }

        /// <summary>
        /// Accepts slot indexes 0 to 5. Before placing the card it clears the card from slots 0 to
        /// 4 wherever it already sits, so moving a card within those slots leaves no copy behind.
        /// </summary>
        public void SetBattleCard(int index, int cardID)
        {
            if (index >= 0 && index <= 5)
            {
                //设置阵容中的卡牌不会重复上阵
                for (int i = 0; i < 5; i++)
                {
                    if (cardID == battleArray[i])
                    {
                        battleArray[i] = -1;
                    }
                }
                battleArray[index] = cardID;
            }
        }

        /// <summary>
        /// Clears every one of slots 0 to 4 that holds the card; slot 5 is not checked.
        /// </summary>
        public void RemoveBattleCardByID(int cardID)
        {
            for (int i = 0; i < 5; i++)
            {
                if (cardID == battleArray[i])
                {
                    battleArray[i] = -1;
                }
            }
        }

        //战斗数据
        public void SetBattleData(game.message.SCBattleData data)
        {
            // These four setters pass the battle message to battleData, which parses it.
            battleData.SetBattleData(data);
        }

        public void SetPVPBattleData(game.message.SCPVPBattleData data)
        {
            battleData.SetPVPBattleData(data);
        }

        public void SetDominationBattleData(game.message.SCDominnationBattle data)
        {
            battleData.SetDominationBattleData(data);
        }

        public void SetGongfuBattleData(game.message.SCGongfuBattle data)
        {
            battleData.SetGongfuBattleData(data);
        }

        /// <summary>
        /// A Result of 0 is success. Base data is applied with mode 1 so that the BATTLE4 guide
        /// rule can fire, and dungeon data is applied only when present.
        /// </summary>
        public void SetClearBattleData(game.message.SCClearBattleData data)
        {
            if (data.Result == 0)
            {
                if (data.HasBaseData)
                {
                    SetUserBaseData(data.BaseData, 1);
                }

                if (data.HasCopyData)
                {
                    SetUserDungeonData(data.CopyData);
                }
            }
            else
            {
                UnityEngine.Debug.LogError("SetClearBattleData(), result failed!");
            }
        }

        /// <summary>
        /// Load, change, save: it reads the saved line-up, clears the friend slot only when a saved
        /// state existed, and writes back. Saving sets "SetState" to 1 even when nothing had been
        /// saved before.
        /// </summary>
        public void RemoveFriendFromBattleArray()
        {
            LoadbattleArray();
            if (CheckSetState())
            {
                if (nfightFriendPos >= 0)
                    battleArray[nfightFriendPos] = -1;
            }
            SavebattleArray();
        }

        /// <summary>
        /// When "SetState" is above 0, the six slots are read from the keys "0" to "5". Otherwise
        /// every slot and the friend position are reset to -1. PlayerPrefs.GetInt returns 0 for a
        /// key that does not exist, so a fresh install takes the reset branch.
        /// </summary>
        public void LoadbattleArray()
        {
            nSetState = PlayerPrefs.GetInt("SetState");
            UnityEngine.Debug.Log("nSetState: " + nSetState);
            nfightFriendPos = PlayerPrefs.GetInt("fightFriendPos");
            if (CheckSetState())
            {
                for (int i = 0; i < 6; i++)
                {
                    battleArray[i] = PlayerPrefs.GetInt(i.ToString());
                    UnityEngine.Debug.Log("LoadbattleArray(): = " + battleArray[i]);
                }
            }
            else
            {
                for (int i = 0; i < 6; i++)
                {
                    battleArray[i] = -1;
                    UnityEngine.Debug.Log("LoadbattleArray(): = " + battleArray[i]);
                }
                nfightFriendPos = -1;
                UnityEngine.Debug.Log("LoadbattleArray(): = " + nfightFriendPos);
            }
        }
        
        /// <summary>
        /// Writing -1 to "SetState" makes CheckSetState false, so the next LoadbattleArray ignores
        /// the slot keys and starts from an empty line-up.
        /// </summary>
        public void ClearBattleArraySet()
        {
            PlayerPrefs.SetInt("SetState", -1);
            PlayerPrefs.SetInt("fightFriendPos", -1);
            for (int i = 0; i < 6; i++)
            {
                PlayerPrefs.SetInt(i.ToString(), -1);
            }
        }
        
        /// <summary>
        /// Marks the line-up as saved and stores each slot. The long card IDs are cast to int for
        /// PlayerPrefs.
        /// </summary>
        public void SavebattleArray()
        {
            PlayerPrefs.SetInt("SetState", 1);
            PlayerPrefs.SetInt("fightFriendPos", nfightFriendPos);
            for (int i = 0; i < 6; i++)
            {
                PlayerPrefs.SetInt(i.ToString(), (int)battleArray[i]);
            }
        }
        
        /// <summary>
        /// Returns true only when nSetState is above 0. Both the unsaved value 0 and the cleared
        /// value -1 count as no saved line-up.
        /// </summary>
        public bool CheckSetState()
        {
            if (nSetState > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reconciles the saved line-up with the current team. It drops cards no longer in the
        /// team, except in the friend slot, then sets or clears the friend slot, then fills team
        /// members still missing into free slots, and finally saves. It reads nfightFriendPos and
        /// the mode flags through GetMe(), the shared instance.
        /// </summary>
        public void RefreshBattleArray()
        {
            LoadbattleArray();
            bool bTeamArrayEmpty = true;
            for (int i = 0; i < 5; i++)
            {
                // The team counts as non-empty once any slot holds an ID above 0.
                if (teamMemberArray[i] > 0)
                {
                    bTeamArrayEmpty = false;
                    break;
                }
            }

            if (!bTeamArrayEmpty)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (battleArray[i] != -1)
                    {
                        UnityEngine.Debug.Log("!!!!!!!!!!!!!bTeamArrayEmpty");
                        bool bBack = false;
                        for (int j = 0; j < 5; j++)
                        {
                            if (battleArray[i] == teamMemberArray[j])
                            {
                                bBack = true;
                                break;
                            }
                        }

                        // A slot whose card is not a team member is emptied unless it is the
                        // friend's slot, so the friend's card survives this pass.
                        if (!bBack && i != Obj_MyselfPlayer.GetMe().nfightFriendPos)
                        {
                            battleArray[i] = -1;
                        }
                    }
                }
            }
            // The friend slot gets the assist friend's card only outside PvP, control-world and
            // gongfu modes. In those modes, or with no assist friend, the slot is set to -1.
            if(!Obj_MyselfPlayer.GetMe().bInPvP && 
                !Obj_MyselfPlayer.GetMe().bInControlWorld &&
                !Obj_MyselfPlayer.GetMe().bInGongfu && 
                Obj_MyselfPlayer.GetMe().currentAssistFriend != null && Obj_MyselfPlayer.GetMe().nfightFriendPos >= 0)
            {
                battleArray[Obj_MyselfPlayer.GetMe().nfightFriendPos] = Obj_MyselfPlayer.GetMe().currentAssistFriend.cardGuiId;
                UnityEngine.Debug.Log("RefreshBattleArray(): = battleArray[Obj_MyselfPlayer.GetMe().nfightFriendPos]" + battleArray[Obj_MyselfPlayer.GetMe().nfightFriendPos]);
            }
            else if (Obj_MyselfPlayer.GetMe().nfightFriendPos >= 0)
            {
                battleArray[Obj_MyselfPlayer.GetMe().nfightFriendPos] = -1;
                UnityEngine.Debug.Log("RefreshBattleArray(): = battleArray[Obj_MyselfPlayer.GetMe().nfightFriendPos]" + battleArray[Obj_MyselfPlayer.GetMe().nfightFriendPos]);
            }
            
            // For each team member not yet in the line-up, the first empty slot other than the
            // friend slot receives it. For example, with team [11,12,-1,-1,-1], line-up
            // [11,-1,-1,-1,-1,-1] and friend slot 1, card 12 goes to slot 2. If no slot is free,
            // the member is left out.
            for (int i = 0; i < 5; i++)
            {
                if (teamMemberArray[i] != -1)
                {
                    bool bBack = false;
                    for (int j = 0; j < 6; j++)
                    {
                        if (battleArray[j] == teamMemberArray[i])
                        {
                            bBack = true;
                            break;
                        }
                    }
                    if (!bBack)
                    {
                        for (int j = 0; j < 6; j++)
                        {
                            UnityEngine.Debug.Log(Obj_MyselfPlayer.GetMe().nfightFriendPos);
                            if (battleArray[j] == -1 && j != Obj_MyselfPlayer.GetMe().nfightFriendPos)
                            {
                                battleArray[j] = teamMemberArray[i];
                                break;
                            }
                            
                        }
                    }
                }
            }
            UnityEngine.Debug.Log("I'm operator team!!!!!!");
            SavebattleArray();
        }

        public void GetReviveCostMoney()
        {
        }

        /// <summary>
        /// Snapshots stats before a battle so they can be compared with the results afterwards.
        /// lastPower is the experience table's IDPhysicalValue for the current level, not the
        /// current power.
        /// </summary>
        public void SetBattleBeforeDate()
        {
            lastLevel = level;
            lastPower = TableManager.GetIdexperienceByID(GetMe().level).IDPhysicalValue;
            lastLeaderShip = leadership;
            lastHero = bagMax;
            lastFriend = friendNumMax;
            lastExp = exp;      
        }

        /// <summary>
        /// Clears the PvP and domination flags and the enemy identity once a battle ends.
        /// </summary>
        public void OnBattleEnd()
        {
            isDominationBattle = false;
            isPVPBattle = false;
            enemyGUID = -1;
            enemyName = string.Empty;
        }

        /// <summary>
        /// Success here is Combine_result == 1, unlike the Result == 0 used by other handlers. On
        /// success the base values are applied first and then the bag.
        /// </summary>
        public void SetCardCombingData(game.message.SCCardCombiningRet data)
        {
            if (data.Combine_result == 1)
            {
                SetUserBaseData(data.BaseData);
                SetUserBagData(data.BagData);
            }
            else
            {

                Module.Log.LogModule.ErrorLog("setCardCombingData(), card combine failed!");
            }
        }

        /// <summary>
        /// Clears all selections of the upgrade, evolution and strengthen flows so the next flow
        /// starts with no hero and no material chosen.
        /// </summary>
        public void ResetCultivateData()
        {
            //选中了哪种养成方式（进化或升级）
            curCultivateType = CultivateType.UNKNOWN;
            //前往结果界面的方式（进化或升级完成后）
            isSelectHero = true;
            //前往xxx板式，把相应的卡牌塞到相应位置
            updateHeroItem = null;
            for (int i = 0; i < 6; i++)
            {
                updateMaterialItems[i] = null;
            }

            evolutionHeroItem = null;
            for (int i = 0; i < 5; i++)
            {
                evolutionMaterialItems[i] = null;
            }

            strengthenHeroItem = null;
        }

        /// <summary>
        /// Success is Evolve_result == 1. Unlike combining, the bag is rebuilt before the base
        /// values.
        /// </summary>
        public void SetCardEvolutionData(game.message.SCCardEvolveRet data)
        {
            if (data.Evolve_result == 1)
            {
                SetUserBagData(data.BagData);

                SetUserBaseData(data.BaseData);
            }
            else
            {
                Module.Log.LogModule.ErrorLog("SetCardEvolutionData(), card evolution failed!");
            }
        }

        /// <summary>
        /// Sets the friend cap from friends_max and rebuilds friendsList from the reply's entries.
        /// </summary>
        public void setFriendsData(game.message.SCFriendsList data , int friends_num, int friends_max)
        {
            friendNumMax = friends_max;

            friendsList.Clear();
            
            foreach (var friend in data.friendsListList)
            {
                var friend_ = new UserFriend(friend);
                friendsList.Add(friend_);
            }
        }

        /// <summary>
        /// Each search replaces the previous result with a new UserFriend built from the reply.
        /// </summary>
        public void setSearchResult(game.message.SCSearchFriend data)
        {
            friendSearchResult = null;
            friendSearchResult = new UserFriend(data.Friend_info);
            
        }

        /// <summary>
        /// Marks every friend entry with the given GUID as no longer able to receive power; the
        /// loop does not stop at the first match.
        /// </summary>
        public void giveFriendPower(game.message.SCGiveFriendPower data)
        {
            foreach (var friend in GetMe().friendsList)
            {
                if (data.Friend_guid == friend.guid)
                {
                    friend.canGivePower = false;
                }
            }
            

        }

        /// <summary>
        /// Takes the new power total from the server, marks the matching friends as already
        /// collected, and asks the object tagged "MainController" to refresh its player display.
        /// </summary>
        public void getFriendPower(game.message.SCGetFriendPower data)
        {
            power = data.New_power_num;
            foreach (var friend in GetMe().friendsList)
            {
                if (data.Friend_guid == friend.guid)
                {
                    friend.canGetPower = false;
                }
            }
            UnityEngine.GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
            
        }
        
        /// <summary>
        /// States 2 and 3 both show tip 147; any other state shows nothing.
        /// </summary>
        public void addFriend(game.message.SCADDFriend data)
        {
            if (data.State == 2)
                TipsManager.showMessageByID(147);
            if (data.State == 3)
                TipsManager.showMessageByID(147);
        }

        /// <summary>
        /// Removes only the first friend whose GUID matches. An unknown GUID changes nothing.
        /// </summary>
        public void deleteFriend(game.message.SCDeleteFriend data)
        {
            UserFriend f = null;
            foreach (var i in friendsList)
            {
                if (i.guid ==data.Friend_guid)
                {
                    f = i;
                    break;
                }
            }
            
            if (f!= null)
            {
                friendsList.Remove(f);
            }
        }

        /// <summary>
        /// Replaces the assist list in full with one AssistFriend per entry in the reply.
        /// </summary>
        public void setAssistanceList(game.message.SCGetRandomAssistanceList data)
        {
            AssistanceList.Clear();
            UnityEngine.Debug.Log("assistanceListListCount=" + data.assistanceListList.Count);
            foreach (var assistance in data.assistanceListList)
            {
                var assistanceFriend = new AssistFriend(assistance);
                AssistanceList.Add(assistanceFriend);
            }
        }

        /// <summary>
        /// Removes each sold card by GUID. When a GUID is not in the bag, card stays null and
        /// Remove(null) finds nothing, so the call is harmless. The money total is then taken from
        /// the server.
        /// </summary>
        public void setSellCard(game.message.SCSellCard data)
        {

            foreach (var guid in data.card_guidList)
            {
                UserCardItem card = null;
                foreach (var i in cardBagList)
                {
                    if (i.cardID == guid)
                    {
                        card = i;
                        break;
                    }
                }
                cardBagList.Remove(card);
            }
            money = data.New_money;

            UnityEngine.Debug.Log("New Money:" + money);
        }

        #region task
        /// <summary>
        /// Rebuilds the task list. Tasks whose template is missing from the quest table are
        /// skipped, and the rest get title, goal and rewards from the template.
        /// </summary>
        public void setTaskData(game.message.SCTaskList data)
        {
            taskList.Clear();

            foreach (var pbTask in data.pbTaskList)
            {
                var questTemplet = TableManager.GetQuestByID(pbTask.Templet_id);
                if (questTemplet != null)
                {
                    var newTask = new UserTask(pbTask);
                    newTask.taskType = questTemplet.QuestType;
                    newTask.title = questTemplet.Name;
                    newTask.request = questTemplet.QuestValue;
                    newTask.gold = questTemplet.RewardGold;
                    newTask.dollar = questTemplet.RewardDollar;
                    newTask.propID = questTemplet.RewardID;
                    newTask.power = questTemplet.RewardPower;

                    // Tasks in state 1 go to the front once the list is non-empty. The first task
                    // is added at index 0 either way, and later state-1 tasks land ahead of
                    // earlier ones, so they end up in reverse arrival order.
                    if (newTask.state == 1 && taskList.Count > 0)
                    {
                        taskList.Insert(0, newTask);
                    }
                    else
                    {
                        taskList.Add(newTask);
                    }
                }
            }
        }

        /// <summary>
        /// Base data is always applied. The bag is rebuilt only when the reply lists at least one
        /// card or item, so a reward with no bag content keeps the current bag.
        /// </summary>
        public void setFinishTask(game.message.SCFinishTask data)
        {
            SetUserBaseData(data.BaseData, 0);

            if (data.BagData.cardInfoCount != 0 ||
               data.BagData.itemInfoCount != 0)
            {
                SetUserBagData(data.BagData);
            }
        }

		/// <summary>
		/// Each overload takes a different product-list reply type and rebuilds purchaseInfoList in
		/// the same way, one PurchaseInfo per product.
		/// </summary>
		public void setPurchaseInfoData(game.message.SCProductList data)
		{
			purchaseInfoList.Clear();

			foreach (var pbcachet in data.productList)
			{
				var pInfo = new PurchaseInfo(pbcachet);
				purchaseInfoList.Add(pInfo);
			}
		}

        public void setPurchaseInfoData(game.message.SC30038 data)
        {
            purchaseInfoList.Clear();

            foreach (var pbcachet in data.productList)
            {
                var pInfo = new PurchaseInfo(pbcachet);
                purchaseInfoList.Add(pInfo);
            }
        }

        public void setPurchaseInfoData(game.message.SC30040 data)
        {
			purchaseInfoList.Clear();
			foreach (var pbcachet in data.productList)
			{
				var pInfo = new PurchaseInfo(pbcachet);
				purchaseInfoList.Add(pInfo);
			}
		}

        public void setPurchaseInfoData(game.message.SC91ProductList data)
        {
            purchaseInfoList.Clear();
            foreach (var pbcachet in data.productList)
            {
                var pInfo = new PurchaseInfo(pbcachet);
                purchaseInfoList.Add(pInfo);
            }
        }

        public void setPurchaseInfoData(game.message.SC360ProductList data)
        {
            purchaseInfoList.Clear();
            foreach (var pbcachet in data.productList)
            {
                var pInfo = new PurchaseInfo(pbcachet);
                purchaseInfoList.Add(pInfo);
            }
        }

        public void setPurchaseInfoData(game.message.SCAliProductList data)
        {
            purchaseInfoList.Clear();
            foreach (var pbcachet in data.productList)
            {
                var pInfo = new PurchaseInfo(pbcachet);
                purchaseInfoList.Add(pInfo);
            }
        }
        #endregion

        #region mail
        /// <summary>
        /// Mail of type 2 goes to the front once the list is non-empty, using the same insert-at-0
        /// rule as setTaskData, so several type-2 mails end up in reverse arrival order.
        /// </summary>
        public void setMailList(game.message.SCMailList data)
        {
            mailList.Clear();

            foreach (var pbMail in data.pbMailList)
            {
                var newMail = new MailInfo(pbMail);
                UnityEngine.Debug.Log("mailList.Count: " + mailList.Count);
                if (newMail.mailType == 2 && mailList.Count > 0)
                {
                    mailList.Insert(0, newMail);
                }
                else
                {
                    mailList.Add(newMail);
                }
            }

            mailIsFull = data.Isfull;
            friendMailIsFull = data.FriendIsfull;
            UnityEngine.Debug.Log("get mail list end");
        }

        /// <summary>
        /// Same rule as setFinishTask: base data always, bag data only when the reply lists cards
        /// or items.
        /// </summary>
        public void receiveGoods(game.message.SCMailSystem data)
        {
            SetUserBaseData(data.BaseData, 0);

            if (data.BagData.cardInfoCount != 0 ||
               data.BagData.itemInfoCount != 0)
            {
                SetUserBagData(data.BagData);
            }
        }

        #endregion

        //升级物推荐
        public bool ChangeHeroInfoState(int cardTemplateID, int state)
        {
            // Raises the state of the first hero with this template, and only when the new state
            // is higher. Returns true only when that raise was to state 2. For example, a hero at
            // 1 given 2 returns true; a hero already at 2 given 2 is unchanged and returns false.
            bool b = false;
            for (int i = 0; i < heroList.Count; i++)
            {
                if (heroList[i].templateId == cardTemplateID && state > heroList[i].state)
                {
                    heroList[i].state = state;
                    if (state == 2)
                    {
                        b = true;
                    }
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// A Result of 0 applies bag, base and dungeon data and then refreshes the main display.
        /// Any other result is only logged.
        /// </summary>
        public void GMCommand(game.message.SCGMcmds data)
        {
            if (data.Result == 0)
            {
                SetUserBagData(data.BagData);
                SetUserBaseData(data.BaseData, 0);
                SetUserDungeonData(data.CopyData);
                UnityEngine.GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
            }
            else
            {
                Module.Log.LogModule.ErrorLog("GMCommand(), gm command failed!");
            }
        }

        /// <summary>
        /// Applies the base and bag data, then replaces lotteryTempletIDs with the template IDs
        /// drawn.
        /// </summary>
        public void setLotteryData(game.message.SCGambleRet data)
        {
            SetUserBaseData(data.BaseData,0);
            SetUserBagData(data.BagData);
            lotteryTempletIDs.Clear();
            foreach(var v in data.templateIDList)
            {
                lotteryTempletIDs.Add(v);
            }
        }

        public void setLotteryByMoneyData(game.message.SCchouka data)
        {
            // Unlike setLotteryData, base and bag are applied only when present. The drawn
            // templates always replace the list.
            if (data.HasBaseData)
                SetUserBaseData(data.BaseData, 0);
            if (data.HasBagData)
                SetUserBagData(data.BagData);

            lotteryTempletIDs.Clear();

            foreach (var v in data.templateIDList)
            {
                lotteryTempletIDs.Add(v);
            }
        }

        /// <summary>
        /// A free draw yields a single template, so the list ends with exactly one ID.
        /// </summary>
        public void setFreeLotteryData(game.message.SCRandomCardFree data)
        {
			SetUserBaseData(data.BaseData,0);
            SetUserBagData(data.BagData);
            lotteryTempletIDs.Clear();
            lotteryTempletIDs.Add(data.TemplateID);
        }

        /// <summary>
        /// Slot 0 of the team is the leader; the result is -1 when that slot is empty.
        /// </summary>
        public long GetTeamLeaderCardID()
        {
            return teamMemberArray[0];
        }

        /// <summary>
        /// Counts team slots holding an ID of 0 or above, so every slot that is not -1 is counted.
        /// </summary>
        public int GetTeamFightNum()
        {
            int teamArrayLength = teamMemberArray.Length;
            int notFightCardCount = 0;
            for (int i = 0; i < teamArrayLength; i++)
            {
                if (teamMemberArray[i] < 0)
                {
                    continue;
                }
                else
                {
                    notFightCardCount++;
                }
            }
            return notFightCardCount;
        }

        /// <summary>
        /// Sums a fight value over the bag cards that are in the team. Each card's opened fates add
        /// percentage bonuses to hp, attack and defence, and the card also gets a
        /// level-times-star-factor term.
        /// </summary>
        public int GetFightValue()
        {
            var cardList = Obj_MyselfPlayer.GetMe().cardBagList;
            int fight_val = 0;
            for (int i = 0; i < cardList.Count; i++)
            {
                for (int j = 0; j < Obj_MyselfPlayer.GetMe().teamMemberArray.Length; j++)
                {
                    if (cardList[i].cardID == Obj_MyselfPlayer.GetMe().teamMemberArray[j])
                    {
                        int skill_att = 0;
                        int skill_def = 0;
                        int skill_hp = 0;
                        // Checks fate indexes 0 to 4. IsCardOpenedFate reports each fate's type
                        // and value through the ref parameters, and the values of opened fates are
                        // summed by type.
                        for (int k = 0; k != 5; ++k)
                        {
                            CardFateType cardFateType = CardFateType.FATE_NONE;
                            int cardFateTypeValue = 0;
                            bool isCardOpenedFate = cardList[i].IsCardOpenedFate(k, ref cardFateType, ref cardFateTypeValue);
                            if (isCardOpenedFate == true)
                            {
                                switch (cardFateType)
                                {
                                case CardFateType.FATE_GONGJI:
                                    skill_att += cardFateTypeValue;
                                    break;
                                case CardFateType.FATE_FANGYU:
                                    skill_def += cardFateTypeValue;
                                    break;
                                case CardFateType.FATE_HP:
                                    skill_hp += cardFateTypeValue;
                                    break;
                                }
                            }
                        }

                        //因为计算时候要求两边的变量前后一致,导致有舍弃小数位的情况
                        int hp = cardList[i].GetHp() * (1 + skill_hp / 100);
                        int atk = cardList[i].GetAttack() * (1 + skill_att / 100);
                        int def = cardList[i].GetDefence() * (1 + skill_def / 100);
                        // The bonus percentage goes through integer division, so only whole
                        // hundreds count. For example, hp 2000 with skill_hp 150 gives
                        // 2000*(1+1)=4000, and with skill_hp 50 stays 2000. The stat sum is then
                        // divided by 100, again in integers.
                        fight_val += (hp + atk + def) / 100 + cardList[i].level * UserCardItem.startFactor[cardList[i].quality];
                        break;
                    }
                }
            }
            return fight_val;
        }

        /// <summary>
        /// Treats d as seconds since the Unix epoch, converted to local time first. It also stores
        /// the result in dtServerTime, so calling it changes the shared server time.
        /// </summary>
        public System.DateTime ConvertIntDateTime(double d)
        {
            dtServerTime = System.DateTime.MinValue;
            System.DateTime dtResult;
            System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            dtResult = time.AddSeconds(d);
            dtServerTime = dtResult;
            return dtResult;
        }

        /// <summary>
        /// Blanks the in-memory receipt only; the stored copy is untouched until
        /// RemoveLocalReceipt.
        /// </summary>
        public void ResetMemReceipt()
        {
            mReceiptInfo.orderID = string.Empty;
            mReceiptInfo.productID = string.Empty;
            mReceiptInfo.userID = string.Empty;
            mReceiptInfo.productName = string.Empty;
            mReceiptInfo.price = 0;
            mReceiptInfo.goodsID = 0;
            mReceiptInfo.zoneID = 0;
        }

        /// <summary>
        /// Each field is read under the key account ID + server ID + field name, with the platform
        /// name as scope. The same shared mReceiptInfo object is filled and returned.
        /// </summary>
        public ReceiptInfo GetLocalReceipt()
        {
            string accountId = PlayerAccountManager.Instance().AccountID;
            string serverId = PlayerAccountManager.Instance().LastServerID;
            string platformName = PlatfomDefine.Instance().GetPlatformName();
            mReceiptInfo.orderID = PlayerPrefsX.GetStringByScope(accountId + serverId + "order_ID", platformName);
            mReceiptInfo.productID = PlayerPrefsX.GetStringByScope(accountId + serverId + "product_ID", platformName);
            mReceiptInfo.productName = PlayerPrefsX.GetStringByScope(accountId + serverId + "product_Name", platformName);
            mReceiptInfo.userID = PlayerPrefsX.GetStringByScope(accountId + serverId + "user_ID", platformName);
            mReceiptInfo.price = PlayerPrefsX.GetIntByScope(accountId + serverId + "price", platformName);
            mReceiptInfo.goodsID = PlayerPrefsX.GetIntByScope(accountId + serverId + "goods_ID", platformName);
            mReceiptInfo.zoneID = PlayerPrefsX.GetIntByScope(accountId + serverId + "zone_ID", platformName);
            return mReceiptInfo;
        }

        /// <summary>
        /// Uses the same key and scope layout as GetLocalReceipt, so a saved receipt reads back
        /// only under the same account, server and platform.
        /// </summary>
        public void SaveLocalReceipt(ReceiptInfo receiptInfo)
        {
            string accountId = PlayerAccountManager.Instance().AccountID;
            string serverId = PlayerAccountManager.Instance().LastServerID;
            string platformName = PlatfomDefine.Instance().GetPlatformName();
            PlayerPrefsX.SetStringByScope(accountId + serverId + "order_ID", platformName, receiptInfo.orderID);
            PlayerPrefsX.SetStringByScope(accountId + serverId + "product_ID", platformName, receiptInfo.productID);
            PlayerPrefsX.SetStringByScope(accountId + serverId + "product_Name", platformName, receiptInfo.productName);
            PlayerPrefsX.SetStringByScope(accountId + serverId + "user_ID", platformName, receiptInfo.userID);
            PlayerPrefsX.SetIntByScope(accountId + serverId + "price", platformName, receiptInfo.price);
            PlayerPrefsX.SetIntByScope(accountId + serverId + "goods_ID", platformName, receiptInfo.goodsID);
            PlayerPrefsX.SetIntByScope(accountId + serverId + "zone_ID", platformName, receiptInfo.zoneID);
        }

        /// <summary>
        /// Deletes each receipt field by a single key that appends the platform name to account ID
        /// + server ID + field name.
        /// </summary>
        public void RemoveLocalReceipt()
        {
            string accountId = PlayerAccountManager.Instance().AccountID;
            string serverId = PlayerAccountManager.Instance().LastServerID;
            string platformName = PlatfomDefine.Instance().GetPlatformName();
            PlayerPrefsX.DeleteByKey(accountId + serverId + "order_ID" + platformName);
            PlayerPrefsX.DeleteByKey(accountId + serverId + "product_ID" + platformName);
            PlayerPrefsX.DeleteByKey(accountId + serverId + "product_Name" + platformName);
            PlayerPrefsX.DeleteByKey(accountId + serverId + "user_ID" + platformName);
            PlayerPrefsX.DeleteByKey(accountId + serverId + "price" + platformName);
            PlayerPrefsX.DeleteByKey(accountId + serverId + "goods_ID" + platformName);
            PlayerPrefsX.DeleteByKey(accountId + serverId + "zone_ID" + platformName);
        }

        /// <summary>
        /// Allows a new purchase only when no order ID is stored for this account, server and
        /// platform, so a saved receipt blocks further buys until it is removed.
        /// </summary>
        public bool CanBuy()
        {
            string accountId = PlayerAccountManager.Instance().AccountID;
            string serverId = PlayerAccountManager.Instance().LastServerID;
            string platformName = PlatfomDefine.Instance().GetPlatformName();
            string orderID = PlayerPrefsX.GetStringByScope(accountId + serverId + "order_ID", platformName);
            if (string.IsNullOrEmpty(orderID))
            {
                mCanBuyProduct91 = true;
            }
            else
            {
                mCanBuyProduct91 = false;
            }
            return mCanBuyProduct91;
        }

        /// <summary>
        /// Whole seconds from the Unix epoch to dtServer, with no time-zone conversion and any
        /// fraction truncated. For example, a moment one day and 30 seconds after the epoch gives
        /// 86430.
        /// </summary>
        public long ConverTo1970Second(DateTime dtServer)
        {
            DateTime epochStartTime = new DateTime(1970, 1, 1);
            TimeSpan forServerTime = dtServer - epochStartTime;
            long gotTime2TenthousandthSecond = forServerTime.Ticks / TimeSpan.TicksPerSecond;
            return gotTime2TenthousandthSecond;
        }

        /// <summary>
        /// Rebuilds openedYuanList from the team. For each team card's fate group it checks up to
        /// five yuan entries, and a yuan counts as opened when every card it lists is among the
        /// team's templates.
        /// </summary>
        public void CalculateFateList()
        {
            openedYuanList.Clear();
            UnityEngine.Debug.Log("openedYuanList count: " + openedYuanList.Count);
            // Holds the template ID of each team slot. It stays -1 for an empty slot or for a team
            // ID that has no card in the bag.
            int[] tempOpenedYuanCardCount = new int[5] { -1, -1, -1, -1, -1 };
            for (int i = 0; i != 5; ++i)
            {
                if (teamMemberArray[i] != -1)
                {
                    foreach (var card in cardBagList)
                    {
                        if (teamMemberArray[i] == card.cardID)
                        {
                            tempOpenedYuanCardCount[i] = card.templateID;
                            break;
                        }
                    }
                }
                else
                {
                    tempOpenedYuanCardCount[i] = -1;
                }
            }

            for (int k = 0; k != 5; ++k)
            {

                if (tempOpenedYuanCardCount[k] != -1)
                {
                    // A fate group of -1 means the card has no fates to check.
                    int cardFateGroupId = TableManager.GetCardByID(tempOpenedYuanCardCount[k]).Fategroup;
                    if (cardFateGroupId != -1)
                    {
                        for (int fateGroupIndex = 0; fateGroupIndex != 5; ++fateGroupIndex)
                        {
                            int yuanId = TableManager.GetFategroupByID(cardFateGroupId).GetFateIndexbyIndex(fateGroupIndex);
                            if (yuanId != -1)
                            {
                                // One entry per card listed by the yuan: 1 when the card is in the
                                // team, 0 when it is not, and -1 for positions after the list
                                // ends, which the opened check does not count against it.
                                int[] tempYuanCardCount = new int[4] { -1, -1, -1, -1 };
                                for (int cardYuanIndex = 0; cardYuanIndex != 4; ++cardYuanIndex)
                                {
                                    int yuanCardId = TableManager.GetYuanByID(yuanId).GetCardIdbyIndex(cardYuanIndex);
                                    if (yuanCardId != -1)
                                    {
                                        // The entry is set to 0 on each non-matching team template
                                        // and to 1 on a match, then the loop stops, so a match
                                        // anywhere in the team leaves 1.
                                        foreach (int id in tempOpenedYuanCardCount)
                                        {
                                            if (id == yuanCardId)
                                            {
                                                tempYuanCardCount[cardYuanIndex] = 1;
                                                break;
                                            }
                                            else
                                            {
                                                tempYuanCardCount[cardYuanIndex] = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                // Opened only if no listed card was missing. A yuan whose first
                                // card ID is -1 leaves all entries at -1 and so counts as opened.
                                bool isOpenedYuan = true;
                                foreach (var i in tempYuanCardCount)
                                {
                                    if (i == 0)
                                    {
                                        isOpenedYuan = false;
                                        break;
                                    }
                                }
                                if (isOpenedYuan == true)
                                {
                                    openedYuanList.Add(yuanId);
                                    UnityEngine.Debug.Log("openedYuanList count: " + openedYuanList.Count);
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
