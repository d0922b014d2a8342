using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using card.net;
using GCGame.Table;
using Games.CharacterLogic;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  // Shop, recharge, scratch card, gift code, settings, music, name, network tips and the platform shell.
  public class ShopSettingsJobTests : GameTest {
    /// <summary>
    /// Reads a popup text from the table by id, so the checks follow the table's wording instead of
    /// a copy of it.
    /// </summary>
    static string Tip(int id) {
      return TableManager.GetPopupByID(id).Content;
    }

    static bool TipShown(string text) {
      // Exists is checked first because Label goes through Find, which fails when no tip is up.
      return Exists("MessageTips(Clone)/label") && Label("MessageTips(Clone)/label") == text;
    }

    // A receipt no platform confirmed: only the test can store it.
    static void StoreReceipt() {
      ReceiptInfo receipt = new ReceiptInfo();
      receipt.goodsID = 2;
      receipt.productID = "diamond300";
      receipt.price = 30;
      receipt.orderID = "unconfirmed-order";
      // Stored locally as a pending order; the recharge screen and the next login then act on it.
      Obj_MyselfPlayer.GetMe().SaveLocalReceipt(receipt);
    }

    [Fact]
    public void StoreTabEndsInTheStoreWindowPlaceholder() {
      StartNewPlayer();
      Send("MainUILogic", "OnStoreWindowClick");
      RunUntil(() => Shown("StoreController(Clone)"), "the store window");
      // The store window replaces the team view instead of opening on top of it.
      Assert.False(Shown("TeamController(Clone)"));
    }

    [Fact]
    public void RechargeListsPacksByPriceAndCreditsNoUnconfirmedPayment() {
      StartNewPlayer();
      Send("MainUILogic", "OnPaymentWindowClick");
      RunUntil(() => Exists("gridPurchase/diamond1980"), "the product list");
      Assert.Equal("6元", Label("gridPurchase/diamond60/LabePrice"));
      Assert.Equal("icon_chongzhi4", Find("gridPurchase/diamond1980/CardIcon/Icon").GetComponent<UISprite>().spriteName);
      Tap("gridPurchase/diamond300");
      RunUntil(() => TipShown("订单支付失败"), "the platform's unpaid answer");
      // The unpaid answer leaves the new player's 100 unchanged.
      Assert.Equal("100", Label("MainController/userDollar"));

      // ★ A pack tapped while an earlier receipt is stored shows that order's result.
      StoreReceipt();
      // Tapping diamond980 brings up the result of the stored diamond300 order, not a new
      // purchase.
      Tap("gridPurchase/diamond980");
      RunUntil(() => TipShown("订单未支付成功，已取消"), "the stored order's result");
      // Pressing Yes on that tip brings the product list back.
      Tap("MessageTips(Clone)/buttonYes");
      RunUntil(() => Exists("gridPurchase/diamond60"), "the list again");

      // A stored receipt is verified at the next login; the answer is invalid and nothing is credited.
      StoreReceipt();
      ReturnToLogin();
      // The same device logs in again and goes straight to the main scene, with no hero choice
      // this time.
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
      Assert.Equal("100", Label("MainController/userDollar"));
      Send("MainUILogic", "OnPaymentWindowClick");
      // Reopening the list shows no stored-order result, so the receipt was dealt with at login.
      RunUntil(() => Exists("gridPurchase/diamond60"), "the list without an order check");
      // The whole flow must have raised no exception inside the engine.
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ScratchCardFromTheGiftButtonOpensNineCardsAndPaysOnlyAfterYes() {
      StartNewPlayer();
      Send("MainController", "OnGiftClick");
      RunUntil(() => Shown("GiftPanel(Clone)/TouchBegin"), "the scratch card");
      // A new player starts with one free try, shown on LabelFree.
      Assert.Equal("1", Label("GiftPanel(Clone)/LabelFree"));
      Send("GiftPanel(Clone)", "OnPayTips");
      RunUntil(() => Exists("CardIconList/8/CloseState"), "the nine cards");
      // All nine cards are pressed, and every Press must be accepted.
      for (int i = 0; i < 9; i++) Assert.True(UIEventListener.Get(Find("CardIconList/" + i)).Press(true));
      RunUntil(() => Exists("ResultPanel(Clone)"), "the result");
      // Card 4's closed cover is gone once it has been scratched.
      Assert.False(Shown("CardIconList/4/CloseState"));
      // guagualeresult indexes this prize table. For example, a result of 2 adds 28 to the
      // starting 100, so the label reads 128.
      int prize = new[] { 0, 8, 28, 58, 188, 588 }[Obj_MyselfPlayer.GetMe().guagualeresult];
      Assert.Equal((100 + prize).ToString(), Label("MainController/userDollar"));

      // Closing the result readies the next round. ★ No free tries left: it asks first, and nothing is paid until Yes.
      Tap("ResultPanel(Clone)");
      RunUntil(() => Shown("GiftPanel(Clone)/TouchBegin") && !Exists("ResultPanel(Clone)"), "the next round");
      Send("GiftPanel(Clone)", "OnPayTips");
      RunUntil(() => Exists("ConfirmTips(Clone)"), "the confirmation");
      // The confirmation shows popup 165, and the balance stays unchanged until Yes is tapped.
      Assert.Equal(Tip(165), Label("ConfirmTips(Clone)/label"));
      Assert.Equal((100 + prize).ToString(), Label("MainController/userDollar"));
      Tap("ConfirmTips(Clone)/buttonYes");
      RunUntil(() => Shown("CardIconList/4/CloseState"), "the paid round's cards");
      for (int i = 0; i < 9; i++) Assert.True(UIEventListener.Get(Find("CardIconList/" + i)).Press(true));
      RunUntil(() => Exists("ResultPanel(Clone)"), "the second result");
      int second = new[] { 0, 8, 28, 58, 188, 588 }[Obj_MyselfPlayer.GetMe().guagualeresult];
      // The paid round costs 20, so the balance is 100 + prize - 20 + second. With prizes 8 and 0
      // the label reads 88.
      Assert.Equal((80 + prize + second).ToString(), Label("MainController/userDollar"));
      Send("GiftPanel(Clone)", "OnCloseGiftPanel");
      RunUntil(() => !Exists("GiftPanel(Clone)"), "the panel closed");
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void GiftCodeShowsItsRewardsOneTipAfterAnother() {
      StartNewPlayer();
      OpenSettings();
      Send("SystemSettingController(Clone)", "OnActiveCodeClick");
      RunUntil(() => Exists("ActiveCodePanel(Clone)"), "the gift code panel");
      Send("ActiveCodePanel(Clone)", "OnGet");
      // An empty code is refused on the spot: the tip shows and no waiting screen opens, so no
      // request went out.
      Assert.True(TipShown(Tip(146)));
      Assert.False(Exists("WaitingTips(Clone)"));
      Type("ActiveCodePanel(Clone)/labelInput", "NOSUCHCODE");
      Send("ActiveCodePanel(Clone)", "OnGet");
      // An unknown code is sent to the server, which answers with the text of popup 151.
      RunUntil(() => TipShown(Tip(151)), "the server's error tip");
      Type("ActiveCodePanel(Clone)/labelInput", "WELCOME");
      Send("ActiveCodePanel(Clone)", "OnGet");
      // Popup 150 is filled with the gold amount, 1000. The money label then reads 6000 and the
      // dollar label 150, which is 100 plus the 50 in the next tip.
      RunUntil(() => TipShown(string.Format(Tip(150), 1000)), "the gold tip");
      Assert.False(Exists("ActiveCodePanel(Clone)"));
      Assert.Equal("6000", Label("MainController/userMoney"));
      Assert.Equal("150", Label("MainController/userDollar"));
      // Pressing Yes on the gold tip brings up the next reward's tip, 50 diamonds in popup 167.
      Tap("MessageTips(Clone)/buttonYes");
      RunUntil(() => TipShown(string.Format(Tip(167), 50)), "the diamonds tip");
    }

    [Fact]
    public void SettingsButtonsOpenTheirScreensAndStrategyOnlyTips() {
      StartNewPlayer();
      OpenSettings();
      Send("SystemSettingController(Clone)", "OnStrategyClick");
      // The strategy button only shows popup 18 and opens no screen.
      Assert.True(TipShown(Tip(18)));
      Send("SystemSettingController(Clone)", "OnNoticeClick");
      RunUntil(() => Exists("Notice(Clone)"), "the notices");
      string[,] buttons = {
        { "OnAllHead", "AllPictureShowController(Clone)" }, { "OnModifyNameClick", "ModifyNameController(Clone)" },
        { "OnLoginOrBindClick", "AccountBindController(Clone)" }, { "ReturnMain", "TeamController(Clone)" },
      };
      // Each row sends one button message and waits for that row's screen. From the second row on,
      // the settings window is opened again first.
      for (int i = 0; i < buttons.GetLength(0); i++) {
        if (i > 0) OpenSettings();
        Send("SystemSettingController(Clone)", buttons[i, 0]);
        RunUntil(() => Shown(buttons[i, 1]), buttons[i, 1]);
      }
      ReturnToLogin();
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void MusicAndSoundSwitchesAreKeptAcrossRuns() {
      StartNewPlayer();
      Assert.False(Find("background").GetComponent<AudioSource>().mute);
      OpenSettings();
      Send("SystemSettingController(Clone)", "OnMusicClosedClick");
      Send("SystemSettingController(Clone)", "OnSoundClosedClick");
      // Turning both switches off mutes the main scene's background source at once.
      Assert.True(Find("background").GetComponent<AudioSource>().mute);

      // The next run on this device: the main scene's music starts muted and the switches show off.
      EngineHost.Reset();
      Obj_MyselfPlayer.ReleaseMe();
      Host.Scenes.Register();
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
      Assert.True(Find("background").GetComponent<AudioSource>().mute);
      OpenSettings();
      // The sound switch kept its off state, and the label of its off button shows red.
      Assert.Equal(Color.red, Find("SoundCloseBtn/Label").GetComponent<UILabel>().color);
      Send("SystemSettingController(Clone)", "OnMusicOpenedClick");
      Assert.False(Find("background").GetComponent<AudioSource>().mute);
      // Turning music on unmutes the background, and the label of its on button shows yellow.
      Assert.Equal(Color.yellow, Find("MusicOpenBtn/Label").GetComponent<UILabel>().color);
    }

    [Fact]
    public void ChangeNameSendsARandomNameAndRefusesSymbols() {
      StartNewPlayer();
      OpenSettings();
      Send("SystemSettingController(Clone)", "OnModifyNameClick");
      RunUntil(() => Shown("ModifyNameController(Clone)"), "the name window");
      // A name with a space and a '!' is refused with popup 44 before any request is made.
      Type("ModifyNameController(Clone)/newName", "bad name!");
      Send("ModifyNameController(Clone)", "OnComfirmClick");
      Assert.True(TipShown(Tip(44)));
      Assert.False(Exists("WaitingTips(Clone)"));
      Send("ModifyNameController(Clone)", "OnRandomClick");
      // The random name is read back from the input field, because the main screen must later show
      // it as the player's name.
      string name = Find("ModifyNameController(Clone)/newName").GetComponent<UIInput>().text;
      Assert.NotEmpty(name);
      Send("ModifyNameController(Clone)", "OnComfirmClick");
      RunUntil(() => TipShown(Tip(45)), "the name changed");
      Assert.Equal(name, Label("MainController/userName"));
      // The rename cost 20 diamonds, taking the balance from 100 to 80.
      Assert.Equal("80", Label("MainController/userDollar"));
    }

    [Fact]
    public void UnansweredRequestTimesOutAndYesSendsItAgain() {
      StartNewPlayer();
      OpenSettings();
      Uri server = HTTPClientAPI.uri;
      // This listener queues connections but never reads or answers, so the request hangs until
      // its wait runs out.
      TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
      silent.Start();
      // Set only for this test and cleared in the finally block, so other tests keep the normal
      // request wait.
      Environment.SetEnvironmentVariable("UNITY_REQUEST_WAIT", "1");
      try {
        HTTPClientAPI.uri = new Uri("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/game");
        Send("SystemSettingController(Clone)", "OnAllHead");
        Assert.True(Exists("WaitingTips(Clone)"));
        RunUntil(() => TipShown(Tip(19)), "the timeout tip", 600);
        Assert.False(Exists("WaitingTips(Clone)"));
        // The real server is restored before Yes, so the request sent again gets an answer.
        HTTPClientAPI.uri = server;
        Tap("MessageTips(Clone)/buttonYes");
        RunUntil(() => Shown("AllPictureShowController(Clone)"), "the gallery after the request is sent again");
      } finally {
        Environment.SetEnvironmentVariable("UNITY_REQUEST_WAIT", null);
        // Restored here as well, in case an assertion fails before the restore inside the try.
        HTTPClientAPI.uri = server;
        silent.Stop();
      }
    }

    [Fact]
    public void BackKeyQuitsOrAsksTheSdkAnd91ShowsItsToolbar() {
      // There is no player yet; the back key is pressed on the login screen itself.
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      EngineHost.PressKey(KeyCode.Escape);
      EngineHost.RunFrame();
      // On the default platform, Escape asks the engine to quit within one frame.
      Assert.True(EngineHost.QuitRequested);

      TextWriter console = Console.Out;
      StringWriter log = new StringWriter();
      // Set before the reset and scene load so the login scene starts on PLATFORM_91. The finally
      // block sets it back to PLATFORM_ALIPAY.
      PlatfomDefine.Instance().mPlatform = PlatfomDefine.PlatformType.PLATFORM_91;
      try {
        EngineHost.Reset();
        Host.Scenes.Register();
        // Console output is captured because the platform calls checked below are written there.
        Console.SetOut(TextWriter.Synchronized(log));
        EngineHost.LoadScene("LoginScene");
        RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list on 91");
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.RunFrame();
        // On PLATFORM_91, Escape does not quit at once; the quit comes only after FinishExit is
        // sent to AndroidHelper.
        Assert.False(EngineHost.QuitRequested);
        Send("AndroidHelper", "FinishExit");
        Assert.True(EngineHost.QuitRequested);
      } finally {
        Console.SetOut(console);
        PlatfomDefine.Instance().mPlatform = PlatfomDefine.PlatformType.PLATFORM_ALIPAY;
      }
      // The captured log must show that the toolbar was shown and that exit was called, and it
      // must never show the toolbar being hidden.
      Assert.Contains("currentActivity.ndShowToolbar()", log.ToString());
      Assert.Contains("currentActivity.ndExit()", log.ToString());
      Assert.DoesNotContain("ndHideToolbar", log.ToString());
    }
  }
}
