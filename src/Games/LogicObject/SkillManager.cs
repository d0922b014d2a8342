using System.Collections.Generic;

namespace Games.LogicObject
{
    /// <summary>
    /// Creates the battle cards' skills by Tab_Skill.SkillType and keeps them until the card or the
    /// battle goes.
    /// </summary>
    public class SkillManager
    {
        /// <summary>
        /// Skill type of the full-screen (combined) skill; the others fly to their targets.
        /// </summary>
        public const int SKILL_TYPE_FULLSCREEN = 2;

        private List<Skill> skills = new List<Skill>();

        private static SkillManager mInstance = null;
        public static SkillManager GetMe()
        {
            if (mInstance == null)
            {
                mInstance = new SkillManager();
            }
            return mInstance;
        }

        public Skill CreateSkill(BattleCard owner, int skillId, int skillType)
        {
            Skill skill;
            if (skillType == SKILL_TYPE_FULLSCREEN)
            {
                skill = new SkillFullScreen(owner, skillId);
            }
            else
            {
                skill = new SkillProjectile(owner, skillId);
            }
            skills.Add(skill);
            return skill;
        }

        public void DestroySkill(Skill skill)
        {
            if (skill != null)
            {
                skills.Remove(skill);
            }
        }

        public void OnDestroy()
        {
            skills.Clear();
        }
    }
}
