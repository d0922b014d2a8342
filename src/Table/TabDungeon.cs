/*
 * Row types for the stage, chapter, dialogue, level, item and quest tables. Each constructor gets
 * one line of its table, already split on tabs and checked for its column count by
 * TableManager.Read. It skips c[0], because Read stores the row under that key, and then either
 * keeps a cell as text or parses it with TableManager.Int. Runs of repeated columns go into
 * fixed-length arrays filled by TableManager.Ints and are read back through the GetXbyIndex
 * accessors, which throw for an index outside the array. A cell that is not an integer raises
 * FormatException, which Read rethrows as a TableException naming the file and line.
 */
namespace GCGame.Table
{
    /// <summary>Stage ids run on across chapters: the next stage is id + 1.</summary>
    public class Tab_Dungeon
    {
        public int Dungeonparent { get; }
        public int Dungeonname { get; }
        public int ListIcon { get; }
        public int CostValue { get; }
        public int DungeonExprience { get; }
        public int DungeonMoney { get; }
        public string DungeonMusic { get; }
        private readonly int[] m_DungeonDialogBegin;
        private readonly int[] m_DungeonDialogEnd;

        /// <summary>
        /// The key plus the 13 cells read here, c[1] through c[13], make the 14 columns that
        /// GetDungeon requires of Dungeon.txt, so adding a field means raising that count as well.
        /// </summary>
        internal Tab_Dungeon(string[] c)
        {
            Dungeonparent = TableManager.Int(c[1]);
            Dungeonname = TableManager.Int(c[2]);
            ListIcon = TableManager.Int(c[3]);
            CostValue = TableManager.Int(c[4]);
            DungeonExprience = TableManager.Int(c[5]);
            DungeonMoney = TableManager.Int(c[6]);
            DungeonMusic = c[7];
            // Cells 8..10 and 11..13 form two arrays of exactly 3 entries each, so both dialog
            // getters accept only the indexes 0 to 2.
            m_DungeonDialogBegin = TableManager.Ints(c, 8, 3);
            m_DungeonDialogEnd = TableManager.Ints(c, 11, 3);
        }

        public int GetDungeonDialogBeginbyIndex(int i) { return m_DungeonDialogBegin[i]; }
        public int GetDungeonDialogEndbyIndex(int i) { return m_DungeonDialogEnd[i]; }
    }

    /// <summary>DungeonType 0 is a normal chapter, any other value an activity chapter.</summary>
    public class Tab_Dungeoncollection
    {
        public int Dungeonname { get; }
        public int PlayerLevel { get; }
        public int DungeonOrder { get; }
        private readonly int[] m_DungeonType;

        internal Tab_Dungeoncollection(string[] c)
        {
            Dungeonname = TableManager.Int(c[1]);
            PlayerLevel = TableManager.Int(c[2]);
            DungeonOrder = TableManager.Int(c[3]);
            // The key, three ints and this one-cell array give the 5 columns that
            // GetDungeoncollection requires, and only index 0 is valid for GetDungeonTypebyIndex.
            m_DungeonType = TableManager.Ints(c, 4, 1);
        }

        public int GetDungeonTypebyIndex(int i) { return m_DungeonType[i]; }
    }

    /// <summary>
    /// Four steps of speaker name, content and portrait, one after the other in the file. A name of
    /// -1 is the team leader; name and content both -1 end the dialogue.
    /// </summary>
    public class Tab_Normaldialog
    {
        private readonly int[] m_Dialogname = new int[4];
        private readonly int[] m_Dialogcontent = new int[4];
        private readonly int[] m_Dialogcardid = new int[4];

        internal Tab_Normaldialog(string[] c)
        {
            // Step i reads the three cells starting at 1 + 3i. Step 0 takes c[1]..c[3] and step 3
            // takes c[10]..c[12], the last of the 13 columns.
            for (int i = 0; i < 4; i++)
            {
                m_Dialogname[i] = TableManager.Int(c[1 + i * 3]);
                m_Dialogcontent[i] = TableManager.Int(c[2 + i * 3]);
                m_Dialogcardid[i] = TableManager.Int(c[3 + i * 3]);
            }
        }

        public int GetDialognamebyIndex(int i) { return m_Dialogname[i]; }
        public int GetDialogcontentbyIndex(int i) { return m_Dialogcontent[i]; }
        public int GetDialogcardidbyIndex(int i) { return m_Dialogcardid[i]; }
    }

    /// <summary>Keyed by player level.</summary>
    public class Tab_Idexperience
    {
        public int IDExperience { get; }
        public int IDPhysicalValue { get; }

        internal Tab_Idexperience(string[] c)
        {
            IDExperience = TableManager.Int(c[1]);
            IDPhysicalValue = TableManager.Int(c[2]);
        }
    }

    public class Tab_Item
    {
        public string Icon { get; }

        internal Tab_Item(string[] c)
        {
            Icon = c[1];
        }
    }

    /// <summary>Reward columns hold -1 for no reward of that kind.</summary>
    public class Tab_Quest
    {
        public int QuestType { get; }
        public string Name { get; }
        public int QuestValue { get; }
        public int RewardGold { get; }
        public int RewardDollar { get; }
        public int RewardID { get; }
        public int RewardPower { get; }
        public int AttitemNUM { get; }
        public int HpitemNUM { get; }

        internal Tab_Quest(string[] c)
        {
            QuestType = TableManager.Int(c[1]);
            // Name stays text while the other eight cells must be integers, so the -1 that marks
            // no reward parses like any other number.
            Name = c[2];
            QuestValue = TableManager.Int(c[3]);
            RewardGold = TableManager.Int(c[4]);
            RewardDollar = TableManager.Int(c[5]);
            RewardID = TableManager.Int(c[6]);
            RewardPower = TableManager.Int(c[7]);
            AttitemNUM = TableManager.Int(c[8]);
            HpitemNUM = TableManager.Int(c[9]);
        }
    }
}
