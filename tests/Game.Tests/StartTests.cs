using System;
using System.IO;
using card.net;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class StartTests : GameTest {
    [Fact]
    public void NewPlayerPlaysTheTutorialAndAnAccountOnTheLoginPanelStartsOnTheMainScene() {
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Assert.True(Shown("StartButton"));
      Assert.Equal(1f, Find("Progress Bar").GetComponent<UISlider>().sliderValue);
      Assert.True(File.Exists(Path.Combine(dir, "TableData", "Card.txt")));
      Assert.StartsWith("[ffffff]Server 1[-]", Label("ServerListItem(Clone)/label"));
      Assert.StartsWith("[ffffff]Server 2[-]", Label("ServerListItem(Clone)#2/label"));

      Send("GateController(Clone)", "OnShowServerList");
      Send("ServerListItem(Clone)#2", "OnClickItem");
      Assert.True(Find("serverList").activeSelf);
      Send("ServerListItem(Clone)", "OnClickItem");
      Assert.False(Find("serverList").activeSelf);
      Assert.StartsWith("[ffffff]Server 1[-]", Label("curSelectServerItem"));
      Assert.Equal(new Uri("http://127.0.0.1:" + port + "/game"), HTTPClientAPI.uri);

      Send("GateController(Clone)", "onStartGame");
      for (int i = 0; i < 300 && !Exists("GuideController(Clone)"); i++) EngineHost.RunFrame();
      Assert.True(Exists("GuideController(Clone)"));
      EngineHost.RunFrame();
      Assert.Equal("BattleScene", Application.loadedLevelName);
      RunUntil(() => Exists("CharacterSelectController(Clone)"), "the hero choice", 3000);
      Send("CharacterSelectController(Clone)", "OnSelectHeroClick");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");

      Send("MainUILogic", "OnRegisterController");
      RunUntil(() => Shown("RegisterController(Clone)"), "the register window");
      Type("RegisterController(Clone)/userNameInput", "hero_one@mail");
      Type("RegisterController(Clone)/passwordInput_1", "secret1");
      Type("RegisterController(Clone)/passwordInput_2", "secret1");
      Send("RegisterController(Clone)", "OnRegisterBtnClick");
      RunUntil(() => Exists("AccountBindFinishController(Clone)"), "the registration");
      ReturnToLogin();

      Send("GameAccount(Clone)", "OnLogout");
      Send("GameAccount(Clone)", "OnOpenLoginPanel");
      RunUntil(() => Shown("GameLogin(Clone)"), "the login panel");
      Type("GameLogin(Clone)/accountInput", "hero_one@mail");
      Type("GameLogin(Clone)/passwordInput", "secret1");
      Send("GameLogin(Clone)", "OnLogin");
      RunUntil(() => Label("GameAccount(Clone)/account") == "hero_one@mail" && Shown("loginFinished"), "the account login");
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene after the account login");

      Assert.Equal("我叫无名氏", Label("MainController/userName"));
      Assert.Equal("1", Label("MainController/userLevel"));
      Assert.Equal("5000", Label("MainController/userMoney"));
      Assert.Equal("100", Label("MainController/userDollar"));
      Assert.Empty(EngineHost.Exceptions);
    }
  }
}
