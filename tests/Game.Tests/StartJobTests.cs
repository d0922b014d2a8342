/*
 * Covers start-up and account flows end to end: update-server failure and slow packages, server
 * choice, account login panels, resumed battles, platform SDK logins, the older login screen, the
 * tutorial and guide, and guest binding. The tests load LoginScene, wait for the server list, then
 * drive controllers by message and assert on labels, tips, files and singleton state. Environment
 * variables and platform singletons changed by a test are reset in finally blocks or in Dispose,
 * because they outlive the test. Private helpers wrap recurring steps: platform start, the first
 * hero choice, guide-text waits, the test's own network requests, popup texts and capture of
 * console log output.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using card.net;
using card.PlayerAccount;
using Games.CharacterLogic;
using Games.LogicObject;
using GCGame.Table;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  // Start and account jobs that StartTests leaves out, each from the start to its result.
  public class StartJobTests : GameTest, IDisposable {
    /// <summary>
    /// The tip shown when an account name fails the form check, compared verbatim by both the login
    /// panel and the register window tests.
    /// </summary>
    const string NameForm = "账号应为5-16位小写字母、数字、下划线组成";

    /// <summary>
    /// The platform tests change process-wide singleton fields, so they are put back before the
    /// base Dispose runs, or a later test would start on that platform.
    /// </summary>
    void IDisposable.Dispose() {
      PlatfomDefine.Instance().mPlatform = PlatfomDefine.PlatformType.PLATFORM_ALIPAY;
      PlatfomDefine.Instance().mIsLogin91 = false;
      Dispose();
    }

    [Fact]
    public void UpdateHostDownGivesUpTheUpdateAndTheServerListFollows() {
      // A free port with nothing listening makes the update request fail, which the flow must
      // survive.
      Environment.SetEnvironmentVariable("UPDATE_SERVER_URL", "http://127.0.0.1:" + Loopback.FreePort() + "/");
      try {
        EngineHost.LoadScene("LoginScene");
        RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      } finally {
        // Cleared in finally so a failed wait cannot leave later tests pointed at the dead port.
        Environment.SetEnvironmentVariable("UPDATE_SERVER_URL", null);
      }
      Assert.True(Shown("StartButton"));
      // The bar reaches 1 and no table file appears under TableData, so the update was given up
      // rather than half applied.
      Assert.Equal(1f, Find("Progress Bar").GetComponent<UISlider>().sliderValue);
      Assert.False(File.Exists(Path.Combine(dir, "TableData", "Card.txt")));
    }

    [Fact]
    public void AnUpdatePackageSlowerThanTheTimeoutIsWaitedFor() {
      int update = Loopback.FreePort();
      ManualResetEventSlim release = new ManualResetEventSlim();
      using (HttpClient client = new HttpClient())
      using (Loopback.Serve(update, r => {
        byte[] body = client.GetByteArrayAsync("http://127.0.0.1:" + port + r.Url.AbsolutePath).Result;
        if (r.Url.AbsolutePath.EndsWith(".zip")) release.Wait();
        return body;
      })) {
        Environment.SetEnvironmentVariable("UPDATE_SERVER_URL", "http://127.0.0.1:" + update + "/");
        try {
          EngineHost.LoadScene("LoginScene");
          // Waits up to 60 frames for the version file to make progress non-zero, so the package
          // request is under way before the pause begins.
          for (int i = 0; i < 60 && ResourceUpdateManager.Instance.GetProgress == 0f; i++) EngineHost.RunFrame();
          // The version file is in; the package takes more frames than the update's ten seconds.
          Environment.SetEnvironmentVariable("UNITY_REQUEST_WAIT", "0");
          // 400 frames run while the package is held, longer than the update's timeout the comment
          // above refers to.
          EngineHost.RunFrames(400);
          release.Set();
          // The short sleep gives the proxy thread wall-clock time to deliver the package between
          // frames.
          RunUntil(() => { Thread.Sleep(10); return Exists("ServerListItem(Clone)#2"); }, "the server list");
        } finally {
          release.Set();
          Environment.SetEnvironmentVariable("UNITY_REQUEST_WAIT", null);
          Environment.SetEnvironmentVariable("UPDATE_SERVER_URL", null);
        }
      }
      // The table file written under TableData shows the late package was still applied.
      Assert.True(File.Exists(Path.Combine(dir, "TableData", "Card.txt")));
    }

    [Fact]
    public void StartKeepsTheChosenServerWhoseNameStartsWithAnother() {
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      string url = "http://127.0.0.1:" + Loopback.FreePort() + "/game";
      // Adds server 10, whose name "Server 10" begins with the existing "Server 1", so a prefix
      // match would pick the wrong server.
      Find("ServerListPanel").GetComponent<ServerList>().serverInfos.Add(new ServerInfo(new string[] { "10", "Server 10", url, "2" }));
      Find("GateController(Clone)").GetComponent<GateController>().OnSelectServer(10, "[ffffff]Server 10[-][00ee00][流畅][-]");
      Send("GateController(Clone)", "onStartGame");
      // Start must use server 10's URL, not the one of Server 1.
      Assert.Equal(url, PlayerAccountManager.Instance().LastURL);
    }

    [Fact]
    public void AccountPanelRejectsBadInputThenLogsInAndOut() {
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      // Registers the account directly with double-Base64 name and password, matching what Twice
      // produces.
      Request(cb => NetworkSender.Instance().AccountRegister(cb, Twice("panel_one@mail"), Twice("secret1"), string.Empty));
      Send("GameAccount(Clone)", "OnOpenLoginPanel");
      RunUntil(() => Shown("GameLogin(Clone)"), "the login panel");

      Send("GameLogin(Clone)", "OnLogin");
      // Logging in with both fields empty gives popup 22 without any request.
      Assert.Equal(Words(22), Tip());
      // Upper-case letters break the name form, so the tip comes from the client before anything
      // is sent.
      Type("GameLogin(Clone)/accountInput", "Panel@Mail");
      Type("GameLogin(Clone)/passwordInput", "secret1");
      Send("GameLogin(Clone)", "OnLogin");
      Assert.Equal(NameForm, Tip());
      Type("GameLogin(Clone)/accountInput", "panel_one@mail");
      Type("GameLogin(Clone)/passwordInput", "secret2");
      Send("GameLogin(Clone)", "OnLogin");
      // The wrong password reaches the server, whose reply shows popup 152 and leaves the
      // logged-in view hidden.
      RunUntil(() => Tip() == Words(152), "the server's wrong-password tip");
      Assert.False(Shown("loginFinished"));

      Type("GameLogin(Clone)/passwordInput", "secret1");
      Send("GameLogin(Clone)", "OnLogin");
      RunUntil(() => Tip() == Words(65) && Shown("loginFinished"), "the account login");
      Assert.Equal("panel_one@mail", Label("GameAccount(Clone)/account"));
      Assert.False(Shown("GameLogin(Clone)"));
      // Logging out clears the account label, shows the login entry again and resets
      // IsLoginByAccount.
      Send("GameAccount(Clone)", "OnLogout");
      Assert.Equal(string.Empty, Label("GameAccount(Clone)/account"));
      Assert.True(Shown("GameAccount(Clone)/login"));
      Assert.False(Shown("loginFinished"));
      Assert.False(PlayerAccountManager.Instance().IsLoginByAccount);
    }

    // Jobs 4 and 9: back to the login screen from settings, then Start.
    [Fact]
    public void StartResumesAnUnfinishedBattleAndDropsAnInvalidReceipt() {
      StartNewPlayer();
      // The GM command leaves an unfinished battle for this player, which Start must resume later.
      Request(cb => NetworkSender.Instance().GMCommand(cb, "battle:1"));
      ReceiptInfo receipt = new ReceiptInfo();
      receipt.orderID = "order-1";
      receipt.productID = "diamond60";
      receipt.goodsID = 1;
      receipt.price = 6;
      // A locally saved receipt blocks buying until it is dealt with, as CanBuy shows.
      Obj_MyselfPlayer.GetMe().SaveLocalReceipt(receipt);
      Assert.False(Obj_MyselfPlayer.GetMe().CanBuy());

      ReturnToLogin();
      GameObject gate = Find("GateController(Clone)");
      // Going back to the login scene while already there must keep the same gate object;
      // Assert.True on a GameObject uses Unity's check that it is not destroyed.
      TipsManager.ReturnLoginScene(null);
      EngineHost.RunFrames(2);
      Assert.True(gate);
      Assert.Same(gate, Find("GateController(Clone)"));

      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Application.loadedLevelName == "BattleScene", "the unfinished battle");
      Assert.True(Obj_MyselfPlayer.GetMe().isLastBattleNotFinish);
      // After Start, the unfinished battle is resumed and the saved receipt no longer blocks
      // buying.
      Assert.True(Obj_MyselfPlayer.GetMe().CanBuy());
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Platform91SignsInThroughItsSdkBeforeTheLogins() {
      OnPlatform(PlatfomDefine.PlatformType.PLATFORM_91);
      // Start on this platform first calls the SDK login, seen only in the captured log, and must
      // not show waiting tips or leave LoginScene.
      Assert.Contains("ndLogin()", Logged(() => Send("GateController(Clone)", "onStartGame")));
      EngineHost.RunFrames(30);
      Assert.False(Exists("WaitingTips(Clone)"));
      Assert.Equal("LoginScene", Application.loadedLevelName);

      // Scripted Java answers stand in for the SDK's state before FinishLogin is delivered to
      // AndroidHelper.
      EngineHost.AnswerJava("isLogined", true);
      EngineHost.AnswerJava("getLoginUIN", "9100001");
      EngineHost.AnswerJava("getAccountName", "nd_hero");
      Find("AndroidHelper").SendMessage("FinishLogin", "0");
      Send("GateController(Clone)", "onStartGame");
      // The tutorial battle hides the toolbar, the SDK's pause and resume leave it hidden; it shows again after.
      string battle = Logged(() => {
        RunUntil(() => Application.loadedLevelName == "BattleScene", "the tutorial battle");
        EngineHost.PressKey(KeyCode.Home);
        EngineHost.RunFrames(2);
        Send("AndroidHelper", "FinishPause");
        EngineHost.RunFrames(2);
      });
      Assert.Contains("ndHideToolbar()", battle);
      Assert.Contains("ndPause()", battle);
      Assert.DoesNotContain("ndShowToolbar", battle);
      // A method group passes straight to Logged, so the toolbar call made while choosing the
      // first hero is captured.
      Assert.Contains("ndShowToolbar()", Logged(FirstHero));
      Assert.Equal("9100001", PlayerAccountManager.Instance().UIN);
      Assert.Equal("我叫无名氏", Label("MainController/userName"));
    }

    [Fact]
    public void Platform360LogsInWithTheAuthCodeOfItsSdk() {
      OnPlatform(PlatfomDefine.PlatformType.PLATFORM_360);
      Assert.Contains("doSdkLogin()", Logged(() => Send("GateController(Clone)", "onStartGame")));
      EngineHost.RunFrames(30);
      Assert.False(Exists("WaitingTips(Clone)"));

      Find("AndroidHelper").SendMessage("Android360FinishGetAuthCode", "code360");
      Send("GateController(Clone)", "onStartGame");
      FirstHero();
      Assert.Equal("360_code360", PlayerAccountManager.Instance().Name360);
      Assert.Equal("我叫无名氏", Label("MainController/userName"));
    }

    // The older screen: only a scene that still holds LoginLogic reaches it.
    [Fact]
    public void LegacyLoginScreenSignsUpBindsStartsAndLogsIn() {
      Host.Scenes.Register(true);
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Send("LoginLogic", "OnSignUp");
      Type("LoginLogic/registerAccountInput", "old_one@mail");
      Type("LoginLogic/registerPasswordInput", "secret1");
      Type("LoginLogic/registerPasswordInout2", "secret2");
      Send("LoginLogic", "OnSingUpButtonDown");
      Assert.False(Exists("WaitingTips(Clone)"));
      Type("LoginLogic/registerPasswordInout2", "secret1");
      Send("LoginLogic", "OnSingUpButtonDown");
      RunUntil(() => AccountManager.Instance().CurrentAccountInfo != null, "the sign-up");
      Obj_MyselfPlayer.GetMe().ixriniaCode = -1;
      Send("LoginLogic", "OnBindButtonDown");
      RunUntil(() => Obj_MyselfPlayer.GetMe().ixriniaCode == 0, "the bind");
      Send("LoginLogic", "onStartGame");
      RunUntil(() => Application.loadedLevelName == "MainScene", "the game");
      // A newly signed-up player owns exactly one card after starting.
      Assert.Single(Obj_MyselfPlayer.GetMe().cardBagList);
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the login scene again");

      Send("LoginLogic", "zhuxiao");
      // Logging out hides the account label, and the passport login below shows it again with the
      // panel closed.
      Assert.False(Shown("LoginLogic/accountLabel"));
      Send("LoginLogic", "OnOpenLoginPanel");
      Type("LoginLogic/accountInput", "old_one@mail");
      Type("LoginLogic/passwordInput", "secret1");
      Send("LoginLogic", "OnLogin");
      RunUntil(() => Shown("LoginLogic/accountLabel") && !Shown("LoginLogic/loginPanel"), "the passport login");
      Assert.Equal("old_one@mail", Label("LoginLogic/accountLabel"));
      Assert.True(Shown("LoginLogic/zhuxiaoButton"));
    }

    // Jobs 6 and 7: the movie and the tutorial battle, then the first hero without the guide.
    [Fact]
    public void TutorialThenTheFirstHeroSkippingTheGuide() {
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      string log = Logged(() => {
        Send("GateController(Clone)", "onStartGame");
        RunUntil(() => Application.loadedLevelName == "BattleScene", "the tutorial battle");
      });
      // The opening movie is logged as played before the tutorial battle starts.
      Assert.Contains("Handheld.PlayFullScreenMovie opening.mp4", log);
      Assert.Equal("1700", Label("BottomSlots/0/hpLabel"));
      // The tutorial battle runs on its own; up to 3000 frames are allowed for the third hit and
      // the hero choice.
      RunUntil(() => Label("TopSlots/1/hpLabel") == "380", "the tutorial's third hit on the second enemy", 3000);
      RunUntil(() => Exists("CharacterSelectController(Clone)"), "the hero choice", 3000);
      Assert.Equal("Warrior", Label("CardLabels/2"));

      Assert.True(UIEventListener.Get(Find("1031")).Click());
      // Picking card 1031 lights its texture and greys the other card.
      Assert.Equal(Color.white, Sprite("CardTextures/2").color);
      Assert.Equal(Color.gray, Sprite("CardTextures/1").color);
      string feature = Label("CardDis");
      Assert.Equal(LanguageManger.GetWords(73001), feature);
      // Repainting the texture and clicking 1031 again shows a repeated pick of the same card
      // leaves colour and text as they are.
      Sprite("CardTextures/2").color = Color.red;
      Assert.True(UIEventListener.Get(Find("1031")).Click());
      Assert.Equal(Color.red, Sprite("CardTextures/2").color);
      Assert.Equal(feature, Label("CardDis"));

      Send("CharacterSelectController(Clone)", "SkipGuide");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
      // The chosen card becomes the first card in the bag even with the guide skipped.
      Assert.Equal(1031, Obj_MyselfPlayer.GetMe().cardBagList[0].templateID);
      Assert.False(Shown("GuidePlayer(Clone)"));
    }

    [Fact]
    public void GuideStepsComeBackAtLoginAndAButtonStepIgnoresTheOverlay() {
      StartNewPlayer();
      Assert.Equal(LanguageManger.GetWords(3001), Label("GuidePlayer(Clone)/label"));
      Send("MainController", "OnMainClick");
      GuideText(3004, "the lottery guide");
      Send("MainController", "OnShopClick");
      GuideText(3005, "the draw guide");
      Send("LotteryController(Clone)", "OnLowLotteryOneClick");
      // Drawing a card advances the guide to the dungeon text while the draw result window stays
      // open.
      GuideText(3007, "the dungeon guide after the card drawn");
      Assert.True(Shown("LotteryResultController(Clone)"));

      // The lottery step was sent: the next login resumes at the dungeon guide.
      ReturnToLogin();
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
      // The dungeon guide resumes at login, so the step reached in the lottery was saved by the
      // server.
      GuideText(3007, "the dungeon guide at login");
      Send("MainUILogic", "OnDungeonClick");
      GuideText(3008, "the chapter guide");
      Assert.True(UIEventListener.Get(Find("DungeonController(Clone)/DungeonSelectPanel/DungeonGrid/0")).Click());
      GuideText(3009, "the stage guide");
      Assert.True(UIEventListener.Get(Find("DungeonController(Clone)/GridDungeon/1")).Click());
      RunUntil(() => Shown("SelectBattleAssistController(Clone)"), "the helper window");
      Assert.True(UIEventListener.Get(Find("SelectBattleAssistController(Clone)/listParent").transform.GetChild(0).gameObject).Click());
      GuideText(3012, "the last dungeon text");
      // The battle is asked for by the formation window, a blank placeholder: the guide's dungeon battle is jumped.
      Assert.True(Exists("FormationController(Clone)"));
      // Jumps the guide past the dungeon battle by GM command, since the formation window cannot
      // start that battle.
      Request(cb => NetworkSender.Instance().GMCommand(cb, "guide:" + (int)GuideManager.GUIDE_STEP.COPY_END));
      ReturnToLogin();
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Shown("GuidePlayer(Clone)") && Label("GuidePlayer(Clone)/label") == LanguageManger.GetWords(3023), "the guide after the dungeon");
      RunUntil(() => Shown("GuidePlayer(Clone)/button"), "the overlay button");
      Assert.True(UIEventListener.Get(Find("GuidePlayer(Clone)/button")).Click());
      RunUntil(() => Exists("GuidePlayer(Clone)/Dungeon"), "the pointer at the dungeon button");
      // A second click on the overlay button while the pointer is out must not move the guide, so
      // the pointer is still shown 30 frames later.
      Assert.True(UIEventListener.Get(Find("GuidePlayer(Clone)/button")).Click());
      EngineHost.RunFrames(30);
      Assert.True(Shown("GuidePlayer(Clone)/Dungeon"));

      // Only the pointed dungeon button ends the guide; the next login must not show it again.
      Assert.True(UIEventListener.Get(Find("GuidePlayer(Clone)/Dungeon")).Click());
      RunUntil(() => !Shown("GuidePlayer(Clone)") && Exists("TeamController(Clone)/Dungeon"), "the end of the guide");
      ReturnToLogin();
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
      Assert.False(Shown("GuidePlayer(Clone)"));
    }

    [Fact]
    public void BindingTheGuestAccountLetsItLogInByName() {
      StartNewPlayer();
      Send("MainUILogic", "OnSystemSettingClick");
      RunUntil(() => Shown("SystemSettingController(Clone)"), "the settings window");
      Send("SystemSettingController(Clone)", "OnLoginOrBindClick");
      RunUntil(() => Shown("AccountBindController(Clone)"), "the bind window");
      Type("AccountBindController(Clone)/userNameInput", "bound_one@mail");
      Send("AccountBindController(Clone)", "OnBindBtnClick");
      // Binding with a name but no password gives popup 23.
      Assert.Equal(Words(23), Tip());

      Send("AccountBindController(Clone)", "OnRegisterBtnClick");
      RunUntil(() => Shown("RegisterController(Clone)"), "the register window");
      Type("RegisterController(Clone)/userNameInput", "Bound@Mail");
      Type("RegisterController(Clone)/passwordInput_1", "secret1");
      Type("RegisterController(Clone)/passwordInput_2", "secret1");
      Send("RegisterController(Clone)", "OnRegisterBtnClick");
      // The register window applies the same name form as the login panel.
      Assert.Equal(NameForm, Tip());
      Type("RegisterController(Clone)/userNameInput", "bound_two@mail");
      Type("RegisterController(Clone)/passwordInput_2", "secret2");
      Send("RegisterController(Clone)", "OnRegisterBtnClick");
      // Mismatched passwords give popup 31.
      Assert.Equal(Words(31), Tip());

      Send("MainUILogic", "OnBindAccount");
      RunUntil(() => Shown("AccountBindController(Clone)"), "the bind window again");
      Type("AccountBindController(Clone)/userNameInput", "bound_one@mail");
      Type("AccountBindController(Clone)/passwordInput", "pass11");
      Send("AccountBindController(Clone)", "OnBindBtnClick");
      // Popup 25 reports the bind; afterwards the login screen shows the bound name and Start logs
      // in by it.
      RunUntil(() => Tip() == Words(25), "the bind");
      ReturnToLogin();
      Assert.Equal("bound_one@mail", Label("GameAccount(Clone)/account"));
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene by the bound account");
      Assert.Equal("我叫无名氏", Label("MainController/userName"));
    }

    /// <summary>
    /// Sets the platform before LoginScene loads so the scene's start-up reads it; Dispose resets
    /// it.
    /// </summary>
    static void OnPlatform(PlatfomDefine.PlatformType platform) {
      PlatfomDefine.Instance().mPlatform = platform;
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
    }

    // After the logins of a new player: the tutorial battle, the first starter card, the main scene.
    static void FirstHero() {
      // Up to 3000 frames are allowed because the tutorial battle runs before the hero choice.
      RunUntil(() => Exists("CharacterSelectController(Clone)"), "the hero choice", 3000);
      Send("CharacterSelectController(Clone)", "OnSelectHeroClick");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
    }

    static void GuideText(int words, string what) {
      RunUntil(() => Label("GuidePlayer(Clone)/label") == LanguageManger.GetWords(words), what);
    }

    // A request of the test's own, answered before the test goes on.
    static void Request(Action<UIListener.OnReceive> send) {
      bool done = false;
      send(ok => done = ok);
      RunUntil(() => done, "the reply");
    }

    /// <summary>
    /// Base64 is applied twice, the encoding the register request is given in the account panel
    /// test.
    /// </summary>
    static string Twice(string text) {
      return AccountInfo.Base64Encode(AccountInfo.Base64Encode(text));
    }

    /// <summary>
    /// Reads a popup's text from the table so tips are compared with the game's own words.
    /// </summary>
    static string Words(int popup) {
      return TableManager.GetPopupByID(popup).Content;
    }

    static UISprite Sprite(string path) {
      return Find(path).GetComponent<UISprite>();
    }

    // The game's log (Debug.Log writes to the console) while run runs.
    static string Logged(Action run) {
      TextWriter console = Console.Out;
      StringWriter log = new StringWriter();
      Console.SetOut(log);
      try { run(); } finally { Console.SetOut(console); }
      return log.ToString();
    }
  }
}
