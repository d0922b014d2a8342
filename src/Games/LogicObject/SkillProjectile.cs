/*
 * Shows a skill as one flying effect per target. Play needs SetTarget to have run first. For each
 * target it creates an effect under the owner's parent, tweens it from owner to target and records
 * it in flying. Each tween end goes through the effect's SkillEffectScript to
 * OnProjectileFlyComplete, which applies that target's hit from behitMap; the owner's attack ends
 * when flying is empty.
 */
using System.Collections.Generic;
using GCGame.Table;
using Games.CharacterLogic;
using UnityEngine;

namespace Games.LogicObject
{
    /// <summary>
    /// A skill whose effect flies from its card to each target (a SkillEffectScript on the
    /// effect reports the arrival). A target takes its hit when its effect arrives; the attack
    /// ends when the last one has.
    /// </summary>
    public class SkillProjectile : Skill
    {
        /// <summary>
        /// Seconds each effect takes from owner to target; every target shares it, so with one
        /// delay all effects start and end together.
        /// </summary>
        private const float FLY_TIME = 0.3f;

        private Dictionary<GameObject, BattleCard> flying = new Dictionary<GameObject, BattleCard>();

        public SkillProjectile(BattleCard owner, int id)
        {
            skillOwner = owner;
            skillID = id;
            skilldata = TableManager.GetSkillDisplayByID(TableManager.GetSkillByID(skillID).Effect);
            attackAnimLib = Resources.Load("Effect/" + skilldata.AttackLib, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
            battleroot = skillOwner.transform.parent;
        }

        public override void Play(float delay = 0)
        {
            SoundManager.Instance.PlayEffectSound(skilldata.Music, (float)Obj_MyselfPlayer.GetMe().acceleration);
            foreach (BattleCard target in targets)
            {
                GameObject effect = new GameObject(skilldata.AttackAnim);
                effect.transform.parent = battleroot;
                effect.transform.localScale = Vector3.one;
                effect.AddComponent<SkillEffectScript>().SetOwner(this);
                tk2dAnimatedSprite.AddComponent(effect, attackAnimLib, -1).Play(skilldata.AttackAnim);
                TweenTransform tween = TweenTransform.Begin(effect, FLY_TIME, skillOwner.transform, target.transform);
                tween.delay = delay;
                tween.onFinished = OnFlyFinished;
                // The effect object is the key that ties an arrival back to its target.
                flying.Add(effect, target);
            }
        }

        private void OnFlyFinished(UITweener tween)
        {
            tween.GetComponent<SkillEffectScript>().OnProjectileFlyComplete(tween.gameObject);
        }

        public void OnProjectileFlyComplete(GameObject projectile)
        {
            BattleCard target;
            // An unknown or already handled effect is ignored, so a second report for one effect
            // does nothing.
            if (!flying.TryGetValue(projectile, out target))
                return;
            flying.Remove(projectile);
            UnityEngine.Object.Destroy(projectile);
            target.AnimateBeHit(behitMap[target]);
            target.ShowHitValue(behitMap[target], false);
            target.OnHit(behitMap[target]);
            // Only the last arrival ends the attack; with three targets the owner is told after
            // the third.
            if (flying.Count == 0)
            {
                skillOwner.OnDoAttackComplete();
                skillOwner.OnAttackEnd();
            }
        }
    }
}
