using System.Collections.Generic;
using GCGame.Table;
using UnityEngine;

namespace Games.LogicObject
{
    /// <summary>
    /// A skill of a battle card. SetTarget gives it the cards hit by the current step and what
    /// each of them takes; Play shows it and applies the hits.
    /// </summary>
    public abstract class Skill
    {
        public int skillID;
        protected BattleCard skillOwner;
        protected Tab_SkillDisplay skilldata;
        protected tk2dSpriteAnimation attackAnimLib;
        protected tk2dSpriteAnimation behitAnimLib;
        protected Transform battleroot;
        protected List<BattleCard> targets = new List<BattleCard>();
        protected Dictionary<BattleCard, BeHitBag> behitMap = new Dictionary<BattleCard, BeHitBag>();

        /// <summary>
        /// Returns false when the step hits no card.
        /// </summary>
        public bool SetTarget(Dictionary<BattleCard, BeHitBag> beHitMap)
        {
            behitMap = beHitMap;
            targets = new List<BattleCard>(beHitMap.Keys);
            return targets.Count > 0;
        }

        public abstract void Play(float delay = 0);
    }
}
