/*
 * Turns one server battle message into the local troop, round and drop objects. Every public
 * setter passes its message's battle to SetBattle. SetBattle resets the flags, copies the numbers
 * and rebuilds troopData, battleRound and winDropBags in place, so one instance can be reused
 * battle after battle. The setters differ only in what they add: SetLastBattleData raises
 * isLastBattle afterwards, SetBattleData and SetPVPBattleData keep the bag and copy sections, and
 * SetBattleData also copies the won stage's stars to the player. ToMember, ToAction and ToDrop
 * convert single message entries.
 */
using System.Collections.Generic;
using game.message;

namespace Games.LogicObject
{
    /// <summary>
    /// The battle the player is watching: one server battle reply turned into troops, rounds and
    /// drops, with the result flags that the battle and settlement screens read. isLastBattle marks
    /// an unfinished battle sent at login, to be resumed.
    /// </summary>
    public class BattleRoundData
    {
        public bool isPlayed;
        public bool isWin;
        public bool isLastBattle;
        public int addExp;
        public int missionID;
        public int roundCount;
        public TroopData troopData = new TroopData();
        public BattleRound battleRound = new BattleRound();
        public List<DropBag> winDropBags = new List<DropBag>();
        public PBUserBagData pbBagData;
        public PBUserCopyData pbCopyData;

        public void SetLastBattleData(DataBattle data)
        {
            SetBattle(data, null, null);
            // Must come after SetBattle, which clears isLastBattle; the other order would leave
            // the flag false.
            isLastBattle = true;
        }

        public void SetBattleData(SCBattleData data)
        {
            // A bag or copy section missing from the message is stored as null, which the star
            // check below relies on.
            SetBattle(data.Battle, data.HasBagData ? data.BagData : null, data.HasCopyData ? data.CopyData : null);
            // The won last round's copy data holds the stage's stars, which the settlement shows.
            if (isWin && roundCount >= 3 && pbCopyData != null)
            {
                // Normal stages and the stages of each activity chapter go into one list, so the
                // stage is found whichever kind of dungeon was fought.
                List<MissionInfo> stages = new List<MissionInfo>(pbCopyData.normalCopyList);
                foreach (PBActivityCopy activity in pbCopyData.activityCopyList)
                {
                    stages.AddRange(activity.dungeonList);
                }
                // Takes the first stage whose BattleId equals missionID; when none matches,
                // LevelStar keeps its earlier value.
                MissionInfo stage = stages.Find(m => m.BattleId == missionID);
                if (stage != null)
                {
                    Games.CharacterLogic.Obj_MyselfPlayer.GetMe().LevelStar = stage.Star;
                }
            }
        }

        /// <summary>
        /// Keeps the bag and copy sections like SetBattleData, but sets no stars.
        /// </summary>
        public void SetPVPBattleData(SCPVPBattleData data)
        {
            SetBattle(data.Battle, data.HasBagData ? data.BagData : null, data.HasCopyData ? data.CopyData : null);
        }

        /// <summary>
        /// These battles carry no bag or copy section, so pbBagData and pbCopyData end up null.
        /// </summary>
        public void SetDominationBattleData(SCDominnationBattle data)
        {
            SetBattle(data.Battle, null, null);
        }

        public void SetGongfuBattleData(SCGongfuBattle data)
        {
            SetBattle(data.Battle, null, null);
        }

        private void SetBattle(DataBattle data, PBUserBagData bag, PBUserCopyData copy)
        {
            isPlayed = false;
            isLastBattle = false;
            // Only exactly 1 is a win: 0, 2 or any other value gives isWin false.
            isWin = data.IsWin == 1;
            addExp = data.AddExp;
            missionID = data.MissionId;
            roundCount = data.RoundCount;
            pbBagData = bag;
            pbCopyData = copy;

            // Clearing first keeps members of the previous battle out of the new troops; each side
            // keeps the message's order.
            troopData.Clear();
            foreach (DataTroopMember m in data.selfMemberList)
            {
                troopData.selfMembers.Add(ToMember(m));
            }
            foreach (DataTroopMember m in data.otherMemberList)
            {
                troopData.otherMembers.Add(ToMember(m));
            }

            battleRound.Clear();
            // Rebuilds the nesting of turns, steps, attacks and behits in message order, with one
            // new object per entry.
            foreach (DataBattleTurn t in data.turnList)
            {
                BattleTurn turn = new BattleTurn();
                foreach (DataBattleStep s in t.stepList)
                {
                    BattleStep step = new BattleStep();
                    foreach (DataSingleAction a in s.attackList)
                    {
                        step.attacks.Add(ToAction(a));
                    }
                    foreach (DataSingleAction a in s.behitList)
                    {
                        step.behits.Add(ToAction(a));
                    }
                    turn.battleSteps.Add(step);
                }
                battleRound.battleTurns.Add(turn);
            }

            winDropBags.Clear();
            foreach (game.message.DropBag d in data.winDropList)
            {
                winDropBags.Add(ToDrop(d));
            }
        }

        /// <summary>
        /// A member without a drop gets no bag, so nothing drops when it dies.
        /// </summary>
        private static TroopMember ToMember(DataTroopMember m)
        {
            TroopMember member = new TroopMember(m.SlotIndex, m.CardId, m.Guid);
            member.state = m.State;
            member.initHp = m.InitHp;
            // Skill ids are set only when the message has them; otherwise the TroopMember's own
            // values stay.
            if (m.HasCommSkillId)
                member.commSkillID = m.CommSkillId;
            if (m.HasVolSkillId)
                member.volSkillID = m.VolSkillId;
            if (m.HasFullscreenSkillId)
                member.fullscreenSkillID = m.FullscreenSkillId;
            member.bag = m.HasBag ? ToDrop(m.Bag) : null;
            return member;
        }

        /// <summary>
        /// Actions without a skill or partner slot get -1 for them.
        /// </summary>
        private static StepAction ToAction(DataSingleAction a)
        {
            StepAction action = new StepAction();
            action.slotIndex = a.Card_idx;
            action.skillID = a.HasSkillid ? a.Skillid : -1;
            action.attackHp = a.Att_value;
            action.harmType = a.Att_type;
            // Any nonzero BeCrit sets isStorm, so 1 and 2 both give true.
            action.isStorm = a.BeCrit != 0;
            action.curHp = a.Cur_hp;
            if (a.HasHeti_idx)
                action.hetiIndex = a.Heti_idx;
            foreach (DataBuffInfo b in a.buffInfoList)
            {
                BuffInfo buff = new BuffInfo();
                buff.buf_id = b.Buf_id;
                buff.buf_value = b.Buf_value;
                action.buff.Add(buff);
            }
            return action;
        }

        private static DropBag ToDrop(game.message.DropBag d)
        {
            DropBag drop = new DropBag();
            // The server type is cast with no check, so 1 gives CARD and 3 gives MONEY.
            drop.type = (DropType)d.Type;
            drop.val = d.Value;
            return drop;
        }
    }
}
