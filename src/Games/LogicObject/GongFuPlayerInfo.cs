/*
 * Plain data holder for another player's identity, level and progress ids; fields keep C# defaults
 * until assigned.
 */
namespace Games.LogicObject
{
    public class GongFuPlayerInfo
    {
        public long nGuid;//playerGuid
        public string playerName;//playerName
        public int playerLevel;//playerLv
        public int processID;//playerProgressInfo
        public int stepID;
        public int nTempleID;
        public int nLevel;
    }
}
