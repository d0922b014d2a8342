/*
 * Checks the game's data models without driving any scene: card stat formulas against their table
 * row, chapter progress turned into stage states, a battle reply round-tripped through bytes into
 * round, troop and drop data, and the saved lineup. The tests share the player singleton from
 * Obj_MyselfPlayer.GetMe, so each one resets what it reads, such as the chapter list or the battle
 * array, before asserting. Small builders make progress, troop members, drops and bag data,
 * setting only the fields each test checks.
 */
using GCGame.Table;
using Games.CharacterLogic;
using Games.LogicObject;
using game.message;
using Xunit;
using WireDrop = game.message.DropBag;

namespace Game.Tests {
  public class DataModelTests {
    [Fact]
    public void CardStatsAtALevelComeFromItsRow() {
      // At its star quality and the default level, each stat equals the row's base; defence is the
      // magic base plus the physical base.
      Tab_Card row = TableManager.GetCardByID(1099);
      UserCardItem card = new UserCardItem();
      card.templateID = 1099;
      card.quality = row.Star;
      Assert.Equal(row.HpBase, card.GetHp());
      Assert.Equal(row.AttackBase, card.GetAttack());
      Assert.Equal(row.MgDfBase + row.PhDfBase, card.GetDefence());

      // At level 11 the growth percent is 10 times the star's startFactor, and quality adds a flat
      // percent of the base, all in integer division. With a base of 1000, a factor of 5 and
      // addQualityHp 20, hp is 1000 + 500 + 200 = 1700.
      card.level = 11;
      card.addQualityHp = 20;
      card.addQualityAtt = 10;
      int grow = 10 * UserCardItem.startFactor[row.Star];
      Assert.Equal(row.HpBase + row.HpBase * grow / 100, card.GetHpBase());
      Assert.Equal(row.HpBase * 20 / 100, card.GetHpAdd());
      Assert.Equal(card.GetHpBase() + card.GetHpAdd(), card.GetHp());
      // Attack adds its own 10 percent quality bonus; defence has no quality term.
      Assert.Equal(row.AttackBase + row.AttackBase * grow / 100 + row.AttackBase * 10 / 100, card.GetAttack());
      int defence = row.MgDfBase + row.PhDfBase;
      Assert.Equal(defence + defence * grow / 100, card.GetDefence());
      Assert.False(card.IsFullLevel());
      // Full level means exactly the row's MaxLevel.
      card.level = row.MaxLevel;
      Assert.True(card.IsFullLevel());
    }

    [Fact]
    public void ChapterListsItsStagesAndProgressSetTheirStates() {
      // Chapter 1 comes from the table with at least three stages, each with parent 1, in strictly
      // rising id order; Progress depends on that order when it passes stages from the front.
      DungeonCollection chapter = new DungeonCollection(1);
      Assert.True(chapter.Dungeons.Count >= 3);
      for (int i = 0; i < chapter.Dungeons.Count; i++) {
        Assert.Equal(1, chapter.Dungeons[i].tblDungeonDetail.Dungeonparent);
        if (i > 0) Assert.True(chapter.Dungeons[i - 1].dungeonID < chapter.Dungeons[i].dungeonID);
      }

      Obj_MyselfPlayer me = Obj_MyselfPlayer.GetMe();
      // The shared player is left holding only this chapter, so UpdateDungeonList works on it
      // alone.
      me.normalDungeonCollections.Clear();
      me.normalDungeonCollections.Add(chapter);
      // With only stage 1 passed at three stars, the next stage opens, the one after stays closed,
      // and the chapter stays OPEN until every stage is passed.
      me.SetUserDungeonData(Progress(chapter, 1));
      me.UpdateDungeonList(DungeonType.NORMAL);
      Assert.Equal(DungeonState.PASSED, chapter.Dungeons[0].dungeonState);
      Assert.Equal(3, chapter.Dungeons[0].starNumber);
      Assert.Equal(DungeonState.OPEN, chapter.Dungeons[1].dungeonState);
      Assert.Equal(DungeonState.UNOPEN, chapter.Dungeons[2].dungeonState);
      Assert.Equal(DungeonState.OPEN, chapter.dungeonState);

      me.SetUserDungeonData(Progress(chapter, chapter.Dungeons.Count));
      me.UpdateDungeonList(DungeonType.NORMAL);
      Assert.All(chapter.Dungeons, d => Assert.Equal(DungeonState.PASSED, d.dungeonState));
      Assert.Equal(DungeonState.PASSED, chapter.dungeonState);
    }

    /// <summary>
    /// Marks the first passed stages as played once with three stars; a count above the chapter's
    /// stage count throws on the index.
    /// </summary>
    static PBUserCopyData Progress(DungeonCollection chapter, int passed) {
      PBUserCopyData copy = new PBUserCopyData();
      for (int i = 0; i < passed; i++) {
        MissionInfo mission = new MissionInfo();
        mission.SetBattleId(chapter.Dungeons[i].dungeonID);
        mission.SetCount(1);
        mission.SetStar(3);
        copy.AddNormalCopy(mission);
      }
      return copy;
    }

    [Fact]
    public void BattleReplyBecomesRoundsTroopsAndDrops() {
      // A won battle worth 40 exp on mission 2 with one round; the own member is at slot 0 and the
      // enemy at slot 6 carries a card drop.
      DataBattle battle = new DataBattle();
      battle.SetIsWin(1);
      battle.SetAddExp(40);
      battle.SetMissionId(2);
      battle.SetRoundCount(1);
      battle.AddSelfMember(Member(0, 501, 1026, null));
      battle.AddOtherMember(Member(6, 601, 1099, Drop(1, 1099)));
      DataSingleAction attack = new DataSingleAction();
      attack.SetCard_idx(0);
      attack.SetSkillid(1);
      attack.SetCur_hp(800);
      // The hit target takes -300 as a critical (BeCrit 1) and carries one buff with id 7 and
      // value -20.
      DataSingleAction behit = new DataSingleAction();
      behit.SetCard_idx(6);
      behit.SetAtt_value(-300);
      behit.SetCur_hp(1400);
      behit.SetBeCrit(1);
      DataBuffInfo buff = new DataBuffInfo();
      buff.SetBuf_id(7);
      buff.SetBuf_value(-20);
      behit.AddBuffInfo(buff);
      DataBattleStep step = new DataBattleStep();
      step.AddAttack(attack);
      step.AddBehit(behit);
      DataBattleTurn turn = new DataBattleTurn();
      turn.AddStep(step);
      battle.AddTurn(turn);
      battle.AddWinDrop(Drop(1, 1099));
      battle.AddWinDrop(Drop(3, 500));
      // The reply is serialized and parsed into a fresh message, so the model reads what came over
      // the wire and not the object that was built.
      SCBattleData reply = new SCBattleData();
      reply.SetBattle(battle);
      reply.SetBagData(new PBUserBagData());
      SCBattleData received = new SCBattleData();
      received.ParseFrom(reply.ToByteArray());

      BattleRoundData data = new BattleRoundData();
      // Bag data was set and copy data was not, so one is present and the other null; isLastBattle
      // stays false until SetLastBattleData.
      data.SetBattleData(received);
      Assert.True(data.isWin);
      Assert.False(data.isLastBattle);
      Assert.Equal(40, data.addExp);
      Assert.Equal(2, data.missionID);
      Assert.NotNull(data.pbBagData);
      Assert.Null(data.pbCopyData);

      TroopMember self = Assert.Single(data.troopData.selfMembers);
      Assert.Equal(0, self.slotIndex);
      Assert.Equal(501L, self.guid);
      Assert.Equal(1026, self.cardID);
      Assert.Equal(1000, self.initHp);
      Assert.Equal(1, self.commSkillID);
      // Fields never set come back as -1: the fullscreen skill here, and below, the attack's
      // hetiIndex and the hit's skill id.
      Assert.Equal(-1, self.fullscreenSkillID);
      Assert.Null(self.bag);
      TroopMember other = Assert.Single(data.troopData.otherMembers);
      Assert.Equal(6, other.slotIndex);
      Assert.Equal(DropType.CARD, other.bag.type);
      Assert.Equal(1099, other.bag.val);

      BattleStep played = Assert.Single(Assert.Single(data.battleRound.battleTurns).battleSteps);
      StepAction a = Assert.Single(played.attacks);
      Assert.Equal(0, a.slotIndex);
      Assert.Equal(1, a.skillID);
      Assert.Equal(800, a.curHp);
      Assert.Equal(-1, a.hetiIndex);
      StepAction b = Assert.Single(played.behits);
      Assert.Equal(6, b.slotIndex);
      Assert.Equal(-1, b.skillID);
      Assert.Equal(-300, b.attackHp);
      Assert.Equal(1400, b.curHp);
      // BeCrit 1 becomes isStorm.
      Assert.True(b.isStorm);
      Assert.Equal(7, Assert.Single(b.buff).buf_id);
      Assert.Equal(-20, b.buff[0].buf_value);

      // Win drops keep their order; type 1 reads as CARD and type 3 as MONEY.
      Assert.Equal(2, data.winDropBags.Count);
      Assert.Equal(DropType.CARD, data.winDropBags[0].type);
      Assert.Equal(DropType.MONEY, data.winDropBags[1].type);
      Assert.Equal(500, data.winDropBags[1].val);

      // Feeding the battle again as the last one sets the flag without adding a second copy of the
      // self member.
      data.SetLastBattleData(received.Battle);
      Assert.True(data.isLastBattle);
      Assert.Single(data.troopData.selfMembers);
    }

    /// <summary>
    /// Every member gets 1000 initial hp and common skill 1; the bag is set only when given, so a
    /// null bag leaves the member's bag null.
    /// </summary>
    static DataTroopMember Member(int slot, long guid, int cardId, WireDrop bag) {
      DataTroopMember member = new DataTroopMember();
      member.SetSlotIndex(slot);
      member.SetGuid(guid);
      member.SetCardId(cardId);
      member.SetInitHp(1000);
      member.SetCommSkillId(1);
      if (bag != null) member.SetBag(bag);
      return member;
    }

    static WireDrop Drop(int type, int value) {
      WireDrop drop = new WireDrop();
      drop.SetType(type);
      drop.SetValue(value);
      return drop;
    }

    [Fact]
    public void BattleArrayIsSavedAndLoadedThroughPlayerPrefs() {
      Obj_MyselfPlayer me = Obj_MyselfPlayer.GetMe();
      // Six slots with -1 for empty; nfightFriendPos is the helper's slot index, 5 here.
      me.battleArray = new long[] { 11, 12, -1, -1, -1, 77 };
      me.nfightFriendPos = 5;
      me.SavebattleArray();

      // Overwriting the in-memory values first proves that LoadbattleArray restores them from
      // storage.
      me.battleArray = new long[] { -1, -1, -1, -1, -1, -1 };
      me.nfightFriendPos = -1;
      me.LoadbattleArray();
      Assert.Equal(new long[] { 11, 12, -1, -1, -1, 77 }, me.battleArray);
      Assert.Equal(5, me.nfightFriendPos);

      // After clearing, a load gives all -1 and a helper position of -1.
      me.ClearBattleArraySet();
      me.LoadbattleArray();
      Assert.Equal(new long[] { -1, -1, -1, -1, -1, -1 }, me.battleArray);
      Assert.Equal(-1, me.nfightFriendPos);

      // A helper in the first slot leaves the saved lineup after the battle.
      me.battleArray = new long[] { 77, 11, 12, -1, -1, -1 };
      me.nfightFriendPos = 0;
      me.SavebattleArray();
      me.RemoveFriendFromBattleArray();
      me.LoadbattleArray();
      // Only the helper's slot is reset; the other guids keep their places.
      Assert.Equal(new long[] { -1, 11, 12, -1, -1, -1 }, me.battleArray);

      // A card off the team in the next bag data is off the team slots too.
      me.SetUserBagData(Bag(0));
      Assert.Equal(21L, me.teamMemberArray[0]);
      me.SetUserBagData(Bag(-1));
      Assert.Equal(-1L, me.teamMemberArray[0]);
    }

    /// <summary>
    /// Card 21 uses template 1026; a member index of 0 puts it in team slot 0 and -1 takes it off
    /// the team.
    /// </summary>
    static PBUserBagData Bag(int member) {
      CardInfo card = new CardInfo();
      card.SetCardId(21);
      card.SetTemplateId(1026);
      card.SetLevel(1);
      card.SetMemberID(member);
      PBUserBagData bag = new PBUserBagData();
      bag.AddCardInfo(card);
      return bag;
    }
  }
}
