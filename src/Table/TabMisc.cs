namespace GCGame.Table
{
    /// <summary>Type is the TipsManager.show kind as text; "&lt;n&gt;" in Content is a line break.</summary>
    public class Tab_Popup
    {
        public string Type { get; }
        public string Title { get; }
        public string Content { get; }

        internal Tab_Popup(string[] c)
        {
            Type = c[1];
            Title = c[2];
            Content = c[3];
        }
    }

    public class Tab_Language
    {
        public string Chinese { get; }
        public string English { get; }

        internal Tab_Language(string[] c)
        {
            Chinese = c[1];
            English = c[2];
        }
    }

    /// <summary>Key 0 friend points, 1 low diamond, 2 high diamond pool.</summary>
    public class Tab_GambleCost
    {
        public int OneCost { get; }
        public int TenCost { get; }

        internal Tab_GambleCost(string[] c)
        {
            OneCost = TableManager.Int(c[1]);
            TenCost = TableManager.Int(c[2]);
        }
    }

    /// <summary>Nine card stars (1..5) of a scratch card.</summary>
    public class Tab_Giftresult
    {
        private readonly int[] m_Star;

        internal Tab_Giftresult(string[] c)
        {
            m_Star = TableManager.Ints(c, 1, 9);
        }

        public int GetStarbyIndex(int i) { return m_Star[i]; }
    }

    /// <summary>Type 0 names are keyed from 1000, type 1 names from 2000.</summary>
    public class Tab_Randomname
    {
        public int Type { get; }
        public string Content { get; }

        internal Tab_Randomname(string[] c)
        {
            Type = TableManager.Int(c[1]);
            Content = c[2];
        }
    }

    /// <summary>StartTime and EndTime hold a date, a space and a time.</summary>
    public class Tab_Activity
    {
        public int LimitNameID { get; }
        public int PlayerLevel { get; }
        public string StartTime { get; }
        public string EndTime { get; }
        public string ActivityText { get; }

        internal Tab_Activity(string[] c)
        {
            LimitNameID = TableManager.Int(c[1]);
            PlayerLevel = TableManager.Int(c[2]);
            StartTime = c[3];
            EndTime = c[4];
            ActivityText = c[5];
        }
    }

    /// <summary>Ids run 1..Count; Leader indexes the five team card ids.</summary>
    public class Tab_DominationLocation
    {
        public int Star { get; }
        public int Leader { get; }
        private readonly int[] m_Team;

        internal Tab_DominationLocation(string[] c)
        {
            Star = TableManager.Int(c[1]);
            Leader = TableManager.Int(c[2]);
            m_Team = TableManager.Ints(c, 3, 5);
        }

        public int GetTeambyIndex(int i) { return m_Team[i]; }
    }

    /// <summary>Three card ids (-1 empty); GoOnNet and GoOnInterface are "-1" for no button.</summary>
    public class Tab_Notice
    {
        public string Title { get; }
        public string Content { get; }
        private readonly int[] m_ID;
        public string GoOnNet { get; }
        public string GoOnInterface { get; }

        internal Tab_Notice(string[] c)
        {
            Title = c[1];
            Content = c[2];
            m_ID = TableManager.Ints(c, 3, 3);
            GoOnNet = c[6];
            GoOnInterface = c[7];
        }

        public int GetIDbyIndex(int i) { return m_ID[i]; }
    }
}
