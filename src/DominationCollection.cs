/*
 * Runs a multi-step activity screen as a small state machine, where each ProcessType value leads
 * through Refreash to a Show method that switches one of seven panel GameObjects on and fills it,
 * often inside a network callback. Awake sorts every domination location table row into the
 * player's one-, two- and three-star lists, and UpdateChallengeData later searches those lists for
 * the team IDs the server sends back. Start and OnBeginClick choose the first step from flags on
 * the ActivityDominationManager singleton. Bonus, challenge and rank actions change step only by
 * calling SwitchProcess. Stars left, bonus percentages, level number and most flags are read from
 * and written to that singleton, not kept here.
 */
using UnityEngine;
using System.Collections;
using GCGame.Table;
using card;
using card.net;
using Games.GlobeDefine;
using Games.LogicObject;
using Games.CharacterLogic;
using Games;

/// <summary>
/// 虫群侵扰活动
/// </summary>
public class DominationCollection : MonoBehaviour 
{
    /// <summary>
    /// Steps of the screen. Refreash turns each value into a Show call, except DOMINATION_SETTLE,
    /// which has an empty case, so switching to it leaves the panels exactly as they were.
    /// </summary>
    private enum ProcessType
    {
        DOMINATON_FIRSTBONUS = 0,   // 选择起始增益
        DOMINATION_MAIN      = 1,   // 活动主界面
        DOMINATION_BOUNS     = 2,   // 战斗属性增益
        DOMINATION_REWARD    = 3,   // 活动奖励
        DOMINATION_RANK      = 4,   // 排行
        DOMINATION_SETTLE    = 5,   // 结算
        DOMINATION_CHALLENGE = 6,   // 挑战
    }

    /// <summary>
    /// Found by GameObject name in Start, so ChallegeEnemy and ShowRewardProcess, which send
    /// messages through it, only work after Start has run.
    /// </summary>
    private MainUILogic mainLogic;

    public UIButton btnStart;
    public UIButton btnReward;
    public UIButton btnRank;

    public GameObject panelActivityControlller;
    public GameObject panelActivitySucceedController;
    public GameObject panelActivityRewardController;
    public GameObject panelActivityRank;

    public GameObject panelFirstPanel;
    public GameObject panelFirstBonusPanel;

    public UILabel labelUp;
    public UILabel labelBonusValue;
    public UILabel labelAttackBonus;
    public UILabel labelDefenseBonus;
    public UILabel labelHPBonus;
    public UILabel labelContent;
    public UILabel labelActivityTime;

    /// <summary>
    /// Holds the step that was current before the latest SwitchProcess, so RankReturnback can go
    /// back to it. Every switch overwrites it, including the switch into the rank step itself.
    /// </summary>
    private ProcessType lastProcessType = ProcessType.DOMINATION_MAIN;
    private ProcessType processType = ProcessType.DOMINATION_MAIN;
    
    /// <summary>
    /// Team IDs for the three-, two- and one-star opponents. They stay -1 until a successful
    /// onReceiveTeamID copies them from the player object, and the Challenge methods pass on
    /// whatever value is held at that moment.
    /// </summary>
    private int nChallengeTeamID3 = -1;
    private int nChallengeTeamID2 = -1;
    private int nChallengeTeamID1 = -1;

    /// <summary>
    /// Each Show method except ShowRewardProcess turns exactly one of these seven panels on and the
    /// other six off, so only one step is visible at a time.
    /// </summary>
    public GameObject FirstBonusProcess;
    public GameObject BonusProcess;
    public GameObject ChallengeProcess;
    public GameObject DominationSettleProcess;
    public GameObject OpenProcess;
    public GameObject RankProcess;
    public GameObject RewardProcess;

    /// <summary>
    /// Rebuilds the three star lists on the player object every time this component wakes. The
    /// lists are cleared first so that opening the screen again does not add duplicate entries.
    /// </summary>
    void Awake()
    {
        Obj_MyselfPlayer.GetMe().DominationOneStarDatas.Clear();
        Obj_MyselfPlayer.GetMe().DominationTwoStarDatas.Clear();
        Obj_MyselfPlayer.GetMe().DominationThreeStarDatas.Clear();

        // Hashtable enumeration order is unspecified, so the order of entries inside each star
        // list need not follow the table's key order.
        Hashtable dominationLocationList = TableManager.GetDominationLocation();
        foreach (DictionaryEntry item in dominationLocationList)
        {
            DominationData data = new DominationData((int)item.Key);

            // Rows whose starLevel is not 1, 2 or 3 match no case and are left out of all three
            // lists, so they can never be found as challenge teams.
            switch (data.starLevel)
            {
                case 1:
                    Obj_MyselfPlayer.GetMe().DominationOneStarDatas.Add(data);
                    break;
                case 2:
                    Obj_MyselfPlayer.GetMe().DominationTwoStarDatas.Add(data);
                    break;
                case 3:
                    Obj_MyselfPlayer.GetMe().DominationThreeStarDatas.Add(data);
                    break;
            }
        }
    }

    /// <summary>
    /// 切换流程
    /// </summary>
    private void SwitchProcess(ProcessType nextProcessType)
    {
        // The old step is saved before processType is overwritten. Refreash then redraws straight
        // away, so every switch re-runs the target's Show method and any network request in it,
        // even when the target step equals the current one.
        lastProcessType = processType;
        UnityEngine.Debug.Log("lastProcessType : " + lastProcessType);
        processType = nextProcessType;
        UnityEngine.Debug.Log("processType : " + processType);
        Refreash();
    }

	// Use this for initialization
	void Start () 
    {
        // GameObject.Find returns null when no object has this name, and the GetComponent call
        // would then throw, so the scene must contain an object named MainUILogic.
        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();

        // When IsSucceed is set, the step is chosen in order of priority: reward first, then
        // battle bonus, then challenge. When it is not set, the screen opens on the main step.
        if (ActivityDominationManager.Instance().IsSucceed)
        {
            // The reward step fires on every fifth level after the first, while its reward is not
            // yet taken. For example, NextLevelNumber 6 gives (6-1)%5 = 0, and 11 gives 10%5 = 0,
            // so both qualify. NextLevelNumber 7 gives 1 and falls through. Level 1 gives 0 but is
            // excluded explicitly.
            if ((ActivityDominationManager.Instance().NextLevelNumber - 1) % 5 == 0 && ActivityDominationManager.Instance().NextLevelNumber != 1
                && !ActivityDominationManager.Instance().IsFinishReward)
            {
                SwitchProcess(ProcessType.DOMINATION_REWARD);
            }
            else if (ActivityDominationManager.Instance().IsOpenBonus && ActivityDominationManager.Instance().NextLevelNumber != 1
                && ! ActivityDominationManager.Instance().IsFinishBonus)
            {
                // Reached only when the reward case did not apply. The bonus step also needs
                // IsOpenBonus set, a level other than 1 and IsFinishBonus still false.
                SwitchProcess(ProcessType.DOMINATION_BOUNS);
            }
            else
            {
                SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
            } 
        }
        else
        {
            SwitchProcess(ProcessType.DOMINATION_MAIN);
        }
	}

    /// <summary>
    /// 显示主界面流程.1.显示2.更新主界面数据.
    /// </summary>
    private void ShowMainProcess()
    {
        FirstBonusProcess.SetActive(false);
        BonusProcess.SetActive(false);
        ChallengeProcess.SetActive(false);
        DominationSettleProcess.SetActive(false);
        OpenProcess.SetActive(true);
        RankProcess.SetActive(false);
        RewardProcess.SetActive(false);

        UpdateMainData();
    }

    /// <summary>
    /// 更新主界面数据
    /// </summary>
    private void UpdateMainData()
    {
        // Both counters are read from the singleton each time the main step is shown, so the text
        // reflects the values at the moment of the switch.
        OpenProcess.transform.FindChild("LabelContent").GetComponent<UILabel>().text = "今日单场最高闯关数： " + ActivityDominationManager.Instance().ArriveLevelCountToday
            + "  得星： " + ActivityDominationManager.Instance().GetScoreToday;
        // DominationActivityDate is shown as it is, with no formatting applied here.
        OpenProcess.transform.FindChild("LabelTime").GetComponent<UILabel>().text = ActivityDominationManager.Instance().DominationActivityDate;
    }

    /// <summary>
    /// 从主界面流程到下一个流程，检测第一次加成选项.
    /// </summary>
    private void OnBeginClick()
    {
        UnityEngine.Debug.Log("Today domination time : " + card.PlayerAccount.PlayerAccountManager.Instance().DominationTimes);
        // Allows a start only while DominationTimes is below 3. At 3 or more a tip is shown by its
        // ID, and the screen stays on the current step with no switch.
        if (card.PlayerAccount.PlayerAccountManager.Instance().DominationTimes < 3)
        {
            // The first-bonus choice takes priority over the battle-bonus step. Both give way to
            // the challenge step when their flags are off.
            if (ActivityDominationManager.Instance().IsOpenFirstBonus)
            {
                SwitchProcess(ProcessType.DOMINATON_FIRSTBONUS);
            }
            else if (ActivityDominationManager.Instance().IsOpenBonus && ActivityDominationManager.Instance().NextLevelNumber != 1
                && ! ActivityDominationManager.Instance().IsFinishBonus)
            {
                // Uses the same bonus condition as Start, so a player who begins from the main
                // step reaches the bonus panel under the same rules.
                SwitchProcess(ProcessType.DOMINATION_BOUNS);
            }
            else
            {
                SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
            } 
        }
        else
        {
            TipsManager.showMessageByID(154);
            UnityEngine.Debug.Log("Today domination time limited!");
        }
    }

    /// <summary>
    /// 第一次选择属性加成的面板处理
    /// </summary>
    private void ShowFirstBonus()
    {
        FirstBonusProcess.SetActive(true);
        BonusProcess.SetActive(false);
        ChallengeProcess.SetActive(false);
        DominationSettleProcess.SetActive(false);
        OpenProcess.SetActive(false);
        RankProcess.SetActive(false);
        RewardProcess.SetActive(false);

        UpdateFirstBonus();
    }

    /// <summary>
    /// 显示第一次进入时的属性增益
    /// </summary>
    private void UpdateFirstBonus()
    {
        // All three attribute labels show the same lastBonus percentage, because the first bonus
        // offers one value that the player applies to a single attribute of their choice.
        FirstBonusProcess.transform.FindChild("LabelUp").GetComponent<UILabel>().text = "您上次单场守卫最高得星" +
            ActivityDominationManager.Instance().ActivityList.lastGetStarCount + "，可提前为一项属性加成";
        FirstBonusProcess.transform.FindChild("LabelBonusValue").GetComponent<UILabel>().text = ActivityDominationManager.Instance().ActivityList.lastBonus.ToString();
        FirstBonusProcess.transform.FindChild("LabelAttackBonus").GetComponent<UILabel>().text = "本次加成" + ActivityDominationManager.Instance().ActivityList.lastBonus + "%";
        FirstBonusProcess.transform.FindChild("LabelDefenseBonus").GetComponent<UILabel>().text = "本次加成" + ActivityDominationManager.Instance().ActivityList.lastBonus + "%";
        FirstBonusProcess.transform.FindChild("LabelHPBonus").GetComponent<UILabel>().text = "本次加成" + ActivityDominationManager.Instance().ActivityList.lastBonus + "%";
    }

    /// <summary>
    /// 增加攻击属性值
    /// </summary>
    private void OnAttackClick()
    {
        // Choice index 0 is attack, 1 is defense and 2 is HP, the same numbering the
        // BattleAddBonus calls use. The local percentage is added here as soon as the request is
        // sent, not in ChooseBonusEnd.
        NetworkSender.Instance().ChooseBonus(ChooseBonusEnd, 0);
        ActivityDominationManager.Instance().BonusOfAttack += ActivityDominationManager.Instance().ActivityList.lastBonus;
    }

    /// <summary>
    /// 添加防御属性值
    /// </summary>
    private void OnDefenseClick()
    {
        // Same pattern as OnAttackClick, with index 1 and the defense total.
        NetworkSender.Instance().ChooseBonus(ChooseBonusEnd, 1);
        ActivityDominationManager.Instance().BonusOfDefense += ActivityDominationManager.Instance().ActivityList.lastBonus;
    }

    /// <summary>
    /// 添加生命值属性值
    /// </summary>
    private void OnHPClick()
    {
        // Same pattern as OnAttackClick, with index 2 and the HP total.
        NetworkSender.Instance().ChooseBonus(ChooseBonusEnd, 2);
        ActivityDominationManager.Instance().BonusOfHP += ActivityDominationManager.Instance().ActivityList.lastBonus;
    }

    /// <summary>
    /// 选择属性增益的结束回调方法
    /// </summary>
    public void ChooseBonusEnd(bool isSucceed)
    {
        // Clearing IsOpenFirstBonus stops OnBeginClick from routing to the first-bonus step again.
        // The move to the challenge step happens whatever isSucceed holds.
        ActivityDominationManager.Instance().IsOpenFirstBonus = false;
        SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
    }

    /// <summary>
    /// 显示挑战流程，并请求挑战战队ID
    /// </summary>
    private void ShowChallengeProcess()
    {
        FirstBonusProcess.SetActive(false);
        BonusProcess.SetActive(false);
        ChallengeProcess.SetActive(true);
        DominationSettleProcess.SetActive(false);
        OpenProcess.SetActive(false);
        RankProcess.SetActive(false);
        RewardProcess.SetActive(false);

        // Team IDs are requested each time the challenge step is shown. The labels and icons are
        // filled only in the callback, so until it arrives the panel keeps whatever it showed
        // before.
        NetworkSender.Instance().AskDominationTeamID(onReceiveTeamID);
    }

    public void onReceiveTeamID(bool isSuccessed)
    {
        if (isSuccessed)
        {
            // The IDs are copied from the player object after a successful reply and used both for
            // the icon lookup and later when a challenge is sent.
            nChallengeTeamID3 = Obj_MyselfPlayer.GetMe().TeamStar3ID;
            nChallengeTeamID2 = Obj_MyselfPlayer.GetMe().TeamStar2ID;
            nChallengeTeamID1 = Obj_MyselfPlayer.GetMe().TeamStar1ID;           
            UpdateChallengeData();
        }
        else
        {
            UnityEngine.Debug.Log("receive team Id error!!!");
        }
    }

    /// <summary>
    /// 更新虫群侵扰的挑战界面数据
    /// </summary>
    private void UpdateChallengeData()
    {
        // The level number is converted once and reused for both the number label and the title
        // text.
        string level = ActivityDominationManager.Instance().NextLevelNumber.ToString();
        ChallengeProcess.transform.FindChild("CustomInfo/LabelLevel").GetComponent<UILabel>().text = level;
        ChallengeProcess.transform.FindChild("CustomInfo/LabelTitle").GetComponent<UILabel>().text = "第" + level + "关";
        ChallengeProcess.transform.FindChild("CustomInfo/LabelRestStar").GetComponent<UILabel>().text = ActivityDominationManager.Instance().LeftStar.ToString();
        ChallengeProcess.transform.FindChild("CustomInfo/LabelReward").GetComponent<UILabel>().text = ActivityDominationManager.Instance().NeedLevelCountBalance.ToString();
        // Bonus totals are shown as plain numbers with a percent sign added. No rounding or
        // clamping is done here.
        ChallengeProcess.transform.FindChild("CustomInfo/LabelHP").GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfHP + "%";
        ChallengeProcess.transform.FindChild("CustomInfo/LabelAttack").GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfAttack + "%";
        ChallengeProcess.transform.FindChild("CustomInfo/LabelDefence").GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfDefense + "%";
        ChallengeProcess.transform.FindChild("CustomInfo/LabelArriveLevel").GetComponent<UILabel>().text = ActivityDominationManager.Instance().ArriveLevelCountToday.ToString();
        ChallengeProcess.transform.FindChild("CustomInfo/LabelTodayStar").GetComponent<UILabel>().text = ActivityDominationManager.Instance().GetScoreToday.ToString();
        DominationData starThreeTeam = null;
        DominationData starTwoTeam = null;
        DominationData starOneTeam = null;
        // Each search is linear and has no break, so if two entries shared an ID the last one in
        // list order would be used.
        foreach (DominationData item in Obj_MyselfPlayer.GetMe().DominationThreeStarDatas)
        {
            if (item.dominationID == nChallengeTeamID3)
            {
                starThreeTeam = item;
            }
        }
        foreach (DominationData item in Obj_MyselfPlayer.GetMe().DominationTwoStarDatas)
        {
            if (item.dominationID == nChallengeTeamID2)
            {
                starTwoTeam = item;
            }
        }
        foreach (DominationData item in Obj_MyselfPlayer.GetMe().DominationOneStarDatas)
        {
            if (item.dominationID == nChallengeTeamID1)
            {
                starOneTeam = item;
            }
        }
        // If any of the three IDs has no matching entry, nothing below runs and all three icons
        // keep their previous content.
        if (starThreeTeam == null || starTwoTeam == null || starOneTeam == null)
        {
            UnityEngine.Debug.Log("receive team Id error!!!");
            return;
        }

        // Slot Challenge1 shows the three-star team and Challenge3 shows the one-star team, so the
        // slot numbers run opposite to the star counts.
        UITexture leaderIcon1 = ChallengeProcess.transform.FindChild("Challenge1/Icon").GetComponent<UITexture>();
        UITexture leaderIcon2 = ChallengeProcess.transform.FindChild("Challenge2/Icon").GetComponent<UITexture>();
        UITexture leaderIcon3 = ChallengeProcess.transform.FindChild("Challenge3/Icon").GetComponent<UITexture>();
        // A leader template ID of -1 means the table has no leader card for that slot.
        if (-1 != starThreeTeam.teamTempleteIDList[starThreeTeam.teamLeaderIndex])
        {
            // The leader is picked by indexing the team's template list with teamLeaderIndex, so
            // that index must lie inside the list or the lookup above throws.
            int templeteID = starThreeTeam.teamTempleteIDList[starThreeTeam.teamLeaderIndex];
            AtlasManager.Instance.setBodyByTempletID(leaderIcon1,templeteID);
            // The texture is scaled to a fixed 138 by 188 after it is set. The frame sprite is
            // chosen by the card's Star value, which must be a valid index into
            // UserCardItem.spriteFrameName.
            leaderIcon1.cachedTransform.localScale = new Vector3(138f, 188f, 1f);
            UISprite leaderIcon1Outline = ChallengeProcess.transform.FindChild("Challenge1/Frame").GetComponent<UISprite>();
            leaderIcon1Outline.spriteName = UserCardItem.spriteFrameName[TableManager.GetCardByID(templeteID).Star];
        }
        else
        {
            UnityEngine.Debug.LogError("DominationLocation table has invailed data(-1) about Team:" + starThreeTeam.dominationID + ", TeamLeaderIndex: "
                + starThreeTeam.teamLeaderIndex);
        }
        if (-1 != starTwoTeam.teamTempleteIDList[starTwoTeam.teamLeaderIndex])
        {
            int templeteID = starTwoTeam.teamTempleteIDList[starTwoTeam.teamLeaderIndex];
            // Same steps as the three-star slot, using the two-star team and the Challenge2 icon
            // and frame.
            AtlasManager.Instance.setBodyByTempletID(leaderIcon2, templeteID);
            leaderIcon2.cachedTransform.localScale = new Vector3(138f, 188f, 1f);
            UISprite leaderIcon1Outline = ChallengeProcess.transform.FindChild("Challenge2/Frame").GetComponent<UISprite>();
            leaderIcon1Outline.spriteName = UserCardItem.spriteFrameName[TableManager.GetCardByID(templeteID).Star];
        }
        else
        {
            UnityEngine.Debug.LogError("DominationLocation table has invailed data(-1) about Team:" + starTwoTeam.dominationID + ", TeamLeaderIndex: "
                + starTwoTeam.teamLeaderIndex);
        }
        if (-1 != starOneTeam.teamTempleteIDList[starOneTeam.teamLeaderIndex])
        {
            int templeteID = starOneTeam.teamTempleteIDList[starOneTeam.teamLeaderIndex];
            // Same steps as the three-star slot, using the one-star team and the Challenge3 icon
            // and frame.
            AtlasManager.Instance.setBodyByTempletID(leaderIcon3, templeteID);
            leaderIcon3.cachedTransform.localScale = new Vector3(138f, 188f, 1f);
            UISprite leaderIcon1Outline = ChallengeProcess.transform.FindChild("Challenge3/Frame").GetComponent<UISprite>();
            leaderIcon1Outline.spriteName = UserCardItem.spriteFrameName[TableManager.GetCardByID(templeteID).Star];
        }
        else
        {
            UnityEngine.Debug.LogError("DominationLocation table has invailed data(-1) about Team:" + starOneTeam.dominationID + ", TeamLeaderIndex: "
                + starOneTeam.teamLeaderIndex);
        }        
    }

    /// <summary>
    /// 挑战3星战队
    /// </summary>
    private void ChallengeThreeStarEnemy()
    {   
        // IsEnterChallenge blocks a second entry. ChallegeEnemy clears it again right after the
        // synchronous SendMessage returns, so the guard only covers calls that happen while that
        // message is running.
        if (ActivityDominationManager.Instance().IsEnterChallenge)
        {
            return;
        }
        ActivityDominationManager.Instance().IsEnterChallenge = true;
        // The multiple matches the star tier: 3 here, 2 and 1 in the two methods below.
        ActivityDominationManager.Instance().CurrentLevelMutiple = 3;
        ChallegeEnemy(nChallengeTeamID3);
    }

    /// <summary>
    /// 挑战2星战队
    /// </summary>
    private void ChallengeTwoStarEnemy()
    {
        if (ActivityDominationManager.Instance().IsEnterChallenge)
        {
            return;
        }
        ActivityDominationManager.Instance().IsEnterChallenge = true;
        // Same guard and flow as the three-star challenge, with multiple 2 and the two-star team
        // ID.
        ActivityDominationManager.Instance().CurrentLevelMutiple = 2;
        ChallegeEnemy(nChallengeTeamID2);
    }

    /// <summary>
    /// 挑战1星战队
    /// </summary>
    private void ChallengeOneStarEnemy()
    {
        if (ActivityDominationManager.Instance().IsEnterChallenge)
        {
            return;
        }
        ActivityDominationManager.Instance().IsEnterChallenge = true;
        // Same guard and flow as the three-star challenge, with multiple 1 and the one-star team
        // ID.
        ActivityDominationManager.Instance().CurrentLevelMutiple = 1;
        ChallegeEnemy(nChallengeTeamID1);
    }

    /// <summary>
    /// 挑战某个战队
    /// </summary>
    /// <param name="teamID">战队ID</param>
    private void ChallegeEnemy(int teamID)
    {
        // The enemy ID is stored on the singleton before the message is sent, so it is already set
        // when OnBattleBefore runs.
        ActivityDominationManager.Instance().EnmyID = teamID;
        // SendMessage is synchronous and by default needs a receiver, so a GameObject without an
        // OnBattleBefore method makes Unity log an error.
        mainLogic.SendMessage("OnBattleBefore");
        ActivityDominationManager.Instance().IsEnterChallenge = false;
    }

    /// <summary>
    /// 显示排行界面
    /// </summary>
    private void ShowRankProcess()
    {
        FirstBonusProcess.SetActive(false);
        BonusProcess.SetActive(false);
        ChallengeProcess.SetActive(false);
        DominationSettleProcess.SetActive(false);
        OpenProcess.SetActive(false);
        RankProcess.SetActive(true);
        RewardProcess.SetActive(false);

        // The rank panel content is built by its LineupController once the panel is active. The
        // rank data was requested before this switch.
        RankProcess.GetComponent<LineupController>().ShowLineup();
    }

    /// <summary>
    /// 按钮调用，主要进行排名的请求
    /// </summary>
    public void OnRankButtonClick()
    {
        Debug.Log("=============== OnRanking ===============");
        // The switch to the rank step happens only in the callback on success. On failure the
        // current step stays visible.
        NetworkSender.Instance().DominationRank(RankButtonInfoEnd);
        Debug.Log("=============== OnRanking ===============");
    }

    public void RankButtonInfoEnd(bool isSucceed)
    {
        if (isSucceed)
        {
            SwitchProcess(ProcessType.DOMINATION_RANK);
        }
    }

    /// <summary>
    /// 排行界面的返回按钮
    /// </summary>
    public void RankReturnback()
    {
        // Because SwitchProcess records the step it leaves, after this return lastProcessType
        // holds the rank step.
        SwitchProcess(lastProcessType);
    }

    /// <summary>
    /// 等于或超过5个后完成奖励领取
    /// </summary>
    private void ShowRewardProcess()
    {
        // This step switches no panels. It only forwards to the main logic object through
        // SendMessage, and processType stays on the reward step.
        mainLogic.SendMessage("OnActivityFinishBy5");
        UnityEngine.Debug.Log("I'm here! ShowRewardProcess!!!!!!!!!!");
    }

    private void ShowBonusProcess()
    {
        FirstBonusProcess.SetActive(false);
        BonusProcess.SetActive(true);
        ChallengeProcess.SetActive(false);
        DominationSettleProcess.SetActive(false);
        OpenProcess.SetActive(false);
        RankProcess.SetActive(false);
        RewardProcess.SetActive(false);

        // Shows the bonus panel first and then asks for the bonus data, so the panel is visible
        // with old contents until RequestBonusEnd fills it.
        RequestBonus();
    }

    private void RequestBonus()
    {
        // RequestBonusEnd is the callback, and it does all the label and button updates for this
        // step.
        NetworkSender.Instance().BattleBonusShow(RequestBonusEnd);
    }

    private void RequestBonusEnd(bool isSucceed)
    {
        // On failure the bonus panel stays shown but unfilled, and IsOpenBonus stays set.
        if (!isSucceed)
        {
            return;
        }

        string level = ActivityDominationManager.Instance().NextLevelNumber.ToString();
        BonusProcess.transform.FindChild("CustomInfo/LabelLevel").GetComponent<UILabel>().text = level;
        // Stars left are written to two labels, the large counter and the one in the shared info
        // block.
        BonusProcess.transform.FindChild("LabelStar").GetComponent<UILabel>().text = ActivityDominationManager.Instance().LeftStar.ToString();
        BonusProcess.transform.FindChild("CustomInfo/LabelRestStar").GetComponent<UILabel>().text = ActivityDominationManager.Instance().LeftStar.ToString();
        BonusProcess.transform.FindChild("CustomInfo/LabelReward").GetComponent<UILabel>().text = ActivityDominationManager.Instance().NeedLevelCountBalance.ToString();
        BonusProcess.transform.FindChild("CustomInfo/LabelHP").GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfHP + "%";
        BonusProcess.transform.FindChild("CustomInfo/LabelAttack").GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfAttack + "%";
        BonusProcess.transform.FindChild("CustomInfo/LabelDefence").GetComponent<UILabel>().text = ActivityDominationManager.Instance().BonusOfDefense + "%";
        BonusProcess.transform.FindChild("CustomInfo/LabelArriveLevel").GetComponent<UILabel>().text = ActivityDominationManager.Instance().ArriveLevelCountToday.ToString();
        BonusProcess.transform.FindChild("CustomInfo/LabelTodayStar").GetComponent<UILabel>().text = ActivityDominationManager.Instance().GetScoreToday.ToString();

        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        // IsOpenBonus is cleared as soon as the bonus data arrives, and nothing in this component
        // sets it back to true.
        ActivityDominationManager.Instance().IsOpenBonus = false;
        bool bCanBreakIn = false;
        bool bDefenceBroken = false;
        bool bHPBroken = false;
        
        // Each bonus entry fills the child group picked by its type (Attack, Defence or HP).
        // Entries of any other type are ignored. If two entries share a type, the later one's
        // values stay on the labels.
        foreach (ActivityBonus actBonus in ActivityDominationManager.Instance().ActivityList.bonusItemList)
        {
            if (actBonus.BonusType == ItemType.ATTACK)
            {
                BonusProcess.transform.FindChild("Attack/LabelPercent").GetComponent<UILabel>().text = actBonus.BonusRate.ToString() + "%";
                BonusProcess.transform.FindChild("Attack/Label").GetComponent<UILabel>().text = "消耗" + actBonus.Expend.ToString() + "星";

                // A bonus is affordable when LeftStar is at least Expend. With LeftStar 4, a cost
                // of 5 disables and greys the button, while a cost of 4 leaves it enabled and
                // white.
                if (ActivityDominationManager.Instance().LeftStar < (actBonus.Expend))
                {
                    BonusProcess.transform.FindChild("Attack/Button").GetComponent<UIButton>().collider.enabled = false;
                    BonusProcess.transform.FindChild("Attack/Button/Background").GetComponent<UISprite>().color = Color.gray;
                    BonusProcess.transform.FindChild("Attack/Button/Sprite").GetComponent<UISprite>().color = Color.gray;
                }
                else
                {
                    bCanBreakIn = true;
                    BonusProcess.transform.FindChild("Attack/Button").GetComponent<UIButton>().collider.enabled = true;
                    BonusProcess.transform.FindChild("Attack/Button/Background").GetComponent<UISprite>().color = Color.white;
                    BonusProcess.transform.FindChild("Attack/Button/Sprite").GetComponent<UISprite>().color = Color.white;
                }
            }
            else if (actBonus.BonusType == ItemType.DEFENSE)
            {
                BonusProcess.transform.FindChild("Defence/LabelPercent").GetComponent<UILabel>().text = actBonus.BonusRate.ToString() + "%";
                BonusProcess.transform.FindChild("Defence/Label").GetComponent<UILabel>().text = "消耗" + actBonus.Expend.ToString() + "星";
                // Same affordability rule and greying as the attack group.
                if (ActivityDominationManager.Instance().LeftStar < (actBonus.Expend))
                {
                    BonusProcess.transform.FindChild("Defence/Button").GetComponent<UIButton>().collider.enabled = false;
                    BonusProcess.transform.FindChild("Defence/Button/Background").GetComponent<UISprite>().color = Color.gray;
                    BonusProcess.transform.FindChild("Defence/Button/Sprite").GetComponent<UISprite>().color = Color.gray;
                }
                else
                {
                    bDefenceBroken = true;
                    BonusProcess.transform.FindChild("Defence/Button").GetComponent<UIButton>().collider.enabled = true;
                    BonusProcess.transform.FindChild("Defence/Button/Background").GetComponent<UISprite>().color = Color.white;
                    BonusProcess.transform.FindChild("Defence/Button/Sprite").GetComponent<UISprite>().color = Color.white;
                }
            }
            else if (actBonus.BonusType == ItemType.HP)
            {
                BonusProcess.transform.FindChild("HP/LabelPercent").GetComponent<UILabel>().text = actBonus.BonusRate.ToString() + "%";
                BonusProcess.transform.FindChild("HP/Label").GetComponent<UILabel>().text = "消耗" + actBonus.Expend.ToString() + "星";
                // Same affordability rule and greying as the attack group.
                if (ActivityDominationManager.Instance().LeftStar < (actBonus.Expend))
                {
                    BonusProcess.transform.FindChild("HP/Button").GetComponent<UIButton>().collider.enabled = false;
                    BonusProcess.transform.FindChild("HP/Button/Background").GetComponent<UISprite>().color = Color.gray;
                    BonusProcess.transform.FindChild("HP/Button/Sprite").GetComponent<UISprite>().color = Color.gray;
                }
                else
                {
                    bHPBroken = true;
                    BonusProcess.transform.FindChild("HP/Button").GetComponent<UIButton>().collider.enabled = true;
                    BonusProcess.transform.FindChild("HP/Button/Background").GetComponent<UISprite>().color = Color.white;
                    BonusProcess.transform.FindChild("HP/Button/Sprite").GetComponent<UISprite>().color = Color.white;
                }
            }
        }        
    }

    private void OnAttackBonusClick()
    {
        // Stores the first ATTACK entry as LastAddBonus. AddBonusEnd reads that field to learn
        // what was bought.
        foreach (ActivityBonus actBonus in ActivityDominationManager.Instance().ActivityList.bonusItemList)
        {
            Debug.Log("actBonus.BonusType = " + actBonus.BonusType);
            Debug.Log("actBonus.BonusRate = " + actBonus.BonusRate);
            Debug.Log("actBonus.Expend = " + actBonus.Expend);

            if (actBonus.BonusType == ItemType.ATTACK)
            {
                ActivityDominationManager.Instance().LastAddBonus = actBonus;
                break;
            }
        }

        // Reached with null only when no ATTACK entry exists and LastAddBonus was already null.
        // The step then goes to challenge with no request sent.
        if (null == ActivityDominationManager.Instance().LastAddBonus)
        {
            SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
            Debug.Log("Return before -- if (ActivityDominationManager.Instance().LastAddBonus == null)");
            return;
        }
        // Checks cost again with the same rule used for the button greying. If stars are short,
        // the pending bonus is dropped and no request is sent.
        if (ActivityDominationManager.Instance().LeftStar < (ActivityDominationManager.Instance().LastAddBonus.Expend))
        {
            Debug.Log("Return before -- ActivityDominationManager.Instance().LeftStar < ActivityDominationManager.Instance().LastAddBonus.Expend");
            ActivityDominationManager.Instance().LastAddBonus = null;
            SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
            return;
        }

        // Index 0 means attack, matching the ChooseBonus numbering.
        NetworkSender.Instance().BattleAddBonus(AddBonusEnd, 0);
        Debug.Log("OnAddAttack is Called!");
    }

    private void OnHPBonusClick()
    {
        // Same search as OnAttackBonusClick, looking for the HP entry.
        foreach (ActivityBonus actBonus in ActivityDominationManager.Instance().ActivityList.bonusItemList)
        {
            Debug.Log("actBonus.BonusType = " + actBonus.BonusType);
            Debug.Log("actBonus.BonusRate = " + actBonus.BonusRate);
            Debug.Log("actBonus.Expend = " + actBonus.Expend);

            if (actBonus.BonusType == ItemType.HP)
            {
                ActivityDominationManager.Instance().LastAddBonus = actBonus;
                break;
            }
        }

        if (null == ActivityDominationManager.Instance().LastAddBonus)
        {
            Debug.Log("Return before -- if (ActivityDominationManager.Instance().LastAddBonus == null)");
            SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
            return;
        }
        if (ActivityDominationManager.Instance().LeftStar < (ActivityDominationManager.Instance().LastAddBonus.Expend))
        {
            Debug.Log("Return before -- if (ActivityDominationManager.Instance().LeftStar < ActivityDominationManager.Instance().LastAddBonus.Expend)");
            ActivityDominationManager.Instance().LastAddBonus = null;
            SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
            return;
        }

        // Index 2 means HP.
        NetworkSender.Instance().BattleAddBonus(AddBonusEnd, 2);
        Debug.Log("OnAddHP is Called!");
    }

    private void OnDefenceBonusClick()
    {
        // Same search as OnAttackBonusClick, looking for the defense entry.
        foreach (ActivityBonus actBonus in ActivityDominationManager.Instance().ActivityList.bonusItemList)
        {
            Debug.Log("actBonus.BonusType = " + actBonus.BonusType);
            Debug.Log("actBonus.BonusRate = " + actBonus.BonusRate);
            Debug.Log("actBonus.Expend = " + actBonus.Expend);

            if (actBonus.BonusType == ItemType.DEFENSE)
            {
                ActivityDominationManager.Instance().LastAddBonus = actBonus;
                break;
            }
        }

        if (null == ActivityDominationManager.Instance().LastAddBonus)
        {
            Debug.Log("Return before -- if (ActivityDominationManager.Instance().LastAddBonus == null)");
            SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
            return;
        }
        if (ActivityDominationManager.Instance().LeftStar < (ActivityDominationManager.Instance().LastAddBonus.Expend))
        {
            Debug.Log("Return before -- if (ActivityDominationManager.Instance().LeftStar < ActivityDominationManager.Instance().LastAddBonus.Expend)");
            ActivityDominationManager.Instance().LastAddBonus = null;
            SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
            return;
        }

        // Index 1 means defense.
        NetworkSender.Instance().BattleAddBonus(AddBonusEnd, 1);
        Debug.Log("OnAddDefense is Called!");
    }

    /// <summary>
    /// 增加属性加成的回调函数
    /// </summary>
    public void AddBonusEnd(bool isSucceed)
    {
        // Both flags are set whether or not the request succeeded, so a failed add still counts
        // the bonus step as used.
        ActivityDominationManager.Instance().IsOpenBonus = false;
        ActivityDominationManager.Instance().IsFinishBonus = true;

        Debug.Log("AddBonusEnd ~~~~~" + isSucceed);
        if (isSucceed)
        {
            // Applies the bought bonus and pays for it. For example, with BonusRate 10, Expend 3,
            // LeftStar 8 and BonusOfAttack 5, an attack bonus leaves BonusOfAttack at 15 and
            // LeftStar at 5.
            if (null != ActivityDominationManager.Instance().LastAddBonus)
            {
                Debug.Log("LastAddBonus ~~~~~ is not null");
                switch (ActivityDominationManager.Instance().LastAddBonus.BonusType)
                {
                    case ItemType.ATTACK:
                        ActivityDominationManager.Instance().BonusOfAttack += ActivityDominationManager.Instance().LastAddBonus.BonusRate;
                        break;
                    case ItemType.DEFENSE:
                        ActivityDominationManager.Instance().BonusOfDefense += ActivityDominationManager.Instance().LastAddBonus.BonusRate;
                        break;
                    case ItemType.HP:
                        ActivityDominationManager.Instance().BonusOfHP += ActivityDominationManager.Instance().LastAddBonus.BonusRate;
                        break;
                    default:
                        Debug.Log("~~~~~Add bonus type error~~~~~");
                        break;
                }

                // Stars are deducted even for a type that reached the default case, because the
                // deduction comes after the switch.
                ActivityDominationManager.Instance().LeftStar -= ActivityDominationManager.Instance().LastAddBonus.Expend;
                Debug.Log("LastAddBonus ~~~~~ type = " + ActivityDominationManager.Instance().LastAddBonus.BonusType);
                Debug.Log("LastAddBonus ~~~~~ Rate = " + ActivityDominationManager.Instance().LastAddBonus.BonusRate);
                Debug.Log("LastAddBonus ~~~~~ Expend = " + ActivityDominationManager.Instance().LastAddBonus.Expend);
            }
        }
        
        // LastAddBonus is cleared on every path, so the next bonus click starts its search from
        // null.
        ActivityDominationManager.Instance().LastAddBonus = null;
        SwitchProcess(ProcessType.DOMINATION_CHALLENGE);
    }

    void Update()
    {
    }

    /// <summary>
    /// Redraws the current step by calling its Show method again, which also repeats any network
    /// request that method makes.
    /// </summary>
    public void Refreash()
    {
        switch (processType)
        {
            case ProcessType.DOMINATION_MAIN: ShowMainProcess(); break;
            case ProcessType.DOMINATON_FIRSTBONUS: ShowFirstBonus(); break;
            case ProcessType.DOMINATION_CHALLENGE: ShowChallengeProcess(); break;
            case ProcessType.DOMINATION_RANK: ShowRankProcess(); break;
            case ProcessType.DOMINATION_REWARD: ShowRewardProcess(); break;
            case ProcessType.DOMINATION_SETTLE: break;
            case ProcessType.DOMINATION_BOUNS: ShowBonusProcess(); break;
            default: break;
        }
    }

    /// <summary>
    /// 请求进入虫群侵扰的UI界面
    /// </summary>
    private void Request()
    {
        // bInControlWorld is set before any check, so it is true even when no request is made.
        Obj_MyselfPlayer.GetMe().bInControlWorld = true;

        // A server request is made only when IsSucceed is false and the screen is on the main
        // step.
        if (ActivityDominationManager.Instance().IsSucceed)
        {
            Debug.Log("IsSucceed is true.");
            return;
        }
        else
        {
            Debug.Log("IsSucceed is false.");
            if (ProcessType.DOMINATION_MAIN == processType)
            {
                NetworkSender.Instance().RequestEnterDomination(RequestFinish);
            }
        }
    }

    /// <summary>
    /// On success this switches to the main step again, which re-runs ShowMainProcess with the
    /// fresh counters. On failure it only logs and stays on the current step.
    /// </summary>
    public void RequestFinish(bool isSucceed)
    {
        if (isSucceed)
        {
            Debug.Log("Get request domination UI");
            SwitchProcess(ProcessType.DOMINATION_MAIN);
        }
        else
        {
            Debug.Log("Request domination UI failed.");
        }       
    }
}
