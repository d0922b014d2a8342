/*
 * Drives the game's friend, mail, notice, task and GM-command flows end to end through the running
 * engine. Each test starts a player via the shared GameTest helpers, sends UI messages to named
 * scene objects, then waits with RunUntil or a fixed frame count before asserting on labels, tips
 * and player state. StartKnownPlayer and OpenAddFriend are the entry steps the tests reuse, and
 * Search feeds text through the add-friend window. The friend test switches devices with
 * NewDevice, so two accounts play against the same server in sequence.
 */
using System;
using System.Linq;
using card.PlayerAccount;
using Games.CharacterLogic;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  // Friends, mail, notices, tasks and GM commands, each from the main scene to its result.
  public class SocialJobTests : GameTest {
    /// <summary>
    /// Re-enters the main scene with the account already on this device, unlike StartNewPlayer, so
    /// it is used after ReturnToLogin or NewDevice back to an earlier directory.
    /// </summary>
    static void StartKnownPlayer() {
      EngineHost.LoadScene("LoginScene");
      RunUntil(() => Exists("ServerListItem(Clone)#2"), "the server list");
      Send("GateController(Clone)", "onStartGame");
      RunUntil(() => Exists("TeamController(Clone)"), "the main scene");
    }

    static void OpenAddFriend() {
      Send("MainUILogic", "OnAddFriendClick");
      // The ID label is filled only once the window has its data, so waiting for it to be
      // non-empty keeps later reads of that label from seeing a blank value.
      RunUntil(() => Shown("AddFriendController(Clone)") && Label("AddFriendController(Clone)/labelIDValue") != "", "the add-friend window");
    }

    // Types into the window's search box (a child of its prefab) and presses Search.
    static void Search(string text) {
      Find("AddFriendController(Clone)").transform.FindChild("Input").GetComponent<UIInput>().text = text;
      Send("AddFriendController(Clone)", "OnSerachFriendClick");
      // Search waits a fixed 30 frames rather than on a condition, because some searches only
      // raise a tip and change nothing else a predicate could watch.
      EngineHost.RunFrames(30);
    }

    [Fact]
    public void ARequestFromASecondAccountIsAcceptedAndTheFriendsListHoldsIt() {
      StartNewPlayer();
      OpenAddFriend();
      string first = Label("AddFriendController(Clone)/labelIDValue");
      // The window's own ID label must equal the logged-in account ID; the test later searches for
      // this value from the second account.
      Assert.Equal(PlayerAccountManager.Instance().AccountID, first);
      Assert.Equal("0/20", Label("AddFriendController(Clone)/labelFriendValue"));
      Search("");
      Assert.Equal("Please enter a player ID.", Tip());
      Search(first);
      Assert.Equal("You cannot search for yourself.", Tip());
      Search("12a");
      Assert.Equal("That is not a valid player ID.", Tip());
      // None of the three rejected inputs (empty, own ID, non-numeric) may store a search result
      // or add a row to the grid.
      Assert.Null(Obj_MyselfPlayer.GetMe().friendSearchResult);
      Assert.Equal(0, Find("AddFriendController(Clone)/gridFriend").transform.childCount);

      // A second device directory gives a fresh account; second keeps its ID for the friend-list
      // check at the end.
      NewDevice(dir + "-second");
      StartNewPlayer();
      string second = PlayerAccountManager.Instance().AccountID;
      OpenAddFriend();
      Search(first);
      // The found player's row is named by the searched ID, and its login-state text is compared
      // verbatim.
      Assert.Equal("[a5e295]登陆: 一分钟前", Label("gridFriend/" + first + "/LabelLoginState"));
      Assert.True(UIEventListener.Get(Find("gridFriend/" + first + "/ButtonAdd")).Click());
      RunUntil(() => Shown("TeamController(Clone)"), "back to the previous window");

      // Switching back to the first directory resumes the first account, which now holds the
      // second account's request.
      NewDevice(dir);
      StartKnownPlayer();
      OpenAddFriend();
      Assert.Equal("1/20", Label("AddFriendController(Clone)/labelFriendValue"));
      // Single throws unless exactly one mail of type 2 exists, so a duplicate or missing request
      // fails here; the row in the grid is named by that mail's ID.
      MailInfo request = Obj_MyselfPlayer.GetMe().mailList.Single(m => m.mailType == 2);
      string row = "gridFriend/" + request.mailID;
      Assert.True(UIEventListener.Get(Find(row + "/agree")).Click());
      RunUntil(() => Label("AddFriendController(Clone)/labelFriendValue") == "0/20", "the reloaded request list");
      Assert.False(Exists(row));

      Send("MainController", "OnFriendClick");
      RunUntil(() => Shown("FriendController(Clone)"), "the friends window");
      // The friend's guid is the second account's ID parsed as a long, for example "100002"
      // becomes 100002.
      Assert.Equal(long.Parse(second), Obj_MyselfPlayer.GetMe().friendsList.Single().guid);
      Assert.Equal(20, Obj_MyselfPlayer.GetMe().friendNumMax);
      OpenAddFriend();
      Search(second);
      Assert.Equal("This player is already your friend.", Tip());
      // A well-formed ID with no account behind it gives a different tip from the malformed "12a"
      // earlier, and again leaves the grid empty.
      Search("99999");
      Assert.Equal("Account or player not found.", Tip());
      Assert.Equal(0, Find("AddFriendController(Clone)/gridFriend").transform.childCount);
      Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheMailBadgeAndTheMailWindowComeFromTheStandInsMail() {
      StartNewPlayer();
      // A brand-new player starts with one mail, and that single mail is enough to show the badge
      // on the main screen.
      Assert.Equal(1, Obj_MyselfPlayer.GetMe().mailListCount);
      Assert.True(Shown("MainController/mailPrompt"));
      Send("MainController", "OnMailList");
      RunUntil(() => Shown("MailController(Clone)"), "the mail window");
    }

    [Fact]
    public void NoticesOfTheTableShowOnTheFirstEntryAfterTheGuideWithTheirButtons() {
      StartNewPlayer();
      // Notices must not appear while the guide is still running for a new player.
      Assert.False(Exists("Notice(Clone)"));
      OpenAddFriend();
      // The search box also takes GM commands (see the last test), so this sets the guide step to
      // 108 and ends the guide.
      Search("guide:108");
      ReturnToLogin();
      // Clearing the flag lets the next entry count as the first one, so the notice window opens
      // again.
      Obj_MyselfPlayer.ShowedPublicNotice = false;
      StartKnownPlayer();

      Transform item = Find("Notice(Clone)/UIGrid/OnlyOneNoticeItem(Clone)").transform;
      // Collects the texts of the notice item's direct children that carry a UILabel; other
      // children are skipped by the null filter.
      string[] labels = item.Cast<Transform>().Select(t => t.GetComponent<UILabel>()).Where(l => l != null).Select(l => l.text).ToArray();
      Assert.Contains("[F0A402]Welcome[-]", labels);
      Assert.Contains("Welcome, hero!\nNew cards wait in the shop.", labels);
      Assert.Contains("[F0A402]Maintenance[-]", labels);
      Assert.True(Exists("OnlyOneNoticeItem(Clone)/1038") && Exists("OnlyOneNoticeItem(Clone)/1099"));
      // Only the first notice has the GoNet and GoOn buttons; the second notice gets neither.
      Assert.True(Exists("GoNet_1") && Exists("GoOn_1"));
      Assert.False(Exists("GoNet_2") || Exists("GoOn_2"));
      Assert.True(UIEventListener.Get(Find("GoOn_1")).Click());
      RunUntil(() => Shown("LotteryController(Clone)") && !Exists("Notice(Clone)"), "the shop from the notice");
    }

    [Fact]
    public void AFinishedTaskIsClaimedForItsRewardButAStaminaRewardWaitsWhileStaminaIsFull() {
      StartNewPlayer();
      // Passes stage 1 by GM command, so the "complete a stage" task is done before the list
      // opens.
      Gm("pass:1");
      Send("MainUILogic", "OnRewardClick");
      RunUntil(() => Exists("gridTask/6"), "the task list");
      // Rows are taken in child order, so index 0 is the first row shown; its name "5" means
      // finished tasks are listed before those still in progress.
      Transform[] rows = Find("gridTask").transform.Cast<Transform>().ToArray();
      Assert.Equal("5", rows[0].name);
      Assert.Equal(new[] { "yiwancheng", "yiwancheng", "yiwancheng", "jinxingzhong", "jinxingzhong", "jinxingzhong" },
        rows.Select(r => r.Find("SpriteState").GetComponent<UISprite>().spriteName));
      Assert.Equal("完成关卡", Label("gridTask/5/LabelContent"));
      Assert.Equal("1/1", Label("gridTask/5/LabelState"));
      Assert.Equal("等级提升至5级", Label("gridTask/3/LabelContent"));
      Assert.Equal("累计充值300钻石", Label("gridTask/6/LabelContent"));
      Assert.Equal("0/300", Label("gridTask/6/LabelState"));

      // Row 2 is a finished task with a stamina reward; at 32/32 the claim is refused with a tip
      // and stamina stays unchanged.
      Assert.True(UIEventListener.Get(Find("gridTask/2")).Click());
      EngineHost.RunFrames(30);
      Assert.Equal("Stamina is already full.", Tip());
      Assert.Equal("32/32", Label("MainController/userPower"));

      string money = Label("MainController/userMoney");
      Assert.True(UIEventListener.Get(Find("gridTask/5")).Click());
      RunUntil(() => Tip() == "You got 300 gold.", "the reward tip");
      // The gold reward adds 300 to the top bar, for example "1200" becomes "1500".
      Assert.Equal((int.Parse(money) + 300).ToString(), Label("MainController/userMoney"));
      Assert.True(UIEventListener.Get(Find("MessageTips(Clone)/buttonYes")).Click());
      // After the tip is confirmed, the list reloads without the claimed task 5, while task 2
      // stays because it was never claimed.
      RunUntil(() => !Exists("gridTask/5") && Exists("gridTask/2"), "the reloaded task list");
    }

    [Fact]
    public void AGmCommandTypedIntoTheFriendSearchChangesTheTopBar() {
      StartNewPlayer();
      OpenAddFriend();
      // Two commands separated by a space in one search both apply and set the top-bar values
      // directly.
      Search("money:9999 dollar:777");
      Assert.Equal("9999", Label("MainController/userMoney"));
      Assert.Equal("777", Label("MainController/userDollar"));
    }
  }
}
