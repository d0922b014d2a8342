using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using card.net;
using Games.CharacterLogic;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  static class TestDevice {
    // Every run of the tests starts as a new device: no PlayerPrefs or updated tables of an earlier run.
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void NewDevice() {
      Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "gametests-" + Guid.NewGuid().ToString("N")));
    }
  }

  // A game as a user takes it through the host's scenes, against the game-server stand-in run in this process.
  [Collection("Engine")]
  public abstract class GameTest : IDisposable {
    protected static readonly int port = StartServer();
    readonly IWebProxy proxy = HttpClient.DefaultProxy;
    protected readonly string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

    // The stand-in sets its own data folder for the process as it starts; the client's is set after it (port first).
    static int StartServer() {
      int free = Loopback.FreePort();
      Environment.SetEnvironmentVariable("GAME_SERVER_PORT", free.ToString());
      Task.Run(() => GameServer.Program.Main(new string[0]));
      for (int i = 0; i < 600; i++) {
        try {
          using (new TcpClient("127.0.0.1", free)) return free;
        } catch (SocketException) {
          Thread.Sleep(100);
        }
      }
      throw new TimeoutException("the game-server stand-in did not start");
    }

    protected GameTest() {
      HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
      NewDevice(dir);
    }

    // A device with its own persistent folder and a fresh engine, against the same stand-in.
    protected static void NewDevice(string folder) {
      Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
      EngineHost.Reset();
      Obj_MyselfPlayer.ReleaseMe();
      Host.Scenes.Register();
    }

    public void Dispose() {
      HttpClient.DefaultProxy = proxy;
    }

    protected static GameObject Find(string path) {
      return Host.Program.Target(path);
    }

    protected static void Send(string path, string method) {
      Find(path).SendMessage(method);
    }

    protected static void Type(string path, string text) {
      Find(path).GetComponent<UIInput>().text = text;
    }

    protected static string Label(string path) {
      return Find(path).GetComponent<UILabel>().text;
    }

    protected static string SpriteName(string path) {
      return Find(path).GetComponent<UISprite>().spriteName;
    }

    // A touch on the object's UIEventListener; false when it takes none (inactive, collider off).
    protected static bool Click(string path) {
      return UIEventListener.Get(Find(path)).Click();
    }

    protected static void Tap(string path) {
      Assert.True(Click(path), "not clickable: " + path);
    }

    protected static bool Exists(string path) {
      try { return Find(path) != null; } catch (ArgumentException) { return false; }
    }

    protected static bool Shown(string path) {
      return Exists(path) && Find(path).activeInHierarchy;
    }

    // The text of the tip on top (null when none is up).
    protected static string Tip() {
      return TipsManager.topFrame ? TipsManager.topFrame.GetComponent<TipsController>().label.GetComponent<UILabel>().text : null;
    }

    // Then one second more, as a user waits for a screen to settle.
    protected static void RunUntil(Func<bool> done, string what, int frames = 300) {
      for (int i = 0; i < frames && !done(); i++) EngineHost.RunFrame();
      Assert.True(done(), "not reached: " + what);
      EngineHost.RunFrames(30);
    }

    // A tester's cheat (the stand-in's GM commands) typed into the friend-search box; then frames until done, if given.
    protected static void Gm(string command, Func<bool> done = null) {
      Send("MainUILogic", "OnAddFriendClick");
      RunUntil(() => Shown("AddFriendController(Clone)"), "the friend search");
      Find("AddFriendController(Clone)").transform.Find("Input").GetComponent<UIInput>().text = command;
      Send("AddFriendController(Clone)", "OnSerachFriendClick");
      if (done != null) RunUntil(done, command);
    }

    protected static void OpenSettings() {
      Send("MainUILogic", "OnSystemSettingClick");
      RunUntil(() => Shown("SystemSettingController(Clone)"), "the settings window");
    }

    // Settings, then back to the login screen with its server list.
    protected static void ReturnToLogin() {
      OpenSettings();
      Send("SystemSettingController(Clone)", "OnReturnToLoginClick");
      RunUntil(() => Application.loadedLevelName == "LoginScene" && Exists("ServerListItem(Clone)#2"), "the login scene");
    }

    // A new player: the tutorial battle, the first hero (the first starter card), then the main scene.
    protected static void StartNewPlayer() {
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("CharacterSelectController(Clone)"), "the hero choice", 3000);
      Send("CharacterSelectController(Clone)", "OnSelectHeroClick");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
    }
  }
}
