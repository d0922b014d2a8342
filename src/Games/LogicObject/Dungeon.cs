/*
 * Holds one dungeon's progress: the id constructor also fetches its table row, while SetData
 * overwrites id and count from a server MissionInfo and takes the star count only when HasStar is
 * set, otherwise keeping the previous one.
 */
using GCGame.Table;

namespace Games.LogicObject
{
    /// <summary>
    /// UNOPEN starts at 1, so OPEN is 2 and PASSED is 3.
    /// </summary>
    public enum DungeonState {
        UNOPEN=1,//未打开
        OPEN,//已打开，可打，未打过
        PASSED,//已打过
    }
    public class Dungeon
    {
        /// <summary>
        /// 副本ID
        /// </summary>
        public int dungeonID;
        /// <summary>
        /// 完成次数
        /// </summary>
        public int count;

        public int starNumber;

        public Tab_Dungeon tblDungeonDetail;

        public DungeonState dungeonState;

        public Dungeon(int id)
        {
            dungeonID = id;
            count = 0;
            starNumber = 0;
            dungeonState = DungeonState.UNOPEN;
            tblDungeonDetail = TableManager.GetDungeonByID(dungeonID);
        }

        public Dungeon()
        {
            dungeonID = -1;
            count = 0;
            dungeonState = DungeonState.UNOPEN;
        }
        public void SetData(game.message.MissionInfo info)
        {
            dungeonID = info.BattleId;
            count = info.Count;

            if (info.HasStar)
            {
                starNumber = info.Star;
            }
        }

    }
}
