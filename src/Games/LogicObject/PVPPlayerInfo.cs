/*
 * Holds a PVP opponent's summary: the constructor marks guid, template, skill level and quality
 * bonuses as -1, zeroes level, fight and rank, and starts an empty card id list so entries can be
 * added directly.
 */
using System.Collections.Generic;

namespace Games.LogicObject
{
    // PVP associate player info
    public class PVPPlayerInfo
    {
        public long nlGUID ;//playerGuid
        public string strName;//playerName
        public int nTempleID; 
        public int nLev;//playerLevel
        public int nFight;
        public int nRank;

        public int skill_level;
        public int add_quality_att;
        public int add_quality_hp;
        public List<int> elseCardIDList;

        public PVPPlayerInfo()
        {
            nlGUID = -1;
            strName = "";
            nTempleID = -1;
            nLev = 0;
            nFight = 0;
            nRank = 0;
            skill_level = -1;
            add_quality_att = -1;
            add_quality_hp = -1;
            elseCardIDList = new List<int>();
        }
    }
}
