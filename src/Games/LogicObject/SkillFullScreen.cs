/*
 * Plays a full-screen attack skill in two stages. Init loads the skill's display data, the attack
 * and hit animation libraries, the full-screen popup prefab and two scene objects, and Play then
 * starts the attack stage. The attack stage spawns the popup, moves the owner forward in depth and
 * plays the skill sound. When the popup reports that it is done, the depth is restored and the hit
 * stage begins: a scaled hit sprite plays, the battle panel shakes and hit values appear on the
 * targets. When that sprite finishes, the hits are applied, the attack ends and the shaking stops.
 */
using System;
using Games.CharacterLogic;
using UnityEngine;

namespace Games.LogicObject
{
    public class SkillFullScreen : Skill
    {
        private GameObject hetiObject;

        private GameObject battlePlayer;
        private GameObject mRootPanel;
        /// <summary>
        /// Init runs here because PlayAttackAnimation depends on the libraries and prefab it loads.
        /// </summary>
        public SkillFullScreen(BattleCard owner, int id)
        {
            skillOwner = owner;
            skillID    = id;

            Init();
        }

        public void Init()
        {
            // The skill table row only supplies an effect ID, and the display row (libraries, clip
            // names, sound) is looked up by that ID.
            int EffectID = GCGame.Table.TableManager.GetSkillByID(skillID).Effect;
            skilldata = GCGame.Table.TableManager.GetSkillDisplayByID(EffectID);
            //加载攻击技能动画资源
            attackAnimLib = Resources.Load("Effect/" + skilldata.AttackLib, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;

            //加载受击动画资源
            behitAnimLib = Resources.Load("Effect/" + skilldata.BehitLib, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;

            //特效最高父亲root
            battleroot = skillOwner.transform.parent.transform;

            //加载彩蛋的预设
            hetiObject = Resources.Load("Widget/FullScreenShow", typeof(GameObject)) as GameObject;

            // A load or lookup failure is only logged, so Init carries on and leaves the field
            // null.
            if(hetiObject == null)
            {
                Debug.LogError("Can't load Widget/FullScreenShow");
            }

            battlePlayer = GameObject.Find("BattleLogic");
            if (battlePlayer == null)
            {
                Debug.LogError("Cant not find battle player !");
            }

            // This panel receives the StartShake and StopShake messages during the hit stage.
            mRootPanel = GameObject.Find("UI Root (2D)/BattleController");
            if (mRootPanel == null)
            {
                Debug.LogError("Can't find BattleController !");
            }



        }
        #region 技能播放流程
       
        //播放攻击动画
       
        public void PlayAttackAnimation( )
        {
            
            //检查资源
            if (attackAnimLib == null || attackAnimLib.GetClipIdByName(skilldata.AttackAnim) == -1)
            {
                // Without an attack clip the popup is skipped and the hit stage runs at once, so
                // the attack still finishes.
                Debug.LogError("Can not find res " + skilldata.AttackAnim + " in " + skilldata.AttackLib);
                PlayBeHitAnimation( );
                return;
            }


            GameObject clone = (GameObject)UnityEngine.Object.Instantiate(hetiObject);  //创建技能预设
            // The popup is placed three levels above the owner at z = -70, the same parent the hit
            // sprite uses.
            clone.transform.parent = skillOwner.transform.parent.parent.parent;
            clone.transform.localPosition = new Vector3(0, 0, -70);
            clone.transform.localScale=Vector3.one;
            FullScreenShow showSkill = clone.GetComponent<FullScreenShow>();
            // The handler is attached before Play so that the popup's completion moves the skill
            // on to the hit stage.
            showSkill.fullScreenCompleteDelegate += this.AttackAnimationCompleteHandler;
            showSkill.CardTempID = skillOwner.cardID;
            showSkill.AnimLib = attackAnimLib;
            showSkill.SkillName = skilldata.AttackAnim;          //技能动画的名称
            showSkill.parentTransform = skillOwner.transform;
            showSkill.Play();

            //设置角色深度
            this.skillOwner.transform.localPosition += new Vector3(0, 0, -80);
            
            //播放放大招音效
            SoundManager.Instance.PlayEffectSound(skilldata.Music, (float)Obj_MyselfPlayer.GetMe().acceleration);

        }

        private void AttackAnimationCompleteHandler(GameObject go)
        {
            UnityEngine.Object.Destroy(go,0.01f);
            // The owner's attack-complete callback runs before its depth is restored and before
            // the hit stage starts.
            skillOwner.OnDoAttackComplete();

            // 恢复角色深度
            this.skillOwner.transform.localPosition -= new Vector3(0, 0, -80);
            PlayBeHitAnimation();  
        }
        //播放受击动画
        public void PlayBeHitAnimation()
        {
            //检查资源
            if (behitAnimLib == null || behitAnimLib.GetClipIdByName(skilldata.BehitAnim) == -1)
            {
                // Without a hit clip, each target gets its hit animation, hit value and OnHit at
                // once, followed by OnAttackEnd.
                Debug.LogError("Can not find res " + skilldata.BehitAnim + " in " + skilldata.BehitLib);
               
                //直接默认为结束了受击动画
                for (int i = 0; i < targets.Count; ++i)
                {
                    targets[i].AnimateBeHit(behitMap[targets[i]]);
                    targets[i].ShowHitValue(behitMap[targets[i]], false);
                    targets[i].OnHit(behitMap[targets[i]]);
                }

                // behitAnimation is completed, call the func
                this.skillOwner.OnAttackEnd();
                return;
            }

            GameObject emptyGameObject = new GameObject(skilldata.BehitAnim);
            emptyGameObject.transform.parent = skillOwner.transform.parent.parent.parent;
            // Friendly attackers place the sprite at y = 256 (1024 / 4) and enemies at y = -256,
            // both at z = -50.
            if (skillOwner.camp == BattleCamp.FRIEND)
                emptyGameObject.transform.localPosition = new Vector3(0, 1024 / 4, -50);
            else
                emptyGameObject.transform.localPosition = new Vector3(0, -1024 / 4, -50);
            // The hit sprite is drawn at 3.5 times its size.
            emptyGameObject.transform.localScale = Vector3.one * 3.5f;

            tk2dAnimatedSprite animSprite = tk2dAnimatedSprite.AddComponent
                (emptyGameObject, this.behitAnimLib, this.behitAnimLib.GetClipIdByName(skilldata.BehitAnim));
            animSprite.animationCompleteDelegate += this.BeHitAnimationCompleteHandler;
            animSprite.Play(skilldata.BehitAnim);

            // The shake started here is stopped in BeHitAnimationCompleteHandler.
            this.mRootPanel.SendMessage("StartShake");
            for (int i = 0; i < targets.Count; ++i)
            {
                targets[i].AnimateBeHit(behitMap[targets[i]]);
                targets[i].ShowHitValue(behitMap[targets[i]], false);
            }
        }

        /// <summary>
        /// OnHit is held back until the hit sprite finishes, so damage lands after the animation.
        /// </summary>
        private void BeHitAnimationCompleteHandler(tk2dAnimatedSprite animSprite, int clipId)
        {
            for (int i = 0; i < targets.Count; ++i)
            {
                targets[i].OnHit(behitMap[targets[i]]);
            }

            UnityEngine.Object.Destroy(animSprite.gameObject);

            skillOwner.OnAttackEnd( );

            this.mRootPanel.SendMessage("StopShake");
        }

#endregion

        /// <summary>
        /// The delay argument is not used, and the attack stage starts immediately.
        /// </summary>
        public override void Play(float delay = 0)
        {
            PlayAttackAnimation();
        }

       

        private void AddAnchor(GameObject go)
        {
        } 
    }
}
