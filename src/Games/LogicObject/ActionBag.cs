/*
 * Bundles the outcome of one battle action: an AttackBag for the attacker's side and one BeHitBag
 * per target card, keyed by that card in behitMap.
 */
using System.Collections.Generic;

namespace Games.LogicObject
{
    /// <summary>
    /// 战报动作包
    /// </summary>
    public class ActionBag
    {
        //攻击包
        public AttackBag attackBag = null;
        //每个攻击对象对应一个BeHitBag
        public Dictionary<BattleCard, BeHitBag> behitMap = null;
        /// <summary>
        /// Only the map is allocated; attackBag stays null until a caller sets it.
        /// </summary>
        public ActionBag() { behitMap = new Dictionary<BattleCard, BeHitBag>(); }
    }

    public class BeHitBag
    {
        public int behitValue = 0;//命中扣血值
        public int curHp = 0;
        public bool isCrit = false;//是否暴击
        //命中buff信息
        public List<BuffInfo> behitBuffs = null;
        public BeHitBag()
        {
            behitValue = 0;
            curHp = 0;
            isCrit = false;
            // Each bag's constructor allocates its buff list so callers can add entries without a
            // null check.
            behitBuffs = new List<BuffInfo>();
        }
    };

    public class AttackBag
    {
        public int skillID = -1;
        public int curHp = 0;
        //攻击者自身buff
        public List<BuffInfo> attackBuffs = null;
        //夫妻技个数
        public int loverIdx = -1;
        public AttackBag()
        {
            skillID = -1;
            curHp = 0;
            loverIdx = -1;
            attackBuffs = new List<BuffInfo>();
        }
    };

}
