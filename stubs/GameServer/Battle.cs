// Stand-in for the game server's battles (the server can't be had): a plain fight of the team against the stage's cards, round by round.
using System;
using System.Collections.Generic;
using System.Linq;
using game.message;
using GCGame.Table;

namespace GameServer
{
    /// <summary>A stage battle of three rounds, kept from its first round until ClearBattleData.</summary>
    public class PendingBattle
    {
        public int Dungeon;
        public int Round;
        public bool Won;
        public byte[] Last;
        public readonly HashSet<int> Dead = new HashSet<int>();
        public List<game.message.DropBag> Drops = new List<game.message.DropBag>();
        public List<game.message.DropBag> Before = new List<game.message.DropBag>();

        public bool Over { get { return !Won || Round >= Battle.Rounds; } }

        public DataBattle LastRound()
        {
            DataBattle d = new DataBattle();
            d.ParseFrom(Last);
            return d;
        }
    }

    public static class Battle
    {
        public const int Rounds = 3, MaxTurns = 20;
        const int Card = 1, Money = 3;

        class Fighter
        {
            public int Slot, Template, Hp, MaxHp, Atk, Def, Skill;
            public long Guid;
            public bool Dead;
            public game.message.DropBag Drop;
        }

        static Fighter Make(int slot, int template, int level, double factor, int addAtt, int addHp)
        {
            Tab_Card t = TableManager.GetCardByID(template);
            double f = factor * (1 + (level - 1) / 10.0);
            Fighter x = new Fighter();
            x.Slot = slot;
            x.Template = template;
            x.MaxHp = x.Hp = (int)((t == null ? 500 : t.HpBase) * f) + addHp;
            x.Atk = (int)((t == null ? 100 : t.AttackBase) * f) + addAtt;
            x.Def = (int)((t == null ? 30 : t.PhDfBase) * f);
            x.Skill = t == null ? 1 : t.SkillComm;
            return x;
        }

        /// <summary>
        /// Plays the pending battle's current round. Team card k stands in slot k, the stage's cards
        /// in slots 6 and up: a round-1 pair, a round-2 trio, and in round 3 a minion before the
        /// boss (the stage's ListIcon card), all made stronger the later the stage. Each turn every
        /// living card, slot by slot, hits the first living foe for its attack less half the foe's
        /// defence. Killed foes drop their share of the stage money, and the boss drops its card on
        /// the stage's first clear. A won third round pays the drops and exp and marks the stage.
        /// </summary>
        public static DataBattle Play(Store store, Player p, PendingBattle b)
        {
            Tab_Dungeon stage = TableManager.GetDungeonByID(b.Dungeon);
            double factor = 0.4 + 0.15 * Store.Ids(TableManager.GetDungeon()).IndexOf(b.Dungeon);
            bool firstClear = !p.Cleared.ContainsKey(b.Dungeon);
            DataBattle data = new DataBattle();
            List<Fighter> self = new List<Fighter>(), other = new List<Fighter>();
            foreach (Card c in p.Team)
            {
                Fighter f = Make(c.Member, c.Template, c.Level, 1, c.AddAtt, c.AddHp);
                f.Guid = c.Guid;
                f.Dead = b.Dead.Contains(c.Member);
                self.Add(f);
            }
            List<int> minions = Store.Ids(TableManager.GetCard()).OrderBy(id => TableManager.GetCardByID(id).Star).ThenBy(id => id).Take(3).ToList();
            int count = b.Round == 1 ? 2 : b.Round == 2 ? 3 : 2;
            int share = stage.DungeonMoney / 8;
            for (int i = 0; i < count; i++)
            {
                bool boss = b.Round == Rounds && i == count - 1 && TableManager.GetCardByID(stage.ListIcon) != null;
                Fighter f = Make(6 + i, boss ? stage.ListIcon : minions[(b.Dungeon + i) % minions.Count], 1, factor, 0, 0);
                if (boss && firstClear) f.Drop = Player.Drop(Card, stage.ListIcon);
                else if (share > 0) f.Drop = Player.Drop(Money, boss ? 2 * share : share);
                other.Add(f);
            }
            bool won = Fight(self, other, data);
            foreach (Fighter f in self.Where(f => f.Dead)) b.Dead.Add(f.Slot);
            b.Before = b.Drops.ToList();
            if (won) b.Drops.AddRange(other.Where(f => f.Drop != null).Select(f => f.Drop));
            b.Won = won;

            data.SetIsWin(won ? 1 : 0);
            data.SetMissionId(b.Dungeon);
            data.SetRoundCount(b.Round);
            data.SetAddExp(won && b.Round == Rounds ? stage.DungeonExprience : 0);
            if (won)
            {
                foreach (game.message.DropBag d in b.Drops) data.AddWinDrop(Player.Drop(d.Type, d.Value));
            }
            if (won && b.Round == Rounds)
            {
                foreach (game.message.DropBag d in b.Drops)
                {
                    if (d.Type == Money) p.Money += d.Value;
                    else if (d.Type == Card && p.Cards.Count < p.BagCapacity) store.AddCard(p, d.Value);
                }
                p.AddExp(stage.DungeonExprience);
                int done, star;
                p.Stage(b.Dungeon, out done, out star);
                p.Cleared[b.Dungeon] = new int[] { done + 1, Math.Max(star, Rounds - Math.Min(2, b.Dead.Count)) };
            }
            b.Last = data.ToByteArray();
            return b.LastRound();
        }

        /// <summary>
        /// A one-round fight of the team, its cards raised by the bonus percentages (attack,
        /// defence, health), against the foe templates at level 1 and the factor; lost counts the
        /// team's fallen cards.
        /// </summary>
        public static DataBattle Duel(Player p, IEnumerable<int> foes, double factor, int[] bonus, out int lost)
        {
            List<Fighter> self = new List<Fighter>();
            foreach (Card c in p.Team)
            {
                Fighter f = Make(c.Member, c.Template, c.Level, 1, c.AddAtt, c.AddHp);
                f.Guid = c.Guid;
                f.Atk += f.Atk * bonus[0] / 100;
                f.Def += f.Def * bonus[1] / 100;
                f.MaxHp = f.Hp += f.Hp * bonus[2] / 100;
                self.Add(f);
            }
            List<Fighter> other = foes.Select((t, i) => Make(6 + i, t, 1, factor, 0, 0)).ToList();
            DataBattle data = new DataBattle();
            data.SetIsWin(Fight(self, other, data) ? 1 : 0);
            data.SetRoundCount(1);
            lost = self.Count(f => f.Dead);
            return data;
        }

        /// <summary>
        /// The troops into the battle, then turns until one side has fallen: each turn every living
        /// card, slot by slot, hits the first living foe. True when the foes have fallen.
        /// </summary>
        static bool Fight(List<Fighter> self, List<Fighter> other, DataBattle data)
        {
            foreach (Fighter f in self.Concat(other))
            {
                DataTroopMember m = new DataTroopMember();
                m.SetSlotIndex(f.Slot);
                m.SetGuid(f.Guid);
                m.SetCardId(f.Template);
                m.SetState(f.Dead ? 1 : 0);
                m.SetInitHp(f.MaxHp);
                m.SetCommSkillId(f.Skill);
                if (f.Drop != null) m.SetBag(Player.Drop(f.Drop.Type, f.Drop.Value));
                if (f.Slot < 6) data.AddSelfMember(m);
                else data.AddOtherMember(m);
            }
            for (int turn = 0; turn < MaxTurns && self.Any(f => !f.Dead) && other.Any(f => !f.Dead); turn++)
            {
                DataBattleTurn t = new DataBattleTurn();
                for (int slot = 0; slot < 6; slot++)
                {
                    Strike(self.Find(f => f.Slot == slot), other, t);
                    Strike(other.Find(f => f.Slot == slot + 6), self, t);
                }
                data.AddTurn(t);
            }
            return other.All(f => f.Dead);
        }

        static void Strike(Fighter attacker, List<Fighter> foes, DataBattleTurn turn)
        {
            if (attacker == null || attacker.Dead) return;
            Fighter target = foes.Where(f => !f.Dead).OrderBy(f => f.Slot).FirstOrDefault();
            if (target == null) return;
            int damage = Math.Max(1, attacker.Atk - target.Def / 2);
            target.Hp = Math.Max(0, target.Hp - damage);
            target.Dead = target.Hp == 0;
            DataBattleStep step = new DataBattleStep();
            DataSingleAction attack = new DataSingleAction();
            attack.SetCard_idx(attacker.Slot);
            attack.SetSkillid(attacker.Skill);
            attack.SetAtt_value(0);
            attack.SetCur_hp(attacker.Hp);
            step.AddAttack(attack);
            DataSingleAction behit = new DataSingleAction();
            behit.SetCard_idx(target.Slot);
            behit.SetAtt_value(-damage);
            behit.SetAtt_type(0);
            behit.SetBeCrit(0);
            behit.SetCur_hp(target.Hp);
            step.AddBehit(behit);
            turn.AddStep(step);
        }
    }
}
