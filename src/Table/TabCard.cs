/*
 * Row types of the game data tables, each built by an internal constructor from one row's text
 * cells. Numeric cells go through TableManager.Int, text cells are kept as they are, and none of
 * the constructors read cell 0. All values are get-only and fixed once built. Rows that hold
 * several ids keep them in a private array from TableManager.Ints and hand them out one at a time
 * by index.
 */
namespace GCGame.Table
{
    public class Tab_Card
    {
        public int Appearance { get; }
        public int Star { get; }
        public int Element { get; }
        public int MaxLevel { get; }
        public int LeaderBase { get; }
        public int HighStarDisplay { get; }
        public int Fategroup { get; }
        public int NextCard { get; }
        public int ExpBase { get; }
        public int SkillComm { get; }
        public int SkillVol { get; }
        public int SkillComb { get; }
        public int SkillLeader { get; }
        public int HpBase { get; }
        public int AttackBase { get; }
        public int MgDfBase { get; }
        public int PhDfBase { get; }
        public int CardStyle { get; }
        public string Note { get; }

        /// <summary>
        /// Needs at least 20 cells: cells 1 to 18 are numeric and cell 19 is kept as text, and a
        /// shorter row throws IndexOutOfRangeException. SimpleInfoTips uses Appearance as a
        /// Tab_Appearance key, SkillVol as a Tab_Skill key, SkillLeader as a Tab_Leaderskill key
        /// and Star as an index into UserCardItem.spriteSquareFrameName.
        /// </summary>
        internal Tab_Card(string[] c)
        {
            Appearance = TableManager.Int(c[1]);
            Star = TableManager.Int(c[2]);
            Element = TableManager.Int(c[3]);
            MaxLevel = TableManager.Int(c[4]);
            LeaderBase = TableManager.Int(c[5]);
            HighStarDisplay = TableManager.Int(c[6]);
            Fategroup = TableManager.Int(c[7]);
            NextCard = TableManager.Int(c[8]);
            ExpBase = TableManager.Int(c[9]);
            SkillComm = TableManager.Int(c[10]);
            SkillVol = TableManager.Int(c[11]);
            SkillComb = TableManager.Int(c[12]);
            SkillLeader = TableManager.Int(c[13]);
            HpBase = TableManager.Int(c[14]);
            AttackBase = TableManager.Int(c[15]);
            MgDfBase = TableManager.Int(c[16]);
            PhDfBase = TableManager.Int(c[17]);
            CardStyle = TableManager.Int(c[18]);
            Note = c[19];
        }
    }

    public class Tab_Appearance
    {
        /// <summary>
        /// Name is a language text id, passed to LanguageManger.GetWords for display.
        /// </summary>
        public int Name { get; }
        public int Story { get; }
        public int DropDescripe { get; }
        public string HeadIcon { get; }
        public string BodyIcon { get; }
        public string FullscreenIcon { get; }

        internal Tab_Appearance(string[] c)
        {
            Name = TableManager.Int(c[1]);
            Story = TableManager.Int(c[2]);
            DropDescripe = TableManager.Int(c[3]);
            HeadIcon = c[4];
            BodyIcon = c[5];
            FullscreenIcon = c[6];
        }
    }

    public class Tab_Skill
    {
        public int SkillType { get; }
        /// <summary>
        /// Effect is the key of the Tab_SkillDisplay row whose Name and Describe text ids
        /// SimpleInfoTips shows for the skill.
        /// </summary>
        public int Effect { get; }
        public int SkillMaxlevel { get; }

        internal Tab_Skill(string[] c)
        {
            SkillType = TableManager.Int(c[1]);
            Effect = TableManager.Int(c[2]);
            SkillMaxlevel = TableManager.Int(c[3]);
        }
    }

    public class Tab_SkillDisplay
    {
        public int Name { get; }
        public int Describe { get; }
        public string AttackLib { get; }
        public string AttackAnim { get; }
        public string BehitLib { get; }
        public string BehitAnim { get; }
        public string Music { get; }

        internal Tab_SkillDisplay(string[] c)
        {
            Name = TableManager.Int(c[1]);
            Describe = TableManager.Int(c[2]);
            AttackLib = c[3];
            AttackAnim = c[4];
            BehitLib = c[5];
            BehitAnim = c[6];
            Music = c[7];
        }
    }

    public class Tab_Leaderskill
    {
        public int Name { get; }
        public int Note { get; }

        internal Tab_Leaderskill(string[] c)
        {
            Name = TableManager.Int(c[1]);
            Note = TableManager.Int(c[2]);
        }
    }

    /// <summary>Five Yuan ids; -1 is an empty slot and the first -1 ends the group.</summary>
    public class Tab_Fategroup
    {
        private readonly int[] m_FateIndex;

        internal Tab_Fategroup(string[] c)
        {
            m_FateIndex = TableManager.Ints(c, 1, 5);
        }

        /// <summary>
        /// The index is not range-checked, so an i outside the array throws; within the group, the
        /// first -1 marks its end.
        /// </summary>
        public int GetFateIndexbyIndex(int i) { return m_FateIndex[i]; }
    }

    public class Tab_Yuan
    {
        private readonly int[] m_CardId;
        public int DisplayNameId { get; }
        public int DisplayDisId { get; }
        public int Gongji { get; }
        public int Fangyu { get; }
        public int Xue { get; }

        internal Tab_Yuan(string[] c)
        {
            // The card ids are read before cell 5, where the display ids and the three stat values
            // begin.
            m_CardId = TableManager.Ints(c, 1, 4);
            DisplayNameId = TableManager.Int(c[5]);
            DisplayDisId = TableManager.Int(c[6]);
            Gongji = TableManager.Int(c[7]);
            Fangyu = TableManager.Int(c[8]);
            Xue = TableManager.Int(c[9]);
        }

        public int GetCardIdbyIndex(int i) { return m_CardId[i]; }
    }

    /// <summary>Keyed by the evolving card's Star: five material card ids, -1 for none.</summary>
    public class Tab_Evolve
    {
        private readonly int[] m_CardID;

        internal Tab_Evolve(string[] c)
        {
            m_CardID = TableManager.Ints(c, 1, 5);
        }

        /// <summary>
        /// As with the other index getters, i is unchecked, and a -1 entry means there is no
        /// material card at that position.
        /// </summary>
        public int GetCardIDbyIndex(int i) { return m_CardID[i]; }
    }

    public class Tab_Buff
    {
        public int EffectID { get; }
        public int LogicId { get; }

        internal Tab_Buff(string[] c)
        {
            EffectID = TableManager.Int(c[1]);
            LogicId = TableManager.Int(c[2]);
        }
    }

    public class Tab_BuffEffect
    {
        public string BuffLib { get; }
        public string BuffAnim { get; }

        internal Tab_BuffEffect(string[] c)
        {
            // Both cells are kept as raw text with no parsing, so an empty cell stays an empty
            // string.
            BuffLib = c[1];
            BuffAnim = c[2];
        }
    }
}
