/*
 * Drives the activity screens as a player would. Handlers are sent by object path and name, tabs
 * are tapped, and RunUntil keeps the game running until a condition holds; then labels, sprite
 * names and player fields are checked. The domination tests build on OpenDomination, StartRun and
 * DominationBattle, which fight a level through a GM request and set the manager's result fields
 * by hand, playing BattleScene only for the last battle of a sequence. xUnit makes a new instance
 * per test, so the constructor resets the domination manager for each. All but the first test end
 * by checking that EngineHost.Exceptions is empty.
 */
using card.net;
using card.PlayerAccount;
using Games.CharacterLogic;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  // J27-J33: the activity list, domination, PVP and gongfu, each from the main scene to its result.
  public class ActivityJobTests : GameTest {
    /// <summary>
    /// Each test then starts with the run info cleared on the manager Instance() returns, whatever
    /// an earlier test left there.
    /// </summary>
    public ActivityJobTests() {
      ActivityDominationManager.Instance().ResetActivityInfo();
    }

    // The GM command that the friend-search box sends, as a request of the test's own.
    static void GmRequest(string command) {
      // The callback ignores its argument, so a refused command ends the wait just as an accepted
      // one does; callers check the command's effect themselves.
      bool done = false;
      NetworkSender.Instance().GMCommand(ok => done = true, command);
      RunUntil(() => done, "the reply to " + command);
    }

    /// <summary>
    /// Gives "" for a path that does not exist yet, so RunUntil conditions can poll a label before
    /// its panel is built without calling Label on a missing path.
    /// </summary>
    static string Text(string path) {
      return Exists(path) ? Label(path) : "";
    }

    static void OpenDomination() {
      Send("MainUILogic", "OnActivityClick");
      // Waiting for the second tab means the list holds at least two tabs before the first one,
      // Domination, is tapped; its page is ready once OpenProcess shows.
      RunUntil(() => Exists("GridLimit/1"), "the activity list");
      Tap("GridLimit/0");
      RunUntil(() => Shown("OpenProcess"), "the domination page");
    }

    static void StartRun() {
      OpenDomination();
      // Begin, then attack, in the order the page's buttons are used; LabelRestStar turning
      // non-empty marks the challenge panel as filled in.
      Send("GridActivity/0", "OnBeginClick");
      Send("GridActivity/0", "OnAttackClick");
      RunUntil(() => Text("ChallengeProcess/CustomInfo/LabelRestStar") != "", "the challenge panel");
    }

    // The formation window is a blank placeholder. What it does for the chosen enemy: its battle
    // request (the stand-in's GM "domination:TEAM"), the win and this battle's stars on the
    // manager, the battle flag and BattleScene; back in MainScene the result screen opens.
    static void DominationBattle(string challenge, bool play) {
      ActivityDominationManager m = ActivityDominationManager.Instance();
      Send("GridActivity/0", challenge);
      RunUntil(() => Exists("FormationController(Clone)"), "the formation window");
      // Stars for this battle are the score rise divided by the level's multiple, in integer
      // division: a rise of 3 at multiple 1 gives 3, and a rise of 6 at multiple 2 also gives 3; a
      // loss gives 0.
      int before = m.GetScore;
      GmRequest("domination:" + m.EnmyID);
      m.IsSucceed = Obj_MyselfPlayer.GetMe().battleData.isWin;
      m.CurrentStarLevel = m.IsSucceed ? (m.GetScore - before) / m.CurrentLevelMutiple : 0;
      // Without play the result screen is not opened, so several levels can be fought in a row and
      // only the last goes through BattleScene and the result screen.
      if (!play) return;
      Obj_MyselfPlayer.GetMe().isDominationBattle = true;
      Find("MainUILogic").GetComponent<MainUILogic>().LoadBattleUIScene();
      RunUntil(() => Shown("ActivitySucceedController(Clone)"), "the domination result", 3000);
    }

    [Fact]
    public void ActivityListHasATabPerOpenedActivityAndALockedOneKeepsTheSelection() {
      StartNewPlayer();
      OpenDomination();
      Assert.Equal("Domination", Label("GridLimit/0/Label"));
      Assert.Equal("Gongfu", Label("GridLimit/1/Label"));
      // anniu_5 marks the selected tab and anniu_4 an unselected one, as the checks after the
      // refused tap show.
      Assert.Equal("anniu_5", SpriteName("GridLimit/0/background"));
      Assert.Equal("2014.1.1 ~ 2030.12.31", Label("OpenProcess/LabelTime"));
      Assert.Equal("今日单场最高闯关数： 0  得星： 0", Label("OpenProcess/LabelContent"));
      Assert.Equal(10, ActivityDominationManager.Instance().ActivityList.lastBonus);
      Assert.True(Exists("GridActivity/1"));

      // Gongfu needs level 20, so for a new player this tap only brings the tip and the domination
      // tab stays selected, though curLimitClick still moves to 2.
      Tap("GridLimit/1");
      RunUntil(() => Exists("MessageTips(Clone)"), "the tip");
      Assert.Equal("Opens at level 20.", Label("MessageTips(Clone)/label"));
      Assert.Equal("anniu_5", SpriteName("GridLimit/0/background"));
      Assert.Equal("anniu_4", SpriteName("GridLimit/1/background"));
      Assert.Equal(2, Obj_MyselfPlayer.GetMe().curLimitClick);

      // A drag of the pages by a page width selects the next one (a drag takes no level check).
      Assert.True(UIEventListener.Get(Find("GridActivity/0")).Drag(new Vector2(-640, 0)));
      Assert.Equal("anniu_5", SpriteName("GridLimit/1/background"));
      Assert.Equal(3, Obj_MyselfPlayer.GetMe().curLimitClick);

      // A drag back asks the domination page to load again (its request marks the player in it).
      Assert.True(UIEventListener.Get(Find("GridActivity/1")).Drag(new Vector2(640, 0)));
      Assert.True(Obj_MyselfPlayer.GetMe().bInControlWorld);
    }

    [Fact]
    public void DominationRunChoosesABonusChallengesAndBuysBonusesWithStars() {
      StartNewPlayer();
      OpenDomination();
      Send("GridActivity/0", "OnBeginClick");
      Assert.True(Shown("FirstBonusProcess"));
      Assert.Equal("本次加成10%", Label("FirstBonusProcess/LabelAttackBonus"));
      Send("GridActivity/0", "OnAttackClick");
      RunUntil(() => Text("ChallengeProcess/CustomInfo/LabelRestStar") != "", "the challenge panel");
      Assert.Equal("第1关", Label("ChallengeProcess/CustomInfo/LabelTitle"));
      Assert.Equal("10%", Label("ChallengeProcess/CustomInfo/LabelAttack"));
      Assert.Equal("kuang_4", SpriteName("ChallengeProcess/Challenge1/Frame"));
      Assert.Equal("kuang_1", SpriteName("ChallengeProcess/Challenge3/Frame"));

      // Three one-star battles, with only the last played through, clear levels 1 to 3; their
      // stars are what the bonus shop shows next.
      DominationBattle("ChallengeOneStarEnemy", false);
      Assert.Equal(1, ActivityDominationManager.Instance().EnmyID);
      Assert.Equal(1, ActivityDominationManager.Instance().CurrentLevelMutiple);
      DominationBattle("ChallengeOneStarEnemy", false);
      DominationBattle("ChallengeOneStarEnemy", true);
      Send("ActivitySucceedController(Clone)", "btnClose");
      RunUntil(() => Text("BonusProcess/LabelStar") != "", "the bonus shop");
      // 9 stars cover the attack bonus's 5-star cost, so its button's collider is on, while
      // defence's is off and HP's background is gray.
      Assert.Equal("9", Label("BonusProcess/LabelStar"));
      Assert.Equal("消耗5星", Label("BonusProcess/Attack/Label"));
      Assert.True(Find("BonusProcess/Attack/Button").GetComponent<UIButton>().collider.enabled);
      Assert.False(Find("BonusProcess/Defence/Button").GetComponent<UIButton>().collider.enabled);
      Assert.Equal(Color.gray, Find("BonusProcess/HP/Button/Background").GetComponent<UISprite>().color);

      Send("GridActivity/0", "OnAttackBonusClick");
      // The purchase takes 5 of the 9 stars, leaving 4, and raises attack from 10% to 20%; the run
      // resumes at level 4 after the three levels cleared.
      RunUntil(() => Shown("ChallengeProcess") && Text("ChallengeProcess/CustomInfo/LabelRestStar") == "4", "the challenge after the purchase");
      Assert.Equal("第4关", Label("ChallengeProcess/CustomInfo/LabelTitle"));
      Assert.Equal("20%", Label("ChallengeProcess/CustomInfo/LabelAttack"));
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ALostRunShowsItsResultAndReplaysAndAFourthRunInADayIsRefused() {
      StartNewPlayer();
      StartRun();
      // This new player loses against three-star enemies: the result shows mFailed, with 0 levels
      // cleared and 0 stars.
      DominationBattle("ChallengeThreeStarEnemy", false);
      DominationBattle("ChallengeThreeStarEnemy", false);
      DominationBattle("ChallengeThreeStarEnemy", true);
      string result = "ActivitySucceedController(Clone)/";
      Assert.True(Shown(result + "mFailed"));
      Assert.False(Shown(result + "mSucceed") || Shown(result + "mStar1"));
      Assert.Equal("本次挑战结束，您闯过了0关", Label(result + "mTotalScore"));
      Assert.Equal("累计得星：0", Label(result + "mGetStar"));

      // Replay: the stored battle again; a second tap is ignored (the battle is not restarted).
      ActivitySucceedController screen = Find("ActivitySucceedController(Clone)").GetComponent<ActivitySucceedController>();
      screen.btnReShow();
      Assert.Equal("BattleScene", Application.loadedLevelName);
      GameObject battle = Find("BattleLogic");
      screen.btnReShow();
      // Assert.Same compares object identity, so a reloaded scene with a new BattleLogic would
      // fail here.
      Assert.Same(battle, Find("BattleLogic"));
      // The replay has to end, with MainScene and MainUILogic back, before the domination page can
      // be opened again.
      RunUntil(() => Application.loadedLevelName == "MainScene" && Exists("MainUILogic"), "the end of the replay", 3000);

      OpenDomination();
      // DominationTimes is read from the account; at 3 the next begin is refused with a tip, and
      // the page stays on OpenProcess with neither the bonus choice nor the challenge shown.
      RunUntil(() => PlayerAccountManager.Instance().DominationTimes == 3, "the day's runs");
      Send("GridActivity/0", "OnBeginClick");
      RunUntil(() => Exists("MessageTips(Clone)"), "the tip");
      Assert.Equal("No domination tries left today.", Label("MessageTips(Clone)/label"));
      Assert.True(Shown("OpenProcess"));
      Assert.False(Shown("FirstBonusProcess") || Shown("ChallengeProcess"));
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AWonLevelShowsItsStarsAndEveryFifthLevelPaysAReward() {
      StartNewPlayer();
      StartRun();
      // Levels 1 to 4 are fought without the result screen; level 5 is played through so that its
      // result and the five-level reward follow.
      for (int level = 1; level < 5; level++) DominationBattle("ChallengeOneStarEnemy", false);
      DominationBattle("ChallengeOneStarEnemy", true);
      string result = "ActivitySucceedController(Clone)/";
      Assert.True(Shown(result + "mSucceed"));
      Assert.True(Shown(result + "mStar3"));
      Assert.Equal("最终得星：[FFFFFF]3×1[-]", Label(result + "mTotalScore"));
      Assert.Equal("再闯过[FFFFFF]1[-]关 可以加强属性！！", Label(result + "mBonus"));
      Assert.Equal("马上开始结算奖励！！", Label(result + "mWard"));

      Send("ActivitySucceedController(Clone)", "btnClose");
      RunUntil(() => Shown("FinishChallengeWorldController(Clone)/GetReward"), "the reward screen");
      string reward = "FinishChallengeWorldController(Clone)/";
      // 15 equals five levels at the 3 stars the fifth one earned; the reward is 1500 money, 15
      // diamonds and a single card, since reward/1 is not shown.
      Assert.Equal("1-5关得星总数：15", Label(reward + "LabelStarNumber"));
      Assert.Equal("超出今天最高成绩15颗星，获得:", Label(reward + "LabelContent"));
      Assert.Equal("1500", Label(reward + "MoneySet/LabelMoney"));
      Assert.Equal("15", Label(reward + "DiamondSet/LabelDiamond"));
      Assert.Equal("head_1021", SpriteName("reward/0/Icon"));
      Assert.False(Shown("reward/1"));
      Send("FinishChallengeWorldController(Clone)", "GetReward");
      // The tip is read straight after Send, so claiming must show it without the game running
      // further.
      Assert.Equal("Reward claimed.", Label("MessageTips(Clone)/label"));
      RunUntil(() => Shown("ChallengeProcess") && Text("ChallengeProcess/CustomInfo/LabelTitle") == "第6关", "the next level");
      // After the claim the run goes on at level 6, and money reads 6500, which includes the 1500
      // just paid.
      Assert.Equal(6500, Obj_MyselfPlayer.GetMe().money);
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void DominationRankingListsThePlayersAndReturnGoesBack() {
      StartNewPlayer();
      GmRequest("level:3");
      StartRun();
      // domination:1 gives this player one cleared level and 3 stars, which its ranking row must
      // show.
      GmRequest("domination:1");
      Send("GridActivity/0", "OnRankButtonClick");
      RunUntil(() => Shown("RankProcess/objGrid/RankingItem(Clone)"), "the ranking");
      // Other tests' players share the stand-in: this one is the only one at level 3.
      Transform row = null;
      foreach (Transform t in Find("RankProcess/objGrid").transform)
        if (t.FindChild("LabelLevel").GetComponent<UILabel>().text == "等级：3") row = t;
      Assert.Equal("我叫无名氏", row.FindChild("LabelName").GetComponent<UILabel>().text);
      Assert.Equal("总闯关数：1", row.FindChild("LabelChuangguan").GetComponent<UILabel>().text);
      Assert.Equal("得星：3", row.FindChild("LabelStar").GetComponent<UILabel>().text);
      Assert.Equal("head_1038", row.FindChild("CardIcon/Icon").GetComponent<UISprite>().spriteName);
      // Only the rank's sign is checked, since its value depends on the other players stored.
      Assert.True(int.Parse(row.FindChild("LabelRank").GetComponent<UILabel>().text) > 0);

      // Return switches back to ChallengeProcess at once; the panels are checked with no wait.
      Send("RankProcess", "OnReturn");
      Assert.True(Shown("ChallengeProcess"));
      Assert.False(Shown("RankProcess"));
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PvpFromLevel16AsksForTheOpponentsAndOpensThePvpWindow() {
      StartNewPlayer();
      Send("MainController", "OnPVPClick");
      RunUntil(() => Exists("MessageTips(Clone)"), "the tip");
      Assert.Equal("Opens at level 16.", Label("MessageTips(Clone)/label"));
      // The refused click leaves the opponent list null, so no opponents were stored below level
      // 16.
      Assert.Null(Obj_MyselfPlayer.GetMe().pvpPlayerInfoList);

      // At level 16 the same click fills the opponent list, including Wanderer, with five PVP
      // tries and a positive hero rank by the time the window exists.
      GmRequest("level:16");
      Send("MainController", "OnPVPClick");
      RunUntil(() => Exists("PVPController(Clone)"), "the PVP window");
      Assert.Contains(Obj_MyselfPlayer.GetMe().pvpPlayerInfoList, p => p.strName == "Wanderer");
      Assert.Equal(5, Obj_MyselfPlayer.GetMe().nPvPTimes);
      Assert.True(Obj_MyselfPlayer.GetMe().nHeroRank > 0);
      Send("MainUILogic", "OnPvPShop");
      RunUntil(() => Shown("PvPShopController(Clone)"), "the PVP score shop (a blank placeholder)");
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void GongfuResultShowsTheEnemyLeaderAndTheRewardCardAndGoesBack() {
      StartNewPlayer();
      // Level 20 unlocks the gongfu tab that the first test finds locked, so this tap selects it
      // (anniu_5).
      GmRequest("level:20");
      Send("MainUILogic", "OnActivityClick");
      RunUntil(() => Exists("GridLimit/1"), "the activity list");
      Tap("GridLimit/1");
      Assert.Equal("anniu_5", SpriteName("GridLimit/1/background"));
      Obj_MyselfPlayer me = Obj_MyselfPlayer.GetMe();
      // The gongfu page is a blank placeholder: its story step, reward, enemy, battle request (the
      // stand-in's GM "gongfu:CARD") and flag, and BattleScene; back in MainScene the result opens.
      me.gfStoryID = 7;
      // The entry whose GongFuProcessID equals gfStoryID, 7, carries reward 1055, which the result
      // shows as head_1055.
      me.gongfuDatas.Add(new GongFuData { GongFuProcessID = 7, GongFuReward = 1055 });
      me.gfBattleLeaderID = 1021;
      me.bInGongfu = true;
      GmRequest("gongfu:1021");
      Find("MainUILogic").GetComponent<MainUILogic>().LoadBattleUIScene();
      RunUntil(() => Shown("GongFuResultController(Clone)"), "the gongfu result", 3000);
      Assert.True(Shown("GongFuResultController(Clone)/SuccessSet"));
      Assert.False(Shown("GongFuResultController(Clone)/FailSet"));
      Assert.Equal("Court Lady", Label("GongFuResultController(Clone)/SuccessSet/LabelTitle"));
      Assert.Equal("head_1055", SpriteName("TrophyItems/0/Icon"));

      Send("GongFuResultController(Clone)", "OnContinueClick");
      // Continue goes back to the activity list with the gongfu tab still selected.
      RunUntil(() => Shown("LimitController(Clone)"), "the activity list");
      Assert.Equal("anniu_5", SpriteName("GridLimit/1/background"));
      Assert.Empty(EngineHost.Exceptions);
    }
  }
}
