/*
 * Represents one buff on a battle card and its visual effect. The constructor reads the buff's
 * table row, then the effect row through that row's EffectID, then loads the effect's animation
 * library from Resources under "Effect/". Play builds a child object on the owner card, attaches
 * an animated sprite for the clip named by the effect row and keeps it in buffSprite.
 * ShowBuffValue separately spawns a coloured floating number, and Destroy stops and removes the
 * stored sprite. Play relies on the library that Init loaded.
 */
using System;
using UnityEngine;
using GCGame.Table;

namespace Games.LogicObject
{
    /// <summary>
    /// 战场buff管理
    /// </summary>
    public class Buff
    {

        public Buff(int id, int buff_value, BattleCard owner)
        {
            buffOwner = owner;
            buffID = id;
            buffValue = buff_value;
            buffData = TableManager.GetBuffByID(id);
            // effectData is found through buffData.EffectID, so the buff row must be read first.
            effectData = TableManager.GetBuffEffectByID(buffData.EffectID);
            turnCount = 0;
            // Init goes last because it reads effectData.BuffLib.
            Init();
        }

        /// <summary>
        /// buff的ID
        /// </summary>
        public int buffID { get; protected set; }
        /// <summary>
        /// buff的归属卡牌
        /// </summary>
        public BattleCard buffOwner { get; protected set; }
        /// <summary>
        /// buff特效预设体
        /// </summary>
        public tk2dAnimatedSprite buffPrefab { get; protected set; }
        /// <summary>
        /// buff特效的资源包
        /// </summary>
        public tk2dSpriteAnimation buffAnimLib { get; protected set; }
        /// <summary>
        /// BUFF表内容
        /// </summary>
        public Tab_Buff buffData { get; protected set; }
        /// <summary>
        /// BUFF特效表内容
        /// </summary>
        public Tab_BuffEffect effectData { get; protected set; }
        /// <summary>
        /// buff值
        /// </summary>
        public int buffValue;
        /// <summary>
        /// buff持续回合
        /// </summary>
        public int turnCount { get; protected set; }
        /// <summary>
        /// 显示buff的动画
        /// </summary>
        public tk2dAnimatedSprite buffSprite;

        /// <summary>
        /// 加载BUFF特效资源
        /// </summary>
        public void Init()
        {
            //刷新显示特效包资源
            buffAnimLib = Resources.Load("Effect/" + effectData.BuffLib, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
        }

        /// <summary>
        /// 播放buff特效
        /// </summary>
        public void Play()
        {
            Debug.Log("buffIDbuffIDbuffIDbuffIDbuffIDbuffID = " + buffID);
            GameObject buffObj = new GameObject("Buff_" + buffID);
            SetTransform(buffObj);
            // The clip id and the clip played below both come from effectData.BuffAnim.
            tk2dAnimatedSprite spriteBuff = tk2dAnimatedSprite.AddComponent(
                  buffObj,
                  buffAnimLib,
                  buffAnimLib.GetClipIdByName(effectData.BuffAnim));
            // The handler only logs, so removing the sprite is left to Destroy.
            spriteBuff.animationCompleteDelegate +=
                new tk2dAnimatedSprite.AnimationCompleteDelegate(AnimationCompleteHandler);
            Debug.Log(string.Empty);
            spriteBuff.Play(effectData.BuffAnim);
            // Each call replaces this reference, so Destroy only reaches the sprite from the
            // latest Play.
            buffSprite = spriteBuff;
        }

        /// <summary>
        /// Parenting to the owner card makes the effect follow it; local position zero centres it
        /// on the card, and unit scale keeps the card's scale.
        /// </summary>
        private void SetTransform(GameObject sprite)
        {
            
            //设置动画精灵的父结点
            sprite.transform.parent = buffOwner.transform;
            // The effect sits on the card itself at z -19, while the floating number uses z -25.
            Vector3 position = new Vector3(0.0f, 0.0f, -19.0f);
            //设置坐标
            sprite.transform.localPosition = position;
            //设置缩放
            sprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        //显示buff飘的数字
        public void ShowBuffValue()
        {
            // A zero value shows no number.
            if (buffValue == 0)
            {
                return;
            }
            tk2dTextMesh txtMesh = null;
            // Negative values use the red template and keep their own minus sign (-30 shows
            // "-30"); positive values use the green one with a "+" added (30 shows "+30").
            if (buffValue < 0)
            {
                txtMesh = (tk2dTextMesh)UnityEngine.Object.Instantiate(BattleCardManager.GetMe().redTextMesh);
                txtMesh.text = string.Empty + buffValue;
            }
            else if (buffValue > 0)
            {
                txtMesh = (tk2dTextMesh)UnityEngine.Object.Instantiate(BattleCardManager.GetMe().greenTextMesh);
                txtMesh.text = "+" + buffValue;
            }
            // Commit pushes the new text into the mesh before it is placed.
            txtMesh.Commit();
            Vector3 position = new Vector3(0.0f, 0.0f, -25.0f);
                //设置坐标
            position.x = buffOwner.transform.localPosition.x;
            // The number takes the card's local x and sits 80 units above its local y, in the
            // space of the slot frame's parent.
            position.y = buffOwner.transform.localPosition.y + 80.0f;
            txtMesh.transform.parent = buffOwner.battleSlot.slotFrame.transform.parent;
            txtMesh.transform.localPosition = position;
            txtMesh.transform.localScale = Vector3.one;
            //缓慢上浮，变大，然后消失
            txtMesh.GetComponent<Animation>().Play();
        }

        private void AnimationCompleteHandler(tk2dAnimatedSprite animSprite, int clipId)
        {
            Debug.Log("AnimationCompleteHandler()");
        }

        /// <summary>
        /// 移除BUFF
        /// </summary>
        public void Destroy()
        {
            Debug.Log("Destroy(), buff");
            buffPrefab = null;
            // The library reference is only dropped here; just the sprite's GameObject is
            // destroyed.
            if(buffAnimLib != null)
            {
                buffAnimLib = null;
            }
            if(buffSprite != null)
            {
                buffSprite.Stop();
                GameObject.Destroy(buffSprite.gameObject);
            }
        }
    }
}
