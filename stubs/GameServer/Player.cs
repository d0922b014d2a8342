// Stand-in for the game server's player store (the server can't be had): accounts, players, cards, friends and mail, in memory only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using game.message;
using Games.CharacterLogic;
using GCGame.Table;

namespace GameServer
{
    public class Account
    {
        public string Name;
        public string Password;
        public string Uid;
        public Player Player;
    }

    public class Session
    {
        public Account Account;
        public Player Player;
    }

    public class Card
    {
        public long Guid;
        public int Template;
        public int Level = 1;
        public int SkillLevel = 1;
        public int AddAtt;
        public int AddHp;
        public int Member = -1;
    }

    public class Mail
    {
        public long Id;
        public int Type;
        public Player From;
    }

    public class Player
    {
        public const int LowFreeWindow = 86400, HighFreeWindow = 3 * 86400, PowerSeconds = 300;

        public long Id;
        public string Name;
        public string Rmid;
        public Account Account;
        public int Level = 1, Exp, Money = 5000, Dollar = 100, FriendPoint = 200, Power, BagCapacity = 30, FriendMax = 20;
        public int GuideStep, Day, LoginDays = 1, PowerBuys, GuaguaFree = 1, GuaguaPending = -1, SigninDay = -1;
        public int DomCount, DomLevels, DomStars, DomBestLevels, DomBestStars, DomDays, DomRunStars, DomFive, DomBestFive, DomLeader;
        public int[] DomBonus = new int[3];
        public bool DomFirstChosen, DomRun, Bot;
        public DateTime Created, LastLogin, PowerTick, FreeLow, FreeHigh;
        public readonly List<Card> Cards = new List<Card>();
        public readonly SortedDictionary<int, int> Items = new SortedDictionary<int, int>();
        public readonly HashSet<int> Collected = new HashSet<int>();
        public readonly SortedDictionary<int, int[]> Cleared = new SortedDictionary<int, int[]>();
        public readonly List<Player> Friends = new List<Player>();
        public readonly List<Mail> Mails = new List<Mail>();
        public readonly HashSet<int> Claimed = new HashSet<int>();
        public readonly HashSet<string> UsedCodes = new HashSet<string>();
        public PendingBattle Battle;

        public int Leadership { get { return 20 + Level; } }

        public int MaxPower
        {
            get
            {
                Tab_Idexperience row = TableManager.GetIdexperienceByID(Level);
                return row == null ? 30 : row.IDPhysicalValue;
            }
        }

        public Card Leader
        {
            get { return Cards.Where(c => c.Member >= 0).OrderBy(c => c.Member).FirstOrDefault() ?? Cards.FirstOrDefault(); }
        }

        public IEnumerable<Card> Team
        {
            get { return Cards.Where(c => c.Member >= 0 && c.Member < 5).OrderBy(c => c.Member); }
        }

        public int FightValue
        {
            get
            {
                int sum = 0;
                foreach (Card c in Team)
                {
                    Tab_Card t = TableManager.GetCardByID(c.Template);
                    if (t != null) sum += t.HpBase / 4 + t.AttackBase + c.AddAtt + c.AddHp / 4;
                }
                return sum;
            }
        }

        /// <summary>Stamina regained since the last tick, and the daily counters of a new day.</summary>
        public void Refresh(DateTime now)
        {
            int max = MaxPower;
            if (Power >= max)
            {
                PowerTick = now;
            }
            else
            {
                int gained = (int)((now - PowerTick).TotalSeconds / PowerSeconds);
                if (gained > 0)
                {
                    Power = Math.Min(max, Power + gained);
                    PowerTick = Power >= max ? now : PowerTick.AddSeconds(PowerSeconds * gained);
                }
            }
            int today = (now.Date - Created.Date).Days;
            if (today != Day)
            {
                Day = today;
                LoginDays++;
                PowerBuys = 0;
                GuaguaFree = 1;
                DomCount = 0;
                DomFirstChosen = false;
                DomDays = DomBestLevels > 0 ? DomDays + 1 : 0;
                DomBestLevels = 0;
                DomBestStars = 0;
                DomBestFive = 0;
            }
        }

        /// <summary>Exp past the level's need raises the level and refills stamina.</summary>
        public void AddExp(int exp)
        {
            Exp += exp;
            while (TableManager.GetIdexperienceByID(Level + 1) != null && Exp >= TableManager.GetIdexperienceByID(Level).IDExperience)
            {
                Exp -= TableManager.GetIdexperienceByID(Level).IDExperience;
                Level++;
                Power = Math.Max(Power, MaxPower);
            }
        }

        public bool Stage(int dungeon, out int count, out int star)
        {
            int[] v;
            bool done = Cleared.TryGetValue(dungeon, out v);
            count = done ? v[0] : 0;
            star = done ? v[1] : 0;
            return done;
        }

        public PBUserBaseData Base(bool resume = false)
        {
            DateTime now = DateTime.Now;
            PBUserBaseData b = new PBUserBaseData();
            int friendMails = Mails.Count(m => m.Type == 2);
            b.SetName(Name);
            b.SetMail(Mails.Count);
            b.SetFriendMail(friendMails);
            b.SetLevel(Level);
            b.SetExp(Exp);
            b.SetMoney(Money);
            b.SetFriendpoint(FriendPoint);
            b.SetDollar(Dollar);
            b.SetPower(Power);
            b.SetLeadership(Leadership);
            b.SetNoReadMail(Mails.Count);
            b.SetBagCapacity(BagCapacity);
            if (resume && Battle != null)
            {
                foreach (game.message.DropBag d in Battle.Before) b.AddBeforeDrops(Drop(d.Type, d.Value));
                b.SetLastBattleData(Battle.LastRound());
            }
            b.SetFreeCD(Seconds(FreeLow, now));
            b.SetPowertime((int)(now - PowerTick).TotalSeconds);
            b.SetLuckyPoint(0);
            b.SetNoGetQuest(Tasks().Count(t => t.State == 1));
            b.SetFriendNumMax(FriendMax);
            b.SetPurchaseDollar(0);
            b.SetDaysAfterFirstLogin(Day);
            b.SetFinish_step(GuideStep);
            b.SetFreeCDLow(Seconds(FreeLow, now));
            b.SetFreeCDHigh(Seconds(FreeHigh, now));
            b.SetGuaguaFree(GuaguaFree);
            b.SetTimeSec(DateTimeOffset.Now.ToUnixTimeSeconds());
            return b;
        }

        static int Seconds(DateTime until, DateTime now)
        {
            return until > now ? (int)Math.Ceiling((until - now).TotalSeconds) : 0;
        }

        public PBUserBagData Bag()
        {
            PBUserBagData bag = new PBUserBagData();
            foreach (Card c in Cards)
            {
                CardInfo info = new CardInfo();
                info.SetCardId(c.Guid);
                info.SetTemplateId(c.Template);
                info.SetLevel(c.Level);
                info.SetSkill_level(c.SkillLevel);
                info.SetAdd_quality_att(c.AddAtt);
                info.SetAdd_quality_hp(c.AddHp);
                info.SetFightIndex(c.Member);
                info.SetCurLevExp(0);
                info.SetMemberID(c.Member);
                bag.AddCardInfo(info);
            }
            foreach (KeyValuePair<int, int> i in Items)
            {
                ItemInfo item = new ItemInfo();
                item.SetItemId(i.Key);
                item.SetCount(i.Value);
                bag.AddItemInfo(item);
            }
            return bag;
        }

        /// <summary>Normal chapters list their cleared stages; activity chapters come whole, open for a week from today.</summary>
        public PBUserCopyData Copy()
        {
            PBUserCopyData copy = new PBUserCopyData();
            long today = new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
            foreach (int id in Store.Ids(TableManager.GetDungeoncollection()))
            {
                Tab_Dungeoncollection chapter = TableManager.GetDungeoncollectionByID(id);
                PBActivityCopy activity = null;
                if (chapter.GetDungeonTypebyIndex(0) != 0)
                {
                    activity = new PBActivityCopy();
                    activity.SetDungeonCollectionId(id);
                    activity.SetStartTime((int)today);
                    activity.SetCloseTime((int)today + 7 * 86400);
                }
                foreach (int stage in Store.Stages(id))
                {
                    int count, star;
                    bool done = Stage(stage, out count, out star);
                    if (!done && activity == null) continue;
                    MissionInfo m = new MissionInfo();
                    m.SetBattleId(stage);
                    m.SetCount(count);
                    m.SetStar(star);
                    if (activity == null) copy.AddNormalCopy(m);
                    else activity.AddDungeon(m);
                }
                if (activity != null) copy.AddActivityCopy(activity);
            }
            return copy;
        }

        public PBFriend Friend(Player me)
        {
            PBFriend f = new PBFriend();
            Card leader = Leader;
            bool mine = me.Friends.Contains(this);
            f.SetGuid(Id);
            f.SetName(Name);
            f.SetLevel(Level);
            f.SetLastOnlineHours((int)(DateTime.Now - LastLogin).TotalHours);
            f.SetCardGuid(leader == null ? 0 : leader.Guid);
            f.SetCardTempletId(leader == null ? 0 : leader.Template);
            f.SetCardLevel(leader == null ? 0 : leader.Level);
            f.SetSkill_level(leader == null ? 0 : leader.SkillLevel);
            f.SetAdd_quality_att(leader == null ? 0 : leader.AddAtt);
            f.SetAdd_quality_hp(leader == null ? 0 : leader.AddHp);
            f.SetCanGivePower(mine ? 1 : 0);
            f.SetCanGetPower(0);
            f.SetFriendShipNum(mine ? 10 : 0);
            f.SetIsMyFriend(mine ? 1 : 0);
            return f;
        }

        /// <summary>
        /// One entry per Tab_Quest row not yet claimed; State 1 when it can be claimed. The daily
        /// login reward (type 5) comes back each day.
        /// </summary>
        public List<PBTask> Tasks()
        {
            List<PBTask> tasks = new List<PBTask>();
            foreach (int id in Store.QuestIds)
            {
                Tab_Quest q = TableManager.GetQuestByID(id);
                if (q == null || (q.QuestType == 5 ? SigninDay == Day : Claimed.Contains(id))) continue;
                int process;
                switch (q.QuestType)
                {
                    case 1: process = LoginDays; break;
                    case 2: process = Level; break;
                    case 5: process = 1; break;
                    case 12: process = Cleared.ContainsKey(q.QuestValue) ? 1 : 0; break;
                    default: process = 0; break;
                }
                bool done = q.QuestType == 5 || q.QuestType == 12 ? process > 0 : process >= q.QuestValue;
                PBTask t = new PBTask();
                t.SetTemplet_id(id);
                t.SetProcess(process);
                t.SetState(done ? 1 : 0);
                tasks.Add(t);
            }
            return tasks;
        }

        public static game.message.DropBag Drop(int type, int value)
        {
            game.message.DropBag d = new game.message.DropBag();
            d.SetType(type);
            d.SetValue(value);
            return d;
        }
    }

    public class Store
    {
        public static readonly Random Random = new Random();
        public static readonly List<int> QuestIds = FirstColumn("Quest");

        public readonly SortedDictionary<long, Player> Players = new SortedDictionary<long, Player>();
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        public readonly Dictionary<string, Player> ByRmid = new Dictionary<string, Player>();
        public readonly Dictionary<string, Player> ByUid = new Dictionary<string, Player>();
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        long nextPlayer = 10001, nextCard = 1000001, nextMail = 1, nextUid = 1;

        /// <summary>Three players who never log in, so that the assist, PVP and rank lists are never empty.</summary>
        public Store()
        {
            string[] names = { "Wanderer", "Ronin", "Drifter" };
            List<int> cards = Ids(TableManager.GetCard()).OrderByDescending(id => TableManager.GetCardByID(id).Star).ToList();
            for (int i = 0; i < names.Length; i++)
            {
                Player p = NewPlayer(null, null);
                p.Name = names[i];
                p.Bot = true;
                p.Level = 5 * (i + 1);
                p.Power = p.MaxPower;
                AddCard(p, cards[Math.Min(i, cards.Count - 1)]);
            }
        }

        public static List<int> Ids(Hashtable table)
        {
            return table.Keys.Cast<int>().OrderBy(k => k).ToList();
        }

        public static List<int> Stages(int chapter)
        {
            return Ids(TableManager.GetDungeon()).Where(id => TableManager.GetDungeonByID(id).Dungeonparent == chapter).ToList();
        }

        /// <summary>Row ids of a table that TableManager only serves by id.</summary>
        static List<int> FirstColumn(string table)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Tables", table + ".txt");
            List<int> ids = new List<int>();
            foreach (string line in File.ReadAllLines(file).Skip(1))
            {
                int id;
                if (int.TryParse(line.Split('\t')[0], out id)) ids.Add(id);
            }
            return ids;
        }

        public Player NewPlayer(string rmid, long? id)
        {
            DateTime now = DateTime.Now;
            Player p = new Player();
            p.Id = id ?? nextPlayer;
            nextPlayer = Math.Max(nextPlayer, p.Id + 1);
            p.Name = "Player" + p.Id;
            p.Rmid = string.IsNullOrEmpty(rmid) || ByRmid.ContainsKey(rmid) ? "rm" + p.Id : rmid;
            p.Created = p.LastLogin = p.PowerTick = now;
            p.FreeLow = p.FreeHigh = now;
            p.Power = p.MaxPower;
            Players[p.Id] = p;
            ByRmid[p.Rmid] = p;
            return p;
        }

        public Account NewAccount(string name, string password)
        {
            Account a = new Account();
            a.Name = name;
            a.Password = password;
            a.Uid = "u" + nextUid++;
            Accounts[name] = a;
            return a;
        }

        public void Bind(Account a, Player p)
        {
            a.Player = p;
            p.Account = a;
            ByUid["account:" + a.Uid] = p;
        }

        /// <summary>A new card joins the team while it has a free place that the leadership allows.</summary>
        public Card AddCard(Player p, int template)
        {
            Card c = new Card();
            c.Guid = nextCard++;
            c.Template = template;
            int used = p.Team.Sum(m => Lead(m.Template));
            for (int slot = 0; slot < 5; slot++)
            {
                if (p.Cards.All(m => m.Member != slot))
                {
                    if (used + Lead(template) <= p.Leadership) c.Member = slot;
                    break;
                }
            }
            p.Cards.Add(c);
            p.Collected.Add(template);
            return c;
        }

        static int Lead(int template)
        {
            Tab_Card t = TableManager.GetCardByID(template);
            return t == null ? 0 : t.LeaderBase;
        }

        public Mail NewMail(Player to, int type, Player from)
        {
            Mail m = new Mail();
            m.Id = nextMail++;
            m.Type = type;
            m.From = from;
            to.Mails.Add(m);
            return m;
        }

        public string NewSession(Account account, Player player)
        {
            Session s = new Session();
            s.Account = account;
            s.Player = player;
            string id = Guid.NewGuid().ToString("N");
            Sessions[id] = s;
            if (player != null) player.LastLogin = DateTime.Now;
            return id;
        }

        public Player Find(long id)
        {
            Player p;
            return Players.TryGetValue(id, out p) ? p : null;
        }

        /// <summary>The game's Base64 decoding; a text that is not Base64 is taken as it is.</summary>
        public static string Decode(string base64)
        {
            try
            {
                return AccountInfo.Base64Decode(base64 ?? string.Empty);
            }
            catch (FormatException)
            {
                return base64 ?? string.Empty;
            }
        }
    }
}
