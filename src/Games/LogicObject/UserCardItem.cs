using System.Collections.Generic;
using GCGame.Table;
using Games.CharacterLogic;

namespace Games.LogicObject
{
    /// <summary>
    /// Bonus kind of a fate bond (Tab_Yuan): attack, defence or hit points.
    /// </summary>
    public enum CardFateType
    {
        FATE_NONE,
        FATE_GONGJI,
        FATE_FANGYU,
        FATE_HP,
    }

    /// <summary>
    /// A card in the bag. Its stats come from its Tab_Card row: each level above 1 adds
    /// startFactor[quality] percent of the row's value, and each strengthening point
    /// (addQualityHp/addQualityAtt, up to 99) adds one percent of the row's hit points or attack.
    /// Example: HpBase 1000, quality 3, level 11, 20 hp points gives 1000 + 1000*10*6/100 = 1600
    /// base and 200 added, so GetHp() is 1800.
    /// </summary>
    public class UserCardItem
    {
        public const int STRENGTH_MAX = 99;

        // Sprite names indexed by star (quality) 0-7, or by Tab_Card.Element for elementTypeName.
        public static string[] cardFrameName = { "kapaikuang_0", "kapaikuang_1", "kapaikuang_2", "kapaikuang_3", "kapaikuang_4", "kapaikuang_5", "kapaikuang_6", "kapaikuang_7" };
        public static string[] spriteFrameName = { "kuang_0", "kuang_1", "kuang_2", "kuang_3", "kuang_4", "kuang_5", "kuang_6", "kuang_7" };
        public static string[] spriteSquareFrameName = { "fangkuang_0", "fangkuang_1", "fangkuang_2", "fangkuang_3", "fangkuang_4", "fangkuang_5", "fangkuang_6", "fangkuang_7" };
        public static string[] elementFrameName = { "shuxingdi_0", "shuxingdi_1", "shuxingdi_2", "shuxingdi_3", "shuxingdi_4", "shuxingdi_5", "shuxingdi_6", "shuxingdi_7" };
        public static string[] elementTypeName = { "shuxing_0", "shuxing_1", "shuxing_2", "shuxing_3", "shuxing_4", "shuxing_5" };
        // Percent of the table value gained per level, and fight value per level, by quality.
        public static int[] startFactor = { 0, 4, 5, 6, 7, 8, 10, 12 };

        public long cardID;
        public int templateID;
        public int level;
        public int quality;
        public int fightIndex;
        public int cardExp;
        public int memberID;
        public int skillLevel;
        public int addQualityHp;
        public int addQualityAtt;
        public bool isProtected;

        public UserCardItem()
        {
            cardID = -1;
            templateID = -1;
            level = 1;
            fightIndex = -1;
            memberID = -1;
            skillLevel = 1;
        }

        private Tab_Card Row()
        {
            return TableManager.GetCardByID(templateID);
        }

        private int AtLevel(int value)
        {
            return value + value * (level - 1) * startFactor[quality] / 100;
        }

        public int GetHpBase()
        {
            return AtLevel(Row().HpBase);
        }

        public int GetAttackBase()
        {
            return AtLevel(Row().AttackBase);
        }

        public int GetHpAdd()
        {
            return Row().HpBase * addQualityHp / 100;
        }

        public int GetAttackAdd()
        {
            return Row().AttackBase * addQualityAtt / 100;
        }

        public int GetHp()
        {
            return GetHpBase() + GetHpAdd();
        }

        public int GetAttack()
        {
            return GetAttackBase() + GetAttackAdd();
        }

        public int GetDefence()
        {
            return AtLevel(Row().MgDfBase + Row().PhDfBase);
        }

        public int GetCardStyle()
        {
            return Row().CardStyle;
        }

        public string GetAttributeIconName()
        {
            return elementTypeName[Row().Element];
        }

        public string GetAttributeBgByFrameName()
        {
            return elementFrameName[quality];
        }

        public string GetSqureFrameName()
        {
            return spriteSquareFrameName[quality];
        }

        public bool IsFullLevel()
        {
            return level >= Row().MaxLevel;
        }

        public bool IsStrengthMax()
        {
            return addQualityHp >= STRENGTH_MAX && addQualityAtt >= STRENGTH_MAX;
        }

        public bool IsInFightArray()
        {
            if (cardID < 0)
                return false;
            foreach (long id in Obj_MyselfPlayer.GetMe().teamMemberArray)
            {
                if (id == cardID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Money to feed the materials into this card: 100 per level of this card for each
        /// material, plus 10000 per strengthening point of the material and of this card when the
        /// material is strengthened.
        /// </summary>
        public int GetUpDateCostMoney(List<UserCardItem> materials)
        {
            int cost = 0;
            foreach (UserCardItem m in materials)
            {
                cost += level * 100;
                if (m.addQualityHp + m.addQualityAtt > 0)
                {
                    cost += (m.addQualityAtt + m.addQualityHp + addQualityAtt + addQualityHp) * 10000;
                }
            }
            return cost;
        }

        /// <summary>
        /// Fate slot fateIndex of the card's fate group: gives the bond's bonus kind and percent,
        /// and returns true when the bond is open (in Obj_MyselfPlayer.openedYuanList) and this
        /// card is in the team.
        /// </summary>
        public bool IsCardOpenedFate(int fateIndex, ref CardFateType type, ref int value)
        {
            int group = Row().Fategroup;
            if (group == -1)
                return false;
            int yuanId = TableManager.GetFategroupByID(group).GetFateIndexbyIndex(fateIndex);
            if (yuanId == -1)
                return false;
            Tab_Yuan yuan = TableManager.GetYuanByID(yuanId);
            if (yuan.Gongji != 0)
            {
                type = CardFateType.FATE_GONGJI;
                value = yuan.Gongji;
            }
            else if (yuan.Fangyu != 0)
            {
                type = CardFateType.FATE_FANGYU;
                value = yuan.Fangyu;
            }
            else if (yuan.Xue != 0)
            {
                type = CardFateType.FATE_HP;
                value = yuan.Xue;
            }
            return IsInFightArray() && Obj_MyselfPlayer.GetMe().openedYuanList.Contains(yuanId);
        }
    }
}
