/*
 * Walks one whole start: the update fills TableData, the server list shows and can be chosen, and
 * a new player then registers an account in game. The test drives the login scene by messages,
 * checks the chosen server's URL in HTTPClientAPI, and ends by returning to the login screen to
 * see the registered name.
 */
using System;
using System.IO;
using card.net;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class StartTests : GameTest {
    [Fact]
    public void UpdateServerListAndChoiceThenANewPlayerRegistersInGame() {
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Assert.True(Shown("StartButton"));
      Assert.Equal(1f, Find("Progress Bar").GetComponent<UISlider>().sliderValue);
      // The update downloads table files under TableData before the server list is shown.
      Assert.True(File.Exists(Path.Combine(dir, "TableData", "Card.txt")));
      Assert.StartsWith("[ffffff]Server 1[-]", Label("ServerListItem(Clone)/label"));
      Assert.StartsWith("[ffffff]Server 2[-]", Label("ServerListItem(Clone)#2/label"));

      Send("GateController(Clone)", "OnShowServerList");
      // Clicking the second item leaves the list open; clicking the first closes it and selects
      // Server 1.
      Send("ServerListItem(Clone)#2", "OnClickItem");
      Assert.True(Find("serverList").activeSelf);
      Send("ServerListItem(Clone)", "OnClickItem");
      Assert.False(Find("serverList").activeSelf);
      Assert.StartsWith("[ffffff]Server 1[-]", Label("curSelectServerItem"));
      // Choosing Server 1 points the HTTP client at the game path on the test server's port.
      Assert.Equal(new Uri("http://127.0.0.1:" + port + "/game"), HTTPClientAPI.uri);

      StartNewPlayer();
      Send("MainUILogic", "OnRegisterController");
      RunUntil(() => Shown("RegisterController(Clone)"), "the register window");
      Type("RegisterController(Clone)/userNameInput", "hero_one@mail");
      Type("RegisterController(Clone)/passwordInput_1", "secret1");
      Type("RegisterController(Clone)/passwordInput_2", "secret1");
      Send("RegisterController(Clone)", "OnRegisterBtnClick");
      // Registration ends in the bind-finished window, and the account label then shows the new
      // name.
      RunUntil(() => Exists("AccountBindFinishController(Clone)"), "the registration");
      ReturnToLogin();
      Assert.Equal("hero_one@mail", Label("GameAccount(Clone)/account"));
      Assert.Empty(EngineHost.Exceptions);
    }
  }
}
