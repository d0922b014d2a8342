using System.Collections;
using System.Collections.Generic;
using GCGame.Table;

namespace Games.LogicObject
{
    /// <summary>
    /// NORMAL is 0, the Tab_Dungeoncollection dungeon type of a normal chapter.
    /// </summary>
    public enum DungeonType
    {
        NONE = -1,
        NORMAL = 0,
        ACTIVITY = 1,
    }

    /// <summary>
    /// A dungeon chapter: its Tab_Dungeoncollection row and its stages, the Tab_Dungeon rows whose
    /// Dungeonparent is the chapter, in id order.
    /// </summary>
    public class DungeonCollection
    {
        public int DungeonCollectionId;

        public Tab_Dungeoncollection tblDungeon;

        public List<Dungeon> Dungeons = new List<Dungeon>();

        public DungeonState dungeonState;

        public int startTime;

        public int clostTime;

        public int listOrder;

        public DungeonCollection(int id)
        {
            DungeonCollectionId = id;
            tblDungeon = TableManager.GetDungeoncollectionByID(id);
            startTime = -1;
            clostTime = -1;
            listOrder = -1;
            dungeonState = DungeonState.UNOPEN;
            foreach (DictionaryEntry entry in TableManager.GetDungeon())
            {
                if (((Tab_Dungeon)entry.Value).Dungeonparent == id)
                {
                    Dungeons.Add(new Dungeon((int)entry.Key));
                }
            }
            Dungeons.Sort((a, b) => a.dungeonID.CompareTo(b.dungeonID));
        }

        /// <summary>
        /// For a chapter sent by the server; SetData fills it.
        /// </summary>
        public DungeonCollection()
        {
            DungeonCollectionId = -1;
            startTime = -1;
            clostTime = -1;
            listOrder = -1;
            dungeonState = DungeonState.UNOPEN;
        }

        public void SetData(game.message.PBActivityCopy info)
        {
            DungeonCollectionId = info.DungeonCollectionId;
            tblDungeon = TableManager.GetDungeoncollectionByID(DungeonCollectionId);
            startTime = info.StartTime;
            clostTime = info.CloseTime;
            Dungeons.Clear();
            foreach (game.message.MissionInfo mission in info.dungeonList)
            {
                Dungeon dungeon = new Dungeon();
                dungeon.SetData(mission);
                Dungeons.Add(dungeon);
            }
        }

        /// <summary>
        /// A stage fought at least once is PASSED; the first stage and the one after a PASSED
        /// stage are OPEN; the others UNOPEN. The chapter is PASSED when all its stages are,
        /// else OPEN.
        /// </summary>
        public void UpdateState()
        {
            bool allPassed = Dungeons.Count > 0;
            for (int i = 0; i < Dungeons.Count; i++)
            {
                if (Dungeons[i].count > 0)
                {
                    Dungeons[i].dungeonState = DungeonState.PASSED;
                }
                else
                {
                    allPassed = false;
                    bool open = i == 0 || Dungeons[i - 1].dungeonState == DungeonState.PASSED;
                    Dungeons[i].dungeonState = open ? DungeonState.OPEN : DungeonState.UNOPEN;
                }
            }
            dungeonState = allPassed ? DungeonState.PASSED : DungeonState.OPEN;
        }
    }
}
