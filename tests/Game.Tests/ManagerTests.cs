using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using card.PlayerAccount;
using Games.CharacterLogic;
using game.message;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  [Collection("Engine")]
  public class ManagerTests {
    readonly string dir = Path.Combine(Path.GetTempPath(), "managertests-" + Guid.NewGuid().ToString("N"));

    public ManagerTests() {
      Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
      EngineHost.Reset();
    }

    [Fact]
    public void AccountRulesAreTheSameThroughBothManagers() {
      PlayerAccountManager store = PlayerAccountManager.Instance();
      AccountManager older = AccountManager.Instance();
      Assert.Equal(PlayerAccountManager.AccountState.OK, store.CheckUserName("player_1@mail"));
      Assert.Equal(PlayerAccountManager.AccountState.EMPTY, store.CheckUserName(""));
      Assert.Equal(PlayerAccountManager.AccountState.ERROR, store.CheckUserName("Player@Mail"));
      Assert.Equal(PlayerAccountManager.AccountState.OK, store.CheckPassword("secret1"));
      Assert.Equal(PlayerAccountManager.AccountState.EMPTY, store.CheckPassword(""));
      Assert.Equal(PlayerAccountManager.AccountState.ERROR, store.CheckPassword("has space"));
      Assert.Equal(AccountManager.AccountState.OK, older.CheckUserName("player_1@mail"));
      Assert.Equal(AccountManager.AccountState.EMPTY, older.CheckUserName(""));
      Assert.Equal(AccountManager.AccountState.ERROR, older.CheckUserName("Player@Mail"));
      Assert.Equal(AccountManager.AccountState.OK, older.CheckPassword("secret1"));
      Assert.Equal(AccountManager.AccountState.EMPTY, older.CheckPassword(""));
      Assert.Equal(AccountManager.AccountState.ERROR, older.CheckPassword("has space"));
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, (int)GuideManager.GUIDE_STEP.CARD_CHOOSE)]
    [InlineData(3, (int)GuideManager.GUIDE_STEP.LOTTERY)]
    [InlineData(102, (int)GuideManager.GUIDE_STEP.COPY)]
    [InlineData(108, (int)GuideManager.GUIDE_STEP.COPY_END)]
    public void GuideStepIsRestoredFromTheLoginReply(int finished, int expected) {
      SCLoginRet reply = new SCLoginRet();
      reply.SetAccountId(42);
      reply.SetGuide_finished_step(finished);
      Obj_MyselfPlayer.GetMe().SetLoginData(reply);
      Assert.Equal((GuideManager.GUIDE_STEP)expected, GuideManager.Instance.currentStep);
      Assert.Equal(expected > 0 && expected < (int)GuideManager.GUIDE_STEP.COPY_END, GameManager.Instance.isGuideMode());
    }

    [Fact]
    public void ScopedKeysJoinScopeAndKey() {
      Assert.Equal("", PlayerPrefsX.GetStringByScope("Global", "uid"));
      PlayerPrefsX.SetStringByScope("Global", "uid", "u-1");
      Assert.Equal("u-1", PlayerPrefs.GetString("Globaluid"));
      PlayerPrefsX.SetIntByScope("42" + "7" + "price", "Alipay", 6);
      Assert.Equal(6, PlayerPrefsX.GetIntByScope("427price", "Alipay"));
      PlayerPrefsX.DeleteByKey("Globaluid");
      Assert.Equal("", PlayerPrefsX.GetStringByScope("Global", "uid"));
      PlayerPrefsX.StatisticsIncrease("Btn-1");
      PlayerPrefsX.StatisticsIncrease("Btn-1");
      Assert.Equal(2, PlayerPrefsX.GetIntByScope("Statistics", "Btn-1"));
      Assert.True(PlayerPrefsX.GetBool("IsLoginByAccount", true));
      PlayerPrefsX.SetBool("IsLoginByAccount", false);
      Assert.False(PlayerPrefsX.GetBool("IsLoginByAccount", true));
    }

    [Fact]
    public void UpdateEndsNewWhenVersionsMatch() {
      File.WriteAllText(Path.Combine(TableDir(), "update.rule"), "version\t7\n");
      string version = "version\t7\npackage\tdata7.zip\nsize\t1\nmd5\t00\n";
      int code = RunUpdate(path => path.EndsWith("/res/Android/version.txt") ? Encoding.UTF8.GetBytes(version) : null);
      Assert.Equal((int)UpdateStateCode.Resource_Is_New, code);
    }

    [Fact]
    public void UpdateEndsUpdatedAfterAPackage() {
      File.WriteAllText(Path.Combine(TableDir(), "update.rule"), "version\t7\n");
      byte[] zip = Zip("UpdateProbe.txt", "New text");
      string version = "version\t8\npackage\tdata8.zip\nsize\t" + zip.Length + "\nmd5\t" + Convert.ToHexString(MD5.HashData(zip)) + "\n";
      int code = RunUpdate(path => path.EndsWith("/res/Android/version.txt") ? Encoding.UTF8.GetBytes(version)
        : path.EndsWith("/res/Android/data8.zip") ? zip : null);
      Assert.Equal((int)UpdateStateCode.Resource_Is_Updated, code);
      Assert.Equal("New text", File.ReadAllText(Path.Combine(TableDir(), "UpdateProbe.txt")));
      Assert.Contains("version\t8", File.ReadAllText(Path.Combine(TableDir(), "update.rule")));
      Assert.False(File.Exists(Path.Combine(TableDir(), "data8.zip")));
    }

    [Fact]
    public void UpdateEndsCannotConnectWhenTheHostIsDown() {
      Assert.Equal((int)UpdateStateCode.Cannot_Connect_Server, RunUpdate(null));
    }

    string TableDir() {
      string tables = Path.Combine(dir, "TableData");
      Directory.CreateDirectory(tables);
      return tables;
    }

    static byte[] Zip(string name, string text) {
      using (MemoryStream memory = new MemoryStream()) {
        using (ZipArchive archive = new ZipArchive(memory, ZipArchiveMode.Create, true))
        using (StreamWriter writer = new StreamWriter(archive.CreateEntry(name).Open()))
          writer.Write(text);
        return memory.ToArray();
      }
    }

    // Serves files by path (null = 404) on a free loopback port, or nothing when serve is null,
    // and runs frames until the update reports.
    int RunUpdate(Func<string, byte[]> serve) {
      int port = Loopback.FreePort();
      HttpListener host = serve == null ? null : Loopback.Serve(port, request => serve(request.Url.AbsolutePath));
      Environment.SetEnvironmentVariable("UPDATE_SERVER_URL", "http://127.0.0.1:" + port + "/");
      try {
        ResourceUpdateManager update = ResourceUpdateManager.Instance;
        update.SetReourceDir = TableDir();
        update.SetResourceUrl = DeviceHelper.GetUpdateServerUrl();
        update.SetResourceFormat = "Android";
        update.SetResoureRoot = DeviceHelper.GetUpdateServerRoot();
        update.SetIsUpdate = true;
        for (int i = 0; i < 100 && update.DisplayStateCode == -1; i++) EngineHost.RunFrame();
        int code = update.DisplayStateCode;
        update.ExitResourceUpdate();
        EngineHost.RunFrame();
        return code;
      } finally {
        Environment.SetEnvironmentVariable("UPDATE_SERVER_URL", null);
        if (host != null) host.Close();
      }
    }
  }
}
