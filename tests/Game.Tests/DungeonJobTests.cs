/*
 * Drives the dungeon flow against the game host: chapter and stage lists, buying stamina, choosing
 * a helper, playing and resuming battles, and the settlement. State is changed with Gm cheats and
 * then brought in by logging in again; PlayerPastTheGuide combines a new player, the cheats and
 * that relogin. A battle started by the battle cheat is resumed by the login itself, so several
 * tests wait for BattleScene after Relogin instead of the main scene. Path prefixes for the
 * dungeon window, battle logic and settlement are kept as constants.
 */
using System;
using System.Linq;
using card.net;
using Games.CharacterLogic;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  // J17-J21: a dungeon's chapters and stages, stamina, the helper, the battle and the settlement.
  public class DungeonJobTests : GameTest {
    const string Dungeon = "DungeonController(Clone)/", Battle = "BattleLogic/", Settle = "SettleController(Clone)/";

    // Back to the login screen and in again: the login reply brings what the cheats changed.
    static void Relogin(Func<bool> arrived, string what) {
      ReturnToLogin();
      Send("GateController(Clone)", "onStartGame");
      // The caller's check decides what counts as arrival: the main scene, or a resumed battle
      // scene.
      RunUntil(arrived, what, 600);
    }

    static void PlayerPastTheGuide(string cheats) {
      StartNewPlayer();
      // guide:3000 always comes before the test's own cheats, so the relogin lands past the guide.
      Gm("guide:3000 " + cheats);
      Relogin(() => Exists("TeamController(Clone)"), "the main scene");
    }

    static void OpenDungeons() {
      Send("MainUILogic", "OnDungeonClick");
      RunUntil(() => Shown("DungeonController(Clone)"), "the dungeon window");
    }

    [Fact]
    public void ChaptersOpenByProgressTheLastIsRememberedAndStagesShowStarsStateAndCost() {
      // Stages 1 to 3 passed at level 3: chapter 1 is selected (anniu_5), and stage 1 shows passed
      // with three stars and costs 3 stamina.
      PlayerPastTheGuide("pass:1 pass:2 pass:3 level:3");
      OpenDungeons();
      string chapters = Dungeon + "DungeonSelectPanel/DungeonGrid/";
      Assert.Equal("Chapter 1", Label(chapters + "0/Label"));
      Assert.Equal("Chapter 2", Label(chapters + "1/Label"));
      Assert.Equal("anniu_5", SpriteName(chapters + "0/DungeonBg"));
      Assert.Equal("zi_yitongguan", SpriteName(Dungeon + "GridDungeon/1/State"));
      Assert.True(Shown(Dungeon + "GridDungeon/1/Stars/Star3"));
      Assert.Equal("3", Label(Dungeon + "GridDungeon/1/LabelPower"));

      Assert.True(Click(chapters + "1"));
      // In chapter 2, stage 4 is newly open with no stars and costs 5.
      Assert.Equal("zi_xinkaiqi", SpriteName(Dungeon + "GridDungeon/4/State"));
      Assert.False(Shown(Dungeon + "GridDungeon/4/Stars/Star1"));
      Assert.Equal("5", Label(Dungeon + "GridDungeon/4/LabelPower"));

      // After the relogin the selection sprite is on chapter 2, the last one chosen. With a bag
      // limit of 1, the stage click is refused with the bag-full tip before the helper window.
      Gm("bag:1");
      Relogin(() => Exists("TeamController(Clone)"), "the main scene");
      OpenDungeons();
      Assert.Equal("anniu_5", SpriteName(chapters + "1/DungeonBg"));
      Assert.True(Click(Dungeon + "GridDungeon/4"));
      EngineHost.RunFrames(30);
      Assert.Equal("Your card bag is full.", Tip());
      Assert.False(Exists("SelectBattleAssistController(Clone)"));
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ShortStaminaIsBoughtWithDiamondsAndTooFewDiamondsOfferRecharge() {
      // With no stamina, the first purchase is offered for 50 diamonds; accepting leaves 50
      // diamonds and refills stamina to 32.
      PlayerPastTheGuide("power:0");
      OpenDungeons();
      Click(Dungeon + "GridDungeon/1");
      Assert.Equal("Buy stamina for 50 diamonds?", Tip());
      UIEventListener.Get(TipsManager.getYesButton()).Click();
      RunUntil(() => Tip() == "Purchase complete.", "the purchase");
      Assert.Equal("32/32", Label("MainController/userPower"));
      Assert.Equal("50", Label("MainController/userDollar"));

      // The second purchase is quoted at 100. With 10 diamonds, the yes button only leads to the
      // recharge offer, and diamonds and stamina stay as they were.
      Gm("power:0 dollar:10");
      OpenDungeons();
      Click(Dungeon + "GridDungeon/1");
      Assert.Equal("Buy stamina for 100 diamonds?", Tip());
      UIEventListener.Get(TipsManager.getYesButton()).Click();
      EngineHost.RunFrames(30);
      Assert.Equal("Not enough diamonds. Recharge now?", Tip());
      Assert.Equal("10", Label("MainController/userDollar"));
      Assert.Equal("0/32", Label("MainController/userPower"));

      // The battle request of the formation window (a placeholder) refused for stamina: the server's offer quotes 100 too.
      Gm("dollar:70", () => Label("MainController/userDollar") == "70");
      NetworkSender.Instance().AskBattleData(ok => { }, 1, 1);
      RunUntil(() => Tip() == "Buy stamina for 100 diamonds?", "the offer after the refusal");
      // 70 diamonds are still short of 100, so accepting again only brings the recharge offer and
      // the count stays at 70.
      UIEventListener.Get(TipsManager.getYesButton()).Click();
      EngineHost.RunFrames(30);
      Assert.Equal("Not enough diamonds. Recharge now?", Tip());
      Assert.Equal("70", Label("MainController/userDollar"));
    }

    [Fact]
    public void HelpersComeSortedAndTheChosenOneJoinsTheBattleArrayBeforeTheFormation() {
      PlayerPastTheGuide("");
      OpenDungeons();
      Click(Dungeon + "GridDungeon/1");
      RunUntil(() => Shown("SelectBattleAssistController(Clone)"), "the helper window");
      Transform[] rows = Find("SelectBattleAssistController(Clone)/listParent").transform.Cast<Transform>().ToArray();
      Assert.NotEmpty(rows);
      // Each row's star count is parsed from its frame sprite name past the first ten characters;
      // the rows must be in descending star order.
      int[] stars = rows.Select(r => int.Parse(r.Find(r.name + "/Frame").GetComponent<UISprite>().spriteName.Substring(10))).ToArray();
      Assert.Equal(stars.OrderByDescending(s => s), stars);  // no friends: all of friendship 0, then by star
      Assert.Equal("萍水相逢", rows[0].Find("LabelFriend").GetComponent<UILabel>().text);
      string chosen = rows[0].Find("LabelName").GetComponent<UILabel>().text;

      // Clicking the first helper opens the formation window, and by then that helper's card guid
      // must already be in the battle array at nfightFriendPos.
      Assert.True(UIEventListener.Get(rows[0].gameObject).Click());
      RunUntil(() => Exists("FormationController(Clone)"), "the formation window (a placeholder)");
      Obj_MyselfPlayer me = Obj_MyselfPlayer.GetMe();
      Assert.Equal(chosen, me.currentAssistFriend.name);
      Assert.Equal(me.currentAssistFriend.cardGuiId, me.battleArray[me.nfightFriendPos]);
    }

    [Fact]
    public void BattlesPlayTheirDataWithBuffsReviveSwapAutoAndReturnToTheMainScene() {
      // A device with no account goes from login straight into the tutorial battle, before any
      // hero choice.
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists(Battle + "talkingDialog/ContentPanel/lastDialog"), "the tutorial's story", 600);
      Assert.Equal("Halt! Nobody passes this bridge.", Label(Battle + "talkingDialog/ContentPanel/lastDialog"));
      string enemy = Battle + "TopSlots/1/BattleCard-7";
      // The second enemy's poison buff must sit centred on its card, and must disappear once that
      // card drops to 0 hp.
      RunUntil(() => Exists(enemy + "/Buff_2") && Find(enemy + "/Buff_2").transform.localPosition.x == 0, "the poison on the second enemy, on the card", 3000);
      RunUntil(() => !Exists(enemy + "/Buff_2"), "the poison gone with its card");
      Assert.Equal("0", Label(Battle + "TopSlots/1/hpLabel"));
      RunUntil(() => Shown(Battle + "battleResult/win"), "the win banner");
      RunUntil(() => Exists("CharacterSelectController(Clone)"), "the hero choice", 600);
      Send("CharacterSelectController(Clone)", "OnSelectHeroClick");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");

      // A stage-5 battle held by the stand-in: the login resumes it.
      Gm("guide:3000 level:3 card:1099 battle:5");
      Relogin(() => Application.loadedLevelName == "BattleScene", "the unfinished battle");
      string forward = Battle + "forwardSprite", own = Battle + "BottomSlots/0/BattleCard-0";
      RunUntil(() => !Shown(forward), "the march");
      // Below level 5 acceleration is refused: a tip shows, the speed number stays 1 and
      // Time.timeScale stays 1.
      Send("BattleLogic", "OnAccelerate");
      EngineHost.RunFrame();
      Assert.Equal("Opens at level 5.", Tip());
      Assert.Equal("1", SpriteName(Battle + "accelerate/Num"));
      Assert.Equal(1f, Time.timeScale);
      RunUntil(() => Shown(forward), "the end of round 1", 3000);
      // Forward at the end of round 1 starts round 2; the money already dropped is non-zero and is
      // kept to compare after the restart.
      Send("BattleLogic", "OnForwardBtnPressed");
      RunUntil(() => !Shown(forward), "round 2");
      string dropped = Label("BattleInfo/moneyLabel");
      Assert.NotEqual("0", dropped);

      // The game is closed and opened again in round 2: the login resumes it with round 1's drops.
      NewDevice(dir);
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Application.loadedLevelName == "BattleScene", "round 2 resumed", 600);
      Assert.Equal(dropped, Label("BattleInfo/moneyLabel"));
      RunUntil(() => Shown(forward), "the end of round 2", 3000);
      Assert.Equal("0", Label(Battle + "BottomSlots/0/hpLabel"));

      // The own card is at 0 hp. Tapping it offers a revive for 1000 of the 5000 gold, and
      // accepting takes the gold at once; the card comes back with 800 hp.
      Assert.True(Click(own));
      Assert.Equal("You have 5000 gold. Revive for 1000 gold?", Tip());
      Assert.True(UIEventListener.Get(TipsManager.getYesButton()).Click());
      Assert.Equal(4000, Obj_MyselfPlayer.GetMe().money);
      RunUntil(() => Label(Battle + "BottomSlots/0/hpLabel") == "800", "the revived card");
      Assert.False(Exists(Battle + "BottomSlots/0/ReviveAnimation(Clone)"));
      // Dragging 300 units to the right moves the card from slot 0 to slot 2.
      Assert.True(UIEventListener.Get(Find(own)).Drag(new Vector2(300, 0)));
      Assert.True(Exists(Battle + "BottomSlots/2/BattleCard-0"));
      Send("BattleLogic", "OnAutoMoveClick");
      Assert.True(Shown(Battle + "autoMove/AT"));
      RunUntil(() => Shown(Battle + "battleResult/win"), "the win of round 3", 3000);
      RunUntil(() => Exists(Settle + "Dungeon"), "the main scene's settlement", 600);
      Assert.Equal("4186", Label("MainController/userMoney"));  // 5000, 1000 for the revive, 186 dropped
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheSettlementCountsTheRewardsShowsTheLevelUpAndAfterALossIgnoresTaps() {
      StartNewPlayer();
      // battle:4 leaves a lost battle to resume. Its settlement shows the fail set and no money,
      // and a background tap opens nothing, not even the friend settlement.
      Gm("guide:3000 battle:4");
      Relogin(() => Application.loadedLevelName == "BattleScene", "the unfinished battle");
      RunUntil(() => Exists(Settle + "FailSet"), "the settlement of the lost battle", 3000);
      Assert.True(Shown(Settle + "FailSet"));
      Assert.Equal("0", Label(Settle + "moneyCount"));
      Assert.True(Click(Settle + "backGround"));
      EngineHost.RunFrames(30);
      Assert.True(Shown("SettleController(Clone)"));
      Assert.False(Exists("FriendSettleController(Clone)"));

      // Exp 80 plus this battle's 30 makes 110, over the 100 a level-one player needs, so the
      // settlement shows level 2 and the stamina cap rising from 32 to 34.
      Gm("card:1099 pass:1 pass:2 exp:80 battle:3");
      Relogin(() => Application.loadedLevelName == "BattleScene", "the next unfinished battle");
      Send("BattleLogic", "OnAutoMoveClick");
      // Pointing the client at a free local port makes the round-2 request fail with
      // NETWORK_ERROR; restoring the address lets auto mode's next request through.
      Uri server = HTTPClientAPI.uri;
      HTTPClientAPI.uri = new Uri("http://127.0.0.1:" + Loopback.FreePort() + "/game");
      RunUntil(() => Tip() == "ERROR: NETWORK_ERROR", "the refused request for round 2", 3000);
      HTTPClientAPI.uri = server;  // auto mode asks again
      RunUntil(() => Shown("SettleController(Clone)"), "the settlement of the won battle", 6000);
      RunUntil(() => Label(Settle + "levelValue") == "2", "the exp bar over the new level");
      Assert.Equal("Chapter 1", Label(Settle + "DungeonCollection"));
      Assert.Equal("Stage 1-3", Label(Settle + "Dungeon"));
      Assert.Equal("30", Label(Settle + "expCount"));
      Assert.Equal("108", Label(Settle + "moneyCount"));  // the minions' share; the boss drops its card
      Assert.Equal("升级啦", Label(Settle + "trophy"));
      Assert.Equal("32", Label(Settle + "levelUpData/LabelEnergyBefore"));
      Assert.Equal("[44af1d]34[000000]", Label(Settle + "levelUpData/LabelEnergyAfter"));
      Assert.True(Shown(Settle + "star1") && Shown(Settle + "star2") && Shown(Settle + "star3"));

      // The first tap hides the level-up panel and shows the trophies; the second opens the window
      // for the new hero from the boss's card drop.
      Assert.True(Click(Settle + "backGround"));
      Assert.False(Shown(Settle + "levelUpData"));
      Assert.Equal("获得战利品", Label(Settle + "trophy"));
      Assert.True(Shown(Settle + "TrophyItems/0"));
      Assert.True(Click(Settle + "backGround"));
      RunUntil(() => Exists("HeroInfoDetailController(Clone)"), "the new hero's window (a placeholder)");
      Assert.Empty(EngineHost.Exceptions);
    }
  }
}
