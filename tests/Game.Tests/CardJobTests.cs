/*
 * Drives the game host through the main screen, card list, card pickers, gallery and lottery the
 * way a player would: it posts button messages to named scene objects and then waits for what each
 * one should bring up. Every test begins with StartPlayer, so each starts on the main scene with a
 * new hero. It then uses Gm cheats to set stamina, currency, bag size or cards before acting. The
 * local helpers read a grid only through its active direct children and their labels. Each test
 * ends by checking that the host logged no exceptions.
 */
using System;
using System.Linq;
using Games.CharacterLogic;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  // Main screen, cards and lottery (jobs 9-16 and 44). Windows without a class are blank placeholders; where the
  // next step lies in one, the test does what that window's button would do and says so.
  public class CardJobTests : GameTest {
    // A new player who skips the guide, on the main scene.
    static void StartPlayer() {
      // Login has a fixed order: the server list must show its second entry before the start
      // message, and the hero choice must exist before a hero is clicked.
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("CharacterSelectController(Clone)"), "the hero choice", 3000);
      // Object 1026 is the hero that the level-up test later reads back as Archer's template, so
      // every player here starts owning that card.
      Click(Find("1026"));
      Send("CharacterSelectController(Clone)", "SkipGuide");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
    }

    static GameObject[] Items(string grid) {
      // activeSelf reads each child's own flag, not whether the grid itself is shown; deeper
      // descendants are not counted, and the order is the transform order.
      return Find(grid).transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf).ToArray();
    }

    static string Name(GameObject item, string label = "LabelName") {
      // Transform.Find returns null for a missing child, so a changed label path throws here
      // instead of returning empty text.
      return item.transform.Find(label).GetComponent<UILabel>().text;
    }

    static GameObject Item(string grid, string name, string label = "LabelName") {
      // First throws InvalidOperationException when no active item has that text; when names
      // repeat, it returns the earliest item in grid order.
      return Items(grid).First(g => Name(g, label) == name);
    }

    static bool Click(GameObject go) {
      // Tests assert on the boolean result to tell a click that was taken from one that was
      // refused, such as the main button on its own page or an unowned gallery card.
      return UIEventListener.Get(go).Click();
    }

    // The ten small cards shown (they are renamed to the drawn templates).
    static int Drawn() {
      // Counts active small cards only, so the count is zero after a single draw and ten after a
      // ten-draw.
      return Items("LotteryResultController(Clone)/cardTen").Length;
    }

    static void OpenPicker(CultivateType type, bool selectHero, string grid) {
      // Both flags are set before the message because the picker decides which grid to fill from
      // them: with UPDATE, true gives gridUpdate and false gives gridMaterial.
      Obj_MyselfPlayer.GetMe().curCultivateType = type;
      Obj_MyselfPlayer.GetMe().isSelectHero = selectHero;
      Send("MainUILogic", "OnHeroChooseWindowClick");
      // The wait needs the grid shown and holding at least one item, so an empty picker times out
      // here instead of passing the later asserts.
      RunUntil(() => Shown(grid) && Items(grid).Length > 0, "the picker " + grid);
    }

    [Fact]
    public void TheTopBarFollowsThePlayerStaminaRefillsAndTheBottomBarSwitchesPages() {
      StartPlayer();
      // A new player's top bar shows level-one exp at 0/100 and stamina at its cap of 32, with no
      // refill countdown while stamina is full.
      Assert.Equal("我叫无名氏", Label("MainController/userName"));
      Assert.Equal("0/100", Label("MainController/userExpNum"));
      Assert.Equal("32/32", Label("MainController/userPower"));
      Assert.Equal("5000", Label("MainController/ComplexBar/moneySet/LabelYuanbao"));
      Assert.Equal("100", Label("MainController/ComplexBar/DiamendSet/LabelBaoshi"));
      Assert.False(Shown("MainController/labelTime"));
      Assert.True(Shown("MainController/mailPrompt"));

      // The countdown label appears only once stamina falls below the cap.
      Gm("power:10", () => Label("MainController/userPower") == "10/32");
      Assert.True(Shown("MainController/labelTime"));
      // Moving the last refill 610 seconds back and running one frame adds two points (10 to 12)
      // and leaves over four minutes on the countdown, which fits about five minutes per point.
      GameManager.Instance.lastPowerTime = DateTime.Now.AddSeconds(-610);
      EngineHost.RunFrame();
      Assert.Equal("12/32", Label("MainController/userPower"));
      Assert.StartsWith("剩余时间：04:", Label("MainController/labelTime"));
      // A gap far larger than a full refill stops at the cap of 32 instead of overshooting, and
      // the countdown hides again.
      GameManager.Instance.lastPowerTime = DateTime.Now.AddSeconds(-100000);
      EngineHost.RunFrame();
      Assert.Equal("32/32", Label("MainController/userPower"));
      Assert.False(Shown("MainController/labelTime"));
      // The refreshes keep one hero entry per card of the table.
      Assert.Equal(GCGame.Table.TableManager.GetCard().Count, Obj_MyselfPlayer.GetMe().heroList.Count);

      // While a page is open, its own bottom button is disabled: the shop button loses its
      // collider, and a click on the main button from the main page is refused.
      Send("MainController", "OnShopClick");
      RunUntil(() => Shown("LotteryController(Clone)"), "the shop page");
      Assert.False(Find("MainController/ShopButton").GetComponent<BoxCollider>().enabled);
      Send("MainController", "OnMainClick");
      RunUntil(() => Shown("TeamController(Clone)"), "the main page");
      Assert.False(Click(Find("MainController/MainButton")));

      // The guild button only raises a tip; comparing windowPanel's child count before and after
      // shows that no window was added.
      int windows = Find("MainUILogic/windowPanel").transform.childCount;
      Send("MainController", "OnGuildClick");
      Assert.Equal("Come sooning", Tip());
      Assert.Equal("I'm sorry!", Label("UI Root (2D)/MessageTips(Clone)/title"));
      Assert.Equal(windows, Find("MainUILogic/windowPanel").transform.childCount);
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheTeamPageOpensAtStartTheMainButtonReturnsToItAndItsSlotsAnswer() {
      StartPlayer();
      Assert.True(Shown("TeamController(Clone)"));
      Send("MainUILogic", "OnCardClick");
      // Each wait needs one page shown and the other hidden, so it fails if the card page opens on
      // top of the team page instead of replacing it.
      RunUntil(() => Shown("HeroController(Clone)") && !Shown("TeamController(Clone)"), "the card page");
      Send("MainController", "OnMainClick");
      RunUntil(() => Shown("TeamController(Clone)") && !Shown("HeroController(Clone)"), "the team page again");

      Send("MainUILogic", "flashdungeon");
      // Single also proves the flash left exactly one TweenScale on the dungeon button, set to
      // ping-pong.
      Assert.Equal(UITweener.Style.PingPong, Find("TeamController(Clone)/Dungeon").GetComponents<TweenScale>().Single().style);
      Transform slot = Find("TeamController(Clone)").transform.Find("Slot1");
      // Each lookup throws when a Sprite0 to Sprite2 child is missing, so this loop checks the
      // slot's three sprites exist before the message is sent.
      for (int i = 0; i < 3; i++) slot.Find("Sprite" + i).GetComponent<UISprite>();
      // The slot object is passed as the message argument, so the handler updates that slot alone.
      Find("MainUILogic").SendMessage("OnTeamSlotChanged", slot.gameObject);
      Assert.Equal("touxiang_33", slot.Find("Sprite2").GetComponent<UISprite>().spriteName);
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheCardListOpensDetailsAndALockIsKeptAcrossRuns() {
      StartPlayer();
      // Three added cards plus the starting one make four; waiting on the bag count makes sure the
      // cheat reply has arrived before the card page opens.
      Gm("card:2001 card:1055 card:1099", () => Obj_MyselfPlayer.GetMe().cardBagList.Count == 4);
      Send("MainUILogic", "OnCardClick");
      const string list = "HeroController(Clone)/listParent";
      RunUntil(() => Shown(list) && Items(list).Length == 4, "the card list");
      Assert.Equal(new[] { "Archer", "Exp Book", "Monk", "General" }, Items(list).Select(g => Name(g)));
      // The team label is set on the first three items and empty on General, which the fate checks
      // below depend on.
      Assert.Equal(new[] { "已上阵", "已上阵", "已上阵", "" }, Items(list).Select(g => Name(g, "LabelIsInTeam")));

      // An experience-book card has no details window: clicking it only raises a tip.
      Click(Item(list, "Exp Book"));
      Assert.StartsWith("白字黑字写得这么明白", Tip());
      Assert.False(Exists("HeroInfoController(Clone)"));

      Click(Item(list, "Monk"));
      RunUntil(() => Shown("HeroInfoController(Clone)"), "the card details");
      Assert.Equal("Monk", Label("HeroInfoController(Clone)/cardName"));
      Assert.Equal("1/40", Label("HeroInfoController(Clone)/cardLevel"));
      Assert.Equal("1100", Label("HeroInfoController(Clone)/cardHP"));
      // The skill label carries a color code inside its text, so the whole string is compared.
      Assert.Equal("Charge[9d2f07] 1/10", Label("HeroInfoController(Clone)/skillSpecialName"));
      // Monk's fates: with Archer (in the team) met in orange, with General (not in it) unmet in white; the fate window greys General.
      Assert.Equal(new[] { "[ff9900]Bow and Staff", "[ffffff]Old Comrades", "" }, new[] { 0, 1, 2 }.Select(i => Label("HeroInfoController(Clone)/FateList/" + i)));
      Send("HeroInfoController(Clone)", "OnCombinationClick");
      RunUntil(() => Shown("CombinationController(Clone)"), "the fate window");
      // Each fate row's first member icon is read, in the same order as the fate list above.
      Assert.Equal(new[] { Color.white, Color.gray }, Items("CombinationController(Clone)/fateGrid").Select(g => g.transform.Find("0/Icon").GetComponent<UISprite>().color));
      // This returns from the fate window to the details window, where the protect button lives.
      Send("CombinationController(Clone)", "OnHeroInfoClick");
      Send("HeroInfoController(Clone)", "OnProtectClick");
      Assert.Equal("zi_quxiaobaohu", Find("HeroInfoController(Clone)/isProtected").GetComponent<UISprite>().spriteName);
      Send("HeroInfoController(Clone)", "OnBackHeroPageClick");
      // On the list, the lock shows as an active suoding child on the item; this same marker is
      // read again after the restart.
      Assert.True(Item(list, "Monk").transform.Find("suoding").gameObject.activeSelf);

      // Resetting the host, releasing the player singleton and registering the scenes again act as
      // closing and reopening the game, so the lock can only return from stored data.
      EngineHost.Reset();
      Obj_MyselfPlayer.ReleaseMe();
      Host.Scenes.Register();
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list of the next run");
      // The account already exists, so this login goes straight to TeamController with no hero
      // choice.
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene of the next run");
      Send("MainUILogic", "OnCardClick");
      RunUntil(() => Shown(list) && Items(list).Length == 4, "the card list of the next run");
      Assert.True(Item(list, "Monk").transform.Find("suoding").gameObject.activeSelf);
      Assert.False(Item(list, "General").transform.Find("suoding").gameObject.activeSelf);
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheLevelUpPickerOffersUpToSixMaterials() {
      StartPlayer();
      // Builds "card:1055" followed by seven " card:1102" entries; with the starting card the bag
      // holds nine.
      Gm("card:1055" + string.Concat(Enumerable.Repeat(" card:1102", 7)), () => Obj_MyselfPlayer.GetMe().cardBagList.Count == 9);
      Send("MainUILogic", "OnLevelUpClick");
      // The level-up screen is opened first so that the picker returns to it after a choice.
      RunUntil(() => Shown("CardUpdateController(Clone)"), "the level-up screen (a placeholder)");

      // What the level-up screen's hero slot does: the picker on its hero grid.
      OpenPicker(CultivateType.UPDATE, true, "HeroChooseController(Clone)/gridUpdate");
      // Take(2) checks only that the team's Archer and Monk lead the hero grid.
      Assert.Equal(new[] { "Archer", "Monk" }, Items("HeroChooseController(Clone)/gridUpdate").Take(2).Select(g => Name(g)));
      Click(Item("HeroChooseController(Clone)/gridUpdate", "Archer"));
      RunUntil(() => Shown("CardUpdateController(Clone)"), "the level-up screen again");
      Assert.Equal(1026, Obj_MyselfPlayer.GetMe().updateHeroItem.templateID);

      // Its material slots: the picker on its material grid.
      const string grid = "HeroChooseController(Clone)/gridMaterial";
      OpenPicker(CultivateType.UPDATE, false, grid);
      GameObject[] materials = Items(grid);
      // The material grid offers only the seven Emperor copies; the Archer chosen as the hero and
      // Monk are not among them.
      Assert.Equal(7, materials.Length);
      Assert.All(materials, g => Assert.Equal("Emperor", Name(g)));
      // Six picks cost 100 gold and give 200 exp each, hence 600 and 1200; once six are chosen,
      // the seventh item shows the banned frame wujianglan_2.
      foreach (GameObject m in materials.Take(6)) Click(m);
      Assert.Equal("600", Label("HeroChooseController(Clone)/costMoney"));
      Assert.Equal("1200", Label("HeroChooseController(Clone)/totalExp"));
      Assert.Equal("wujianglan_2", materials[6].transform.Find("Sprite (ban)").GetComponent<UISprite>().spriteName);

      // A seventh pick raises a tip, leaves its checkmark off and keeps the cost at 600, so six is
      // the limit.
      Click(materials[6]);
      Assert.Equal("No more materials can be chosen.", Tip());
      Assert.False(materials[6].transform.Find("Checkbox/Checkmark").gameObject.activeSelf);
      Assert.Equal("600", Label("HeroChooseController(Clone)/costMoney"));
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheEvolveListSaysWhichCardsCanEvolve() {
      StartPlayer();
      // Four added cards plus the starter make five, yet the evolution grid lists only two of
      // them.
      Gm("card:1055 card:1008 card:1021 card:1038", () => Obj_MyselfPlayer.GetMe().cardBagList.Count == 5);
      Send("MainUILogic", "OnEvolutionClick");
      RunUntil(() => Shown("HeroEvolutionController(Clone)"), "the evolve screen (a placeholder)");

      // What the evolve screen's card slot does.
      const string grid = "HeroChooseController(Clone)/gridEvolution";
      OpenPicker(CultivateType.EVOLUTION, true, grid);
      Assert.Equal(new[] { "Court Lady", "Swordsman" }, Items(grid).Select(g => Name(g)));
      // The second label column tells the two apart: Court Lady gets the can-evolve label and
      // Swordsman the other one.
      Assert.Equal(new[] { "可精进", "等级不足" }, Items(grid).Select(g => Name(g, "LabelEvolution")));
      Click(Item(grid, "Court Lady"));
      RunUntil(() => Shown("HeroEvolutionController(Clone)"), "the evolve screen again");
      // The card chosen for evolving is kept on the player as evolutionHeroItem; 1021 is Court
      // Lady's template.
      Assert.Equal(1021, Obj_MyselfPlayer.GetMe().evolutionHeroItem.templateID);
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheStrengthenListPutsTheTeamFirst() {
      StartPlayer();
      Gm("card:1055 card:1099 card:1021", () => Obj_MyselfPlayer.GetMe().cardBagList.Count == 4);
      Send("MainUILogic", "OnCardStrengthenWindow");
      RunUntil(() => Shown("CardStrengthenController(Clone)"), "the strengthen screen (a placeholder)");

      // What the strengthen screen's card slot does.
      const string grid = "HeroChooseController(Clone)/gridStrengthen";
      OpenPicker(CultivateType.STRENGTHEN, true, grid);
      // Team members Archer and Monk come first. This grid's labels sit under Labels/, so Name is
      // given that path.
      Assert.Equal(new[] { "Archer", "Monk", "Court Lady", "General" }, Items(grid).Select(g => Name(g, "Labels/Label-Name")));
      GameObject general = Item(grid, "General", "Labels/Label-Name");
      // A fresh General shows 1700 hp and an attack strengthen count of 0 out of 99, and its hp
      // strengthen value is hidden entirely.
      Assert.Equal("1700", Name(general, "Labels/Label-Hp-Value"));
      Assert.Equal("(0/99)", Name(general, "Labels/Label-AttSth-Value"));
      Assert.False(general.transform.Find("Labels/Label-HpStrengh-Value").gameObject.activeSelf);
      Click(general);
      RunUntil(() => Shown("CardStrengthenController(Clone)"), "the strengthen screen again");
      Assert.Equal(1099, Obj_MyselfPlayer.GetMe().strengthenHeroItem.templateID);
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheGalleryShowsOwnedCardsAndSilhouettes() {
      StartPlayer();
      Gm("card:1099", () => Obj_MyselfPlayer.GetMe().cardBagList.Count == 2);
      Send("MainController", "OnSystemSettingClick");
      RunUntil(() => Shown("SystemSettingController(Clone)"), "the settings");
      // The gallery is reached only through the settings window's OnAllHead.
      Send("SystemSettingController(Clone)", "OnAllHead");
      RunUntil(() => Shown("AllPictureShowController(Clone)"), "the gallery");
      Assert.Equal(3, Items("AllPictureShowController(Clone)/mClipeView/UIGrid").Length);
      // Rows one collider height apart: row "5" (cards 5-8) right under row "1".
      Assert.Equal(Find("AllPictureShowController(Clone)/mClipeView/UIGrid/1").transform.localPosition.y - 1, Find("AllPictureShowController(Clone)/mClipeView/UIGrid/5").transform.localPosition.y);
      // Owned cards (the starting 1026 and the cheated 1099) show their head icon and name; the
      // unowned 1008 shows the unknown icon, hides its name and refuses clicks.
      Assert.Equal("head_1026", Find("1026/Icon").GetComponent<UISprite>().spriteName);
      Assert.True(Shown("1026/LabelName"));
      Assert.Equal("9999_icon_unknow", Find("1008/Icon").GetComponent<UISprite>().spriteName);
      Assert.False(Shown("1008/LabelName"));
      Assert.False(Click(Find("1008")));
      Assert.True(Click(Find("1099")));
      // Clicking an owned gallery card opens HeroInfoTips under the 2D UI root, not the full
      // details window.
      Assert.Equal("General", Label("UI Root (2D)/HeroInfoTips(Clone)/cardName"));
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheLotteryDrawsFromEachPoolAndDrawsAgain() {
      StartPlayer();
      // userDollar is the diamond count that the draws below spend from.
      Gm("dollar:5000 friendpoint:2000", () => Label("MainController/userDollar") == "5000");
      Send("MainController", "OnShopClick");
      RunUntil(() => Shown("LotteryController(Clone)"), "the lottery");
      Assert.Equal("免费抽卡一次", Label("LotteryController(Clone)/FreeLabels/1"));
      Assert.Equal("[99ff00]free[-]", Label("LotteryController(Clone)/OneIcons/1/Label"));

      Send("LotteryController(Clone)", "OnLowLotteryOneClick");
      RunUntil(() => Shown("LotteryResultController(Clone)/buttonSet"), "the free draw's card");
      // The single large card is named after the drawn template id, which must now be in the bag;
      // diamonds stay at 5000 because this draw was free.
      CardLarge card = Find("LotteryResultController(Clone)").GetComponentsInChildren<CardLarge>().Single();
      Assert.Equal(2, Obj_MyselfPlayer.GetMe().cardBagList.Count);
      Assert.Contains(Obj_MyselfPlayer.GetMe().cardBagList, c => c.templateID.ToString() == card.name);
      Assert.Equal("5000", Label("MainController/userDollar"));

      // A ten-draw from the result screen costs 900 diamonds (5000 to 4100) and adds ten cards,
      // taking the bag from 2 to 12.
      Send("LotteryResultController(Clone)", "OnLotteryTen");
      RunUntil(() => Drawn() == 10, "ten cards drawn again");
      Assert.Equal("4100", Label("MainController/userDollar"));
      Assert.Equal(12, Obj_MyselfPlayer.GetMe().cardBagList.Count);

      Send("LotteryResultController(Clone)", "OnReturn");
      RunUntil(() => Shown("LotteryController(Clone)"), "the lottery again");
      // Once the free low draw is spent, its label becomes a countdown.
      Assert.EndsWith("分后开启", Label("LotteryController(Clone)/FreeLabels/1"));
      Send("LotteryController(Clone)", "OnFriendLotteryTenClick");
      // The friend ten-draw takes the bag to 22 and friend points from 2000 to 200, a cost of
      // 1800.
      RunUntil(() => Shown("LotteryResultController(Clone)") && Drawn() == 10, "ten friend-point cards");
      Send("LotteryResultController(Clone)", "OnReturn");
      RunUntil(() => Shown("LotteryController(Clone)"), "the lottery a third time");
      Assert.Equal("玩家友情点数:200", Label("LotteryController(Clone)/FreeLabels/0"));
      Send("LotteryController(Clone)", "OnHighLotteryOneClick");
      // The high single draw is free as well. The result screen reuses the large card from the
      // first draw and shows no small cards, diamonds stay at 4100 and the bag reaches 23.
      RunUntil(() => Shown("LotteryResultController(Clone)") && card.gameObject.activeSelf && Drawn() == 0, "the free high draw");
      Assert.Equal("4100", Label("MainController/userDollar"));
      Assert.Equal(23, Obj_MyselfPlayer.GetMe().cardBagList.Count);
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheLotteryRefusesAFullBagAndTooFewPoints() {
      StartPlayer();
      Send("MainController", "OnShopClick");
      RunUntil(() => Shown("LotteryController(Clone)"), "the lottery");
      // A new player has too few friend points for a friend ten-draw; the diamond refusal for a
      // low ten-draw only shows after one frame.
      Send("LotteryController(Clone)", "OnFriendLotteryTenClick");
      Assert.Equal("Not enough friend points.", Tip());
      Send("LotteryController(Clone)", "OnLowLotteryTenClick");
      EngineHost.RunFrame();
      Assert.Equal("Not enough diamonds.", Tip());

      // A bag limit of 1 is already full with the starting card. The free draw raises the bag-full
      // tip, no result opens within 30 frames, and the free draw stays unspent.
      Gm("bag:1", () => Obj_MyselfPlayer.GetMe().bagMax == 1);
      Send("MainController", "OnShopClick");
      RunUntil(() => Shown("LotteryController(Clone)"), "the lottery again");
      Send("LotteryController(Clone)", "OnLowLotteryOneClick");
      Assert.Equal("Your card bag is full.", Label("UI Root (2D)/BagFullTips(Clone)/label"));
      EngineHost.RunFrames(30);
      Assert.False(Exists("LotteryResultController(Clone)"));
      Assert.Equal("免费抽卡一次", Label("LotteryController(Clone)/FreeLabels/1"));
      // A client whose bag limit is behind the server's: the server refuses, and no result opens.
      Obj_MyselfPlayer.GetMe().bagMax = 100;
      Send("LotteryController(Clone)", "OnLowLotteryOneClick");
      EngineHost.RunFrames(30);
      Assert.False(Exists("LotteryResultController(Clone)"));
      // The bag still holds only the starting card.
      Assert.Single(Obj_MyselfPlayer.GetMe().cardBagList);
      Assert.Empty(EngineHost.Exceptions);
    }
  }
}
