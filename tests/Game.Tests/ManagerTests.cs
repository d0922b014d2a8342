/*
 * Tests single-instance managers on their own, without a game session: the account name and
 * password rules, the guide step that a login reply restores, and the resource update against a
 * loopback HTTP server. The constructor gives each test its own persistent folder and a reset
 * engine, so tables written in one test do not reach another. The update tests write a local rule
 * file into TableData and serve a version file, and sometimes a package, through RunUpdate. They
 * then check the state code the manager reports and the files it leaves.
 */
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
  /// <summary>
  /// The "Engine" collection is shared with the other engine tests, so xUnit runs them one after
  /// another instead of in parallel. They all use one engine and process-wide environment
  /// variables.
  /// </summary>
  [Collection("Engine")]
  public class ManagerTests {
    readonly string dir = Path.Combine(Path.GetTempPath(), "managertests-" + Guid.NewGuid().ToString("N"));

    public ManagerTests() {
      // The path is set before Reset so that the engine picks up this test's fresh folder as its
      // persistent data path.
      Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
      EngineHost.Reset();
    }

    [Fact]
    public void AccountNameAndPasswordRules() {
      PlayerAccountManager store = PlayerAccountManager.Instance();
      Assert.Equal(PlayerAccountManager.AccountState.OK, store.CheckUserName("player_1@mail"));
      Assert.Equal(PlayerAccountManager.AccountState.EMPTY, store.CheckUserName(""));
      // Lowercase letters, digits, '_' and '@' pass, as the first case shows, but uppercase
      // letters make the same kind of name an error.
      Assert.Equal(PlayerAccountManager.AccountState.ERROR, store.CheckUserName("Player@Mail"));
      Assert.Equal(PlayerAccountManager.AccountState.OK, store.CheckPassword("secret1"));
      Assert.Equal(PlayerAccountManager.AccountState.EMPTY, store.CheckPassword(""));
      Assert.Equal(PlayerAccountManager.AccountState.ERROR, store.CheckPassword("has space"));
    }

    [Theory]
    [InlineData(1, (int)GuideManager.GUIDE_STEP.CARD_CHOOSE)]
    [InlineData(102, (int)GuideManager.GUIDE_STEP.COPY)]
    [InlineData(108, (int)GuideManager.GUIDE_STEP.COPY_END)]
    public void GuideStepIsRestoredFromTheLoginReply(int finished, int expected) {
      SCLoginRet reply = new SCLoginRet();
      reply.SetAccountId(42);
      reply.SetGuide_finished_step(finished);
      Obj_MyselfPlayer.GetMe().SetLoginData(reply);
      Assert.Equal((GuideManager.GUIDE_STEP)expected, GuideManager.Instance.currentStep);
      // Guide mode is expected only when the step's value is above zero and below COPY_END. So the
      // case that restores COPY_END expects it off.
      Assert.Equal(expected > 0 && expected < (int)GuideManager.GUIDE_STEP.COPY_END, GameManager.Instance.isGuideMode());
    }

    [Fact]
    public void UpdateEndsNewWhenVersionsMatch() {
      // Local and remote are both at version 7, so the update ends at once and the package it
      // names is never served.
      File.WriteAllText(Path.Combine(TableDir(), "update.rule"), "version\t7\n");
      string version = "version\t7\npackage\tdata7.zip\nsize\t1\nmd5\t00\n";
      int code = RunUpdate(path => path.EndsWith("/res/Android/version.txt") ? Encoding.UTF8.GetBytes(version) : null);
      Assert.Equal((int)UpdateStateCode.Resource_Is_New, code);
    }

    [Fact]
    public void UpdateEndsUpdatedAfterAPackage() {
      File.WriteAllText(Path.Combine(TableDir(), "update.rule"), "version\t7\n");
      byte[] zip = Zip("UpdateProbe.txt", "New text");
      // The remote size and MD5 are computed from the zip itself, so a correctly downloaded
      // package matches both.
      string version = "version\t8\npackage\tdata8.zip\nsize\t" + zip.Length + "\nmd5\t" + Convert.ToHexString(MD5.HashData(zip)) + "\n";
      int code = RunUpdate(path => path.EndsWith("/res/Android/version.txt") ? Encoding.UTF8.GetBytes(version)
        : path.EndsWith("/res/Android/data8.zip") ? zip : null);
      Assert.Equal((int)UpdateStateCode.Resource_Is_Updated, code);
      Assert.Equal("New text", File.ReadAllText(Path.Combine(TableDir(), "UpdateProbe.txt")));
      Assert.Contains("version\t8", File.ReadAllText(Path.Combine(TableDir(), "update.rule")));
      // After unpacking, the new file is in the table folder, the rule file carries version 8, and
      // the downloaded package has been removed.
      Assert.False(File.Exists(Path.Combine(TableDir(), "data8.zip")));
    }

    string TableDir() {
      // The folder is created on every call, so tests can write update.rule into it before the
      // manager runs.
      string tables = Path.Combine(dir, "TableData");
      Directory.CreateDirectory(tables);
      return tables;
    }

    static byte[] Zip(string name, string text) {
      using (MemoryStream memory = new MemoryStream()) {
        // With leaveOpen true, the memory stream is still usable after the archive is disposed.
        // The archive writes its directory only when it is disposed, so ToArray has to come after
        // the inner using ends.
        using (ZipArchive archive = new ZipArchive(memory, ZipArchiveMode.Create, true))
        using (StreamWriter writer = new StreamWriter(archive.CreateEntry(name).Open()))
          writer.Write(text);
        return memory.ToArray();
      }
    }

    // Serves files by path (null = 404) on a free loopback port and runs frames until the update reports.
    int RunUpdate(Func<string, byte[]> serve) {
      int port = Loopback.FreePort();
      HttpListener host = Loopback.Serve(port, request => serve(request.Url.AbsolutePath));
      // The loopback URL is set before the manager is configured, and the finally block clears it
      // so that later tests see no update server.
      Environment.SetEnvironmentVariable("UPDATE_SERVER_URL", "http://127.0.0.1:" + port + "/");
      try {
        ResourceUpdateManager update = ResourceUpdateManager.Instance;
        update.SetReourceDir = TableDir();
        update.SetResourceUrl = DeviceHelper.GetUpdateServerUrl();
        update.SetResourceFormat = "Android";
        update.SetResoureRoot = DeviceHelper.GetUpdateServerRoot();
        // SetIsUpdate is set last, after the folder, URL, format and root are in place.
        update.SetIsUpdate = true;
        // DisplayStateCode stays -1 until the update reports. If 100 frames pass without a report,
        // -1 is returned and the caller's assertion fails.
        for (int i = 0; i < 100 && update.DisplayStateCode == -1; i++) EngineHost.RunFrame();
        int code = update.DisplayStateCode;
        // Exiting and then running one more frame stops the singleton's update before the next
        // test uses it.
        update.ExitResourceUpdate();
        EngineHost.RunFrame();
        return code;
      } finally {
        Environment.SetEnvironmentVariable("UPDATE_SERVER_URL", null);
        host.Close();
      }
    }
  }
}
