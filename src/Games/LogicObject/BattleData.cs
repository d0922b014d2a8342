/*
 * Data holders for a battle's playback and line-up. BattleRound holds BattleTurns, each turn holds
 * BattleSteps, and each step pairs a list of attacking StepActions with a list of hit StepActions,
 * both addressed by slot index. TroopData holds the TroopMembers of both sides, which BattleCard
 * reads when it sets itself up. Every list is created in a constructor or initializer, so none
 * starts null.
 */
using System.Collections.Generic;
using Games.LogicObject;


namespace Games.LogicObject
{
    public class BuffInfo
    {
        public int buf_id;
        public int buf_value;
    }

    /// <summary>
    /// buff always starts as an empty list, and hetiIndex starts at -1.
    /// </summary>
    public class StepAction
    {
        public int slotIndex;
        public int skillID;
        public int attackHp;
        public List<BuffInfo> buff;
        public int harmType;
        public bool isStorm;
        public int curHp;
        public int hetiIndex;
        public StepAction()
        {
            buff = new List<BuffInfo>();
            hetiIndex = -1;
        }
    }

    public class BattleStep
    {
        public List<StepAction> attacks;
        public List<StepAction> behits;

        public BattleStep()
        {
            attacks = new List<StepAction>();
            behits = new List<StepAction>();
        }
    }

    public class BattleTurn
    {
        public List<BattleStep> battleSteps;
        public BattleTurn()
        {
            battleSteps = new List<BattleStep>();
        }
    }

    /// <summary>
    /// battle round
    /// </summary>
    public class BattleRound
    {
        public List<BattleTurn> battleTurns;

        public BattleRound()
        {
            battleTurns = new List<BattleTurn>();
        }

        /// <summary>
        /// Drops all turns but keeps the list itself.
        /// </summary>
        public void Clear()
        {
            battleTurns.Clear();
        }

        ///testing
        public void AddTestData()
        {
            // Builds one turn of 12 steps. For each step_idx from 0 to 5, slot step_idx hits slot
            // step_idx + 6 with skill 10000 for -1000, then the reverse: slot 0 hits 6, 6 hits 0,
            // then 1 hits 7, and so on.
            for (int i = 0; i < 1; ++i)
            {
                BattleTurn turn = new BattleTurn();
                for (int step_idx = 0; step_idx < 6; ++step_idx)
                {
                    BattleStep step = new BattleStep();

                    StepAction attack = new StepAction();
                    attack.slotIndex = step_idx;
                    attack.skillID = 10000;

                    StepAction behit = new StepAction();
                    behit.slotIndex = step_idx + 6;
                    behit.attackHp = -1000;

                    step.attacks.Add(attack);
                    step.behits.Add(behit);




                    BattleStep step2 = new BattleStep();

                    StepAction attack2 = new StepAction();
                    attack2.slotIndex = step_idx + 6;
                    attack2.skillID = 10000;

                    StepAction behit2 = new StepAction();
                    behit2.slotIndex = step_idx;
                    behit2.attackHp = -1000;

                    step2.attacks.Add(attack2);
                    step2.behits.Add(behit2);


                    turn.battleSteps.Add(step);
                    turn.battleSteps.Add(step2);
                }
                battleTurns.Add(turn);
            }
        }
    }


    /// <summary>
    /// Defaults to MONEY with val -1.
    /// </summary>
    public class DropBag
    {
        public DropType type;
        public int val;
        public DropBag()
        {
            type = DropType.MONEY;
            val = -1;
        }
    }

    /// <summary>
    /// troop member
    /// </summary>
    public class TroopMember
    {
        public int slotIndex;
        public long guid;
        public int cardID;
        public int state;
        public DropBag bag;
        public int initHp;
        public int commSkillID;
        public int volSkillID;
        public int fullscreenSkillID;
        /// <summary>
        /// All three skill ids start at -1 and initHp at 0; guid is 0 when omitted.
        /// </summary>
        public TroopMember(int index, int id, long gid = 0)
        {
            slotIndex = index;
            guid = gid;
            cardID = id;
            bag = new DropBag();
            initHp = 0;
            commSkillID = -1;
            volSkillID = -1;
            fullscreenSkillID = -1;
        }
    }

    /// <summary>
    /// troop data
    /// </summary>
    public class TroopData
    {
        public List<TroopMember> selfMembers = new List<TroopMember>();
        public List<TroopMember> otherMembers = new List<TroopMember>();
        public TroopData()
        {


        }
        public void Clear()
        {
            selfMembers.Clear();
            otherMembers.Clear();
        }


        /// <summary>
        /// Returns the state of the first member with that slot index, searching selfMembers before
        /// otherMembers, or -1 when none matches.
        /// </summary>
        public int GetStateBySlot(int index)
        {
            foreach (var member in selfMembers)
            {
                if (member.slotIndex == index)
                {
                    return member.state;
                }
            }
            foreach (var member in otherMembers)
            {
                if (member.slotIndex == index)
                {
                    return member.state;
                }
            }
            return -1;
        }
    }
}
