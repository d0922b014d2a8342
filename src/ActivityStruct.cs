/*
 * Plain data holders for the domination activity. ActivityInfo bundles a level's results, rewards,
 * available bonuses and ranking rows, while ActivityBonus, LineupItem and ActivityRankItem each
 * describe a single entry. The constructors give fields starting values and allocate every list,
 * so list fields are non-null on a new object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// save info that activity.
/// </summary>
public class ActivityInfo
{
    public int levelNumber;                 // 第几关
    public int lastGetStarCount;            // 上一关获得星数
    public int lastBonus;                  // 上一关的奖励
    public int money;                       // 铜钱的数量
    public int dollar;                      // 物申的数量
    public List<int> rewardCardList;        // 奖励的卡牌
    public List<ActivityBonus> bonusItemList; // 可以加成信息

    public List<ActivityRankItem> activityRankItem;    // 竞技场排名

    /// <summary>
    /// lastBonus is not assigned here and keeps its default of 0.
    /// </summary>
    public ActivityInfo()
    {
        levelNumber = 0;
        lastGetStarCount = 0;
        money = 0;
        dollar = 0;
        rewardCardList = new List<int>();
        bonusItemList = new List<ActivityBonus>();
        activityRankItem = new List<ActivityRankItem>();
    }
}

/// <summary>
/// A single purchasable bonus: BonusType picks the stat, BonusRate is the whole percentage added on
/// purchase and Expend is its star cost, as applied by ActivityController.AddBonusEnd.
/// </summary>
public class ActivityBonus
{
    public ItemType BonusType;      // 哪一种属性
    public int BonusRate;            // 加成率
    public int Expend;             // 消耗的星童数量

    public ActivityBonus()
    {
        // Defaults to ATTACK with zero rate and zero cost, so an unfilled item matches the attack
        // row and passes any star check.
        BonusType = ItemType.ATTACK;
        BonusRate = 0;
        Expend = 0;
    }
}

public class LineupItem
{
    public string Icon;     // 头像
    public string Name;     // 姓名
    public string Level;   // 等级
    public LineupItem()
    {
        Icon = string.Empty;
        Name = string.Empty;
        Level = string.Empty;
    }
}

/// <summary>
/// A single ranking row. Most counters are held as display strings, while RankName, cardTempleteID
/// and cardLevel are ints.
/// </summary>
public class ActivityRankItem
{
	public int RankName;                           // 玩家几重天
	public string Name;                            // 玩家姓名
	public string Level;                           // 玩家等级
	public string TotalCustomCount;				   // 累计闯荡次数
	public string GetStar;						   // 累计获得星数
	public string EnterRankDay;                    // 累计排行榜天数
	public string FightEnergy;                     // 战斗力
	public int cardTempleteID;
	public int cardLevel;
	public List<LineupItem> PlayerLineupList;      // 玩家阵容列表

    
    public ActivityRankItem()
    {
    	RankName = 0;
        Name = string.Empty;
        Level = string.Empty;
        TotalCustomCount = string.Empty;
		GetStar = string.Empty;
		// Unlike the other string fields, EnterRankDay starts as the text 0 rather than empty.
		EnterRankDay = "0";
        FightEnergy = string.Empty;
		cardTempleteID = 0;
		cardLevel = 0;
        // PlayerLineupList starts with three fixed LineupItem entries, so code that fills it must
        // clear or replace them first.
        PlayerLineupList = new List<LineupItem>();
        LineupItem test1 = new LineupItem();
        test1.Level = "100";
        test1.Name = "uiuiuiu";
        test1.Icon = "000000";
        PlayerLineupList.Add(test1);

        LineupItem test2 = new LineupItem();
        test2.Level = "25";
        test2.Name = "ttttt";
        test2.Icon = "222@@@";
        PlayerLineupList.Add(test2);

        LineupItem test3 = new LineupItem();
        test3.Level = "16";
        test3.Name = "4545";
        test3.Icon = "erere";
        PlayerLineupList.Add(test3);
    }
}
