/*
 * Drives one card on the battle board. InitCradInfo copies a TroopMember's id, hp, state and drop
 * bag into the card, binds it to its BattleSlot and builds up to three skills. Playback then calls
 * DoAttack on the attacker and OnHit, AnimateBeHit and ShowHitValue on its targets. The health bar
 * is two thresholds on the material of the Card child's UITexture: DisplayHp sets a target
 * fraction, _Threshold jumps straight to it and Update walks _RedThreshold toward it frame by
 * frame. Buffs are kept in step with each BuffInfo list that arrives, and OnDead, OnRevive and
 * Destroy tear down or restore the card's visual and buff state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GCGame.Table;
using Games;

namespace Games.LogicObject
{
    public class BattleCard : MonoBehaviour
    {
        List<BattleCard> targets;
        int totalHp;
        int curHp;
        /// <summary>
        /// Health-bar fractions in 0..1: hpTo is the target set by DisplayHp, hpCur the previous
        /// target, dx the signed step per frame and HpSum the value Update writes to _RedThreshold
        /// while animating.
        /// </summary>
        float hpTo = 1.0F;
        float hpCur = 1.0F;
        float dx = 0.01F;
        private float HpSum = 1.0f;
        public int cardID { get; set; }
        public long cardGuid { get; set; }
        public BattleCamp camp { get; set; }
        Skill commskill;
        Skill volskill;
        Skill fullscreenskill;

        public bool inAttackAction { get; set; }
        public bool inBehitAction { get; set; }

        public BattleSlot battleSlot { get; set; }
        public TroopMember troopMember { get; set; }
        Tab_Card cardtab;
        /// <summary>
        /// Must be assigned before InitCradInfo or ResetSkill, because createSkill only builds a
        /// skill whose id is in this list.
        /// </summary>
        public List<int> skillList { get; set; }                //技能列表
        public enum CardState
        {
            NORMAL,
            DEAD,
        };

        public UILabel currentHP;

        List<Buff> buffs;

        /// <summary>
        /// Holds a type 4 skill from DoAttack until OnDelayEffectBegin plays and clears it.
        /// </summary>
        Skill DelaySkill;
        /// <summary>
        /// Single target of a type 4 attack, kept so OnDelayActionCompleted can tween the card back
        /// from the same anchor it moved to.
        /// </summary>
        BattleCard curBeHitBattleCard;
        public CardState cardState = CardState.NORMAL;

        public DropBag dropBag;

        /// <summary>
        /// When false, Update snaps _RedThreshold straight to hpTo instead of stepping it.
        /// </summary>
        bool animate = false;

        /// <summary>
        /// Needs battleSlot, troopMember and skillList assigned first. troopMember.state is cast
        /// straight to CardState, so 0 maps to NORMAL and 1 to DEAD. Both hp counters start at
        /// initHp, and the slot and the label receive that total.
        /// </summary>
        public void InitCradInfo()
        {
            if (battleSlot == null || troopMember == null)
            {
                Debug.LogError("battleSlot or troopMember is null!");
            }
            cardID = troopMember.cardID;
            cardGuid = troopMember.guid;
            totalHp = curHp = troopMember.initHp;
            cardState = (CardState)(troopMember.state);
            dropBag = troopMember.bag;
            battleSlot.SetTotalHp(totalHp);
            battleSlot.Reset();
            targets = new List<BattleCard>();
            cardtab = TableManager.GetCardByID(cardID);

            gameObject.name = "BattleCard-" + battleSlot.slotindex;

            ResetPosition();
            gameObject.GetComponent<CardBattle>().Owner = this;
            gameObject.GetComponent<CardLarge>().SetBattleCardTemplateID(cardID);
            SetHPMember(totalHp);
            // createSkill has no yield before its last line, so all three skills exist by the time
            // StartCoroutine returns, before buffs is created below.
            StartCoroutine("createSkill");
            buffs = new List<Buff>();
            //action
            inAttackAction = false;
            inBehitAction = false;
        }


        /// <summary>
        /// Destroys the three current skills through SkillManager and rebuilds them from
        /// troopMember and skillList.
        /// </summary>
        public void ResetSkill()
        {
            SkillManager.GetMe().DestroySkill(commskill);
            SkillManager.GetMe().DestroySkill(volskill);
            SkillManager.GetMe().DestroySkill(fullscreenskill);
            StartCoroutine("createSkill");
        }

        /// <summary>
        /// Each of the three skill fields is set only if the skill table has the id and skillList
        /// contains it; otherwise that field keeps whatever it held before.
        /// </summary>
        IEnumerator createSkill()
        {
            Debug.Log("troopMember.commSkillID:" + troopMember.commSkillID);
            int skillType;
            if (TableManager.GetSkillByID(troopMember.commSkillID) != null && skillList.Contains(troopMember.commSkillID))
            {
                Debug.Log("troopMember.commSkillID:" + troopMember.commSkillID);
                skillType = TableManager.GetSkillByID(troopMember.commSkillID).SkillType;
                commskill = SkillManager.GetMe().CreateSkill(this, troopMember.commSkillID, skillType);
            }
            Debug.Log("troopMember.volSkillID:" + troopMember.volSkillID);
            if (TableManager.GetSkillByID(troopMember.volSkillID) != null && skillList.Contains(troopMember.volSkillID))
            {
                Debug.Log("troopMember.volSkillID:" + troopMember.volSkillID);
                skillType = TableManager.GetSkillByID(troopMember.volSkillID).SkillType;
                volskill = SkillManager.GetMe().CreateSkill(this, troopMember.volSkillID, skillType);
            }
            Debug.Log("troopMember.fullscreenSkillID:" + troopMember.fullscreenSkillID);
            if (TableManager.GetSkillByID(troopMember.fullscreenSkillID) != null && skillList.Contains(troopMember.fullscreenSkillID))
            {
                skillType = TableManager.GetSkillByID(troopMember.fullscreenSkillID).SkillType;
                fullscreenskill = SkillManager.GetMe().CreateSkill(this, troopMember.fullscreenSkillID, skillType);
            }
            yield return null;
        }

        /// <summary>
        /// hp_to is a 0..1 fraction. It first snaps both shader thresholds and HpSum to the
        /// previous target so a new animation starts from a settled bar, then stores the new target
        /// and the per-frame step.
        /// </summary>
        public void DisplayHp(float hp_to, bool is_animate)
        {
            Debug.Log("current hp_to : " + hp_to);
            if (this.transform.FindChild("Card").GetComponent<UITexture>().material.GetFloat("_Threshold") != hpTo
                || this.transform.FindChild("Card").GetComponent<UITexture>().material.GetFloat("_RedThreshold") != hpTo)
            {
                Debug.Log("set to hp_to : " + hp_to);
                this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_Threshold", hpTo);
                this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_RedThreshold", hpTo);
            }

            // Clamp to 0..1, then raise any value from 0.001 up to 0.1 to 0.1, so a small positive
            // remainder shows as at least 0.1; for example 0.05 becomes 0.1, while 0.0005 stays as
            // it is.
            if (hp_to >= 1.0)
            {
                hp_to = 1.0F;
            }
            if (hp_to <= 0.0)
            {
                hp_to = 0.0F;
            }
            if (hp_to <= 0.1F && hp_to >= 0.001F)
            {
                hp_to = 0.1F;
            }

            HpSum = hpTo;
            hpCur = hpTo;
            hpTo = hp_to;
            // An unchanged target returns here, so animate keeps its earlier value.
            if (hpTo - hpCur == 0.0)
            {
                return;
            }
            // The step is one 32nd of the distance, but at least 0.0005. Going from 1.0 to 0.6
            // gives dx = -0.0125, so the red bar takes about 32 frames; a move of 0.01 gives
            // 0.0003125, raised to 0.0005, so about 20 frames.
            if (hpTo - hpCur > 0)
            {
                dx = Mathf.Max(0.0005f, Mathf.Abs((hpTo - hpCur) / 32));
            }
            else
            {
                dx = -Mathf.Max(0.0005f, Mathf.Abs((hpTo - hpCur) / 32));
            }
            Debug.Log("dx" + dx);
            // animate is only updated when the target actually changes.
            animate = is_animate;
        }

        /// <summary>
        /// Writes only the number shown in the currentHP label; the bar thresholds are untouched.
        /// </summary>
        public void SetHPMember(int hp)
        {
            currentHP.GetComponent<UILabel>().text = hp.ToString();
        }
        /// <summary>
        /// ///////////////////////////生命值滚动
        /// </summary>
        void Update()
        {
            // Runs every frame; the second early return keeps it idle once both thresholds equal
            // hpTo.
            if (this.transform.FindChild("Card").GetComponent<UITexture>().material == null)
            {
                return;
            }
            if (this.transform.FindChild("Card").GetComponent<UITexture>().material.GetFloat("_Threshold") == hpTo &&
                this.transform.FindChild("Card").GetComponent<UITexture>().material.GetFloat("_RedThreshold") == hpTo)
            {
                return;
            }
            // _Threshold jumps straight to the target; only _RedThreshold trails behind.
            if (this.transform.FindChild("Card").GetComponent<UITexture>().material.GetFloat("_Threshold") != hpTo)
            {
                this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_Threshold", hpTo);
            }

            if (animate)
            {
                // An HpSum outside (0, 1] snaps to hpTo instead of stepping, so when the previous
                // target was 0 the red layer jumps rather than rising.
                if (HpSum > 0.0f && HpSum <= 1.0f)
                {
                    HpSum += dx;
                }
                else
                {
                    HpSum = hpTo;
                }
                this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_RedThreshold", HpSum);

                // Once within one step of the target, the red threshold is set exactly to hpTo, so
                // the equality test at the top of Update is reached and the animation stops.
                float diff = Mathf.Abs(this.transform.FindChild("Card").GetComponent<UITexture>().material.GetFloat("_RedThreshold") - hpTo);
                if (diff <= Mathf.Abs(dx))
                {
                    this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_RedThreshold", hpTo);
                }
            }
            else
            {
                this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_RedThreshold", hpTo);
            }
        }

        /// <summary>
        /// Restores hp to initHp, shows the card and refills the slot; hpTo, hpCur and HpSum return
        /// to 1.0, so the next DisplayHp animates from a full bar.
        /// </summary>
        public void Reset()
        {
            curHp = totalHp = troopMember.initHp;
            battleSlot.Reset();
            gameObject.SetActive(true);
            gameObject.GetComponent<CardLarge>().SetBattleCardTemplateID(cardID);
            Debug.Log("totalHp: " + totalHp);
            battleSlot.SetCurHp(totalHp, false);
            hpTo = 1.0F;
            hpCur = 1.0F;
            animate = false;
            HpSum = 1.0F;
            ResetPosition();
        }
        /// <summary>
        /// Reparents the card to the slot frame's parent and places it at the frame's x and y with
        /// z -5 and unit scale. It then writes the slotBg and slotName positions back to the values
        /// read before the card moved.
        /// </summary>
        public void ResetPosition()
        {
            float tweeneeFactor = 1.0F;

            float heightFactor = 1.0F;

            this.gameObject.transform.parent = battleSlot.slotFrame.transform.parent;

            Vector3 bagpos = new Vector3(0, 0, -5.0f);
            bagpos.x = battleSlot.slotFrame.transform.localPosition.x;
            bagpos.y = battleSlot.slotFrame.transform.localPosition.y;

            Vector3 framepos = Vector3.zero;
            framepos.x = battleSlot.slotFrame.transform.localPosition.x;
            framepos.y = battleSlot.slotFrame.transform.localPosition.y - 100 * tweeneeFactor + 12 * tweeneeFactor;

            Vector3 upos = battleSlot.slotBg.transform.localPosition;
            Vector3 npos = battleSlot.slotName.transform.localPosition;

            this.gameObject.transform.localScale = Vector3.one;
            this.gameObject.transform.localPosition = bagpos;

            battleSlot.slotName.transform.localPosition = npos;
            battleSlot.slotBg.transform.localPosition = upos;
        }

        /// <summary>
        /// curHp is taken from the attack bag first so that OnDoAttackComplete can check it for
        /// death. The skill is matched by id against commskill, volskill and fullscreenskill in
        /// that order; with no match the call logs and returns before buffs or flags change.
        /// </summary>
        public void DoAttack(ActionBag bag)
        {
            Debug.LogWarning("DoAttack(), SlotIndex: " + battleSlot.slotindex + ", skillID = " + bag.attackBag.skillID);
            curHp = bag.attackBag.curHp;

            Skill temp_skill = null;
            if (commskill != null && bag.attackBag.skillID == commskill.skillID)
            {
                Debug.Log("commskill-----");
                temp_skill = commskill;
            }
            else if (volskill != null && bag.attackBag.skillID == volskill.skillID)
            {
                Debug.Log("volskill-----");
                temp_skill = volskill;
            }
            else if (fullscreenskill != null && bag.attackBag.skillID == fullscreenskill.skillID)
            {
                temp_skill = fullscreenskill;
                Debug.Log("loverIdx = " + bag.attackBag.loverIdx);
                var loverCard = BattleCardManager.GetMe().FindCardBySlotIndex(bag.attackBag.loverIdx);
            }
            else
            {
                Debug.LogError("DoAttack(), card has no such skill, cardid = " + cardID + ", slot_index = " + battleSlot.slotindex + ", skillid = " + bag.attackBag.skillID);
            }

            if (temp_skill == null)
            {
                Debug.LogError("card has no such skill, can not play !");
                return;
            }

            // Buffs are synced to the attack bag, and those with LogicId 2 or 3 are shown before
            // the skill plays.
            UpdateBuff(bag.attackBag.attackBuffs);
            ShowBuffValue(true);

            // SetTarget decides whether there are targets. If there are, the attacker and every
            // target are flagged as in action; OnAttackEnd and OnHit clear these flags later.
            if (temp_skill.SetTarget(bag.behitMap))
            {
                inAttackAction = true;
                var targets = bag.behitMap.Keys;
                foreach (var target in targets)
                {
                    target.inBehitAction = true;
                }
                AnimateAttack(bag.attackBag.skillID,bag.behitMap);
                // A type 4 skill is not played here. It waits in DelaySkill for
                // OnDelayEffectBegin, after the move tween that AnimateAttack started.
                if (TableManager.GetSkillByID(bag.attackBag.skillID).SkillType != 4)
                {
                    temp_skill.Play(0);
                    Debug.Log("normal skill");
                }
                else
                {
                    DelaySkill = temp_skill;
                    Debug.Log("Action skill");
                }
            }
            else
            {
                // Without targets the attack finishes at once, so death and LogicId 1 buffs are
                // still handled.
                Debug.Log("temp_skill.SetTarget(), return false! no target card!");
                OnDoAttackComplete();
            }
        }
        /// <summary>
        /// Shows the LogicId 1 buffs, then kills the card if the hp taken from the attack bag is
        /// zero or below.
        /// </summary>
        public void OnDoAttackComplete()
        {
            ShowBuffValue(false);
            if (curHp <= 0)
            {
                OnDead();
            }
        }

        /// <summary>
        /// A lethal hit goes to OnDead and skips the buff sync, since OnDead already removes every
        /// buff.
        /// </summary>
        public void OnHit(BeHitBag bag)
        {
            Debug.LogWarning("OnHit(), SlotIndex: " + battleSlot.slotindex + ", TotalHP: "
                + totalHp + ", CurHp: " + bag.curHp + ", attackHp: " + bag.behitValue);
            inBehitAction = false;
            curHp = bag.curHp;
            if (bag.curHp <= 0)
            {
                OnDead();
                return;
            }

            UpdateBuff(bag.behitBuffs);
        }

        public void OnAttackEnd()
        {
            Debug.Log("inAttackAction");
            inAttackAction = false;
        }
        /// <summary>
        /// Hides the slot's hp bar, background and name, marks the card DEAD, destroys all buffs
        /// and hands the disappearance to CardBattle. It then plays the card-death sound at the
        /// player's acceleration.
        /// </summary>
        public void OnDead()
        {
            SetHpBarVisible(false);
            SetSlotBgVisible(false);
            SetSlotNameVisible(false);
            cardState = CardState.DEAD;

            RemoveAllBuff();

            Disapear();

            if (camp == BattleCamp.SELF)
            {
                SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.battle_carddie.ToString(), false, 0f, (float)Games.CharacterLogic.Obj_MyselfPlayer.GetMe().acceleration);
            }
            else
            {
                SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.battle_carddie.ToString(), false, 0f, (float)Games.CharacterLogic.Obj_MyselfPlayer.GetMe().acceleration);
            }
        }

        /// <summary>
        /// Only cards with a slot index below 6 revive. Reviving sets both thresholds and hpTo to
        /// 1.0 without changing curHp, so Update leaves the bar full.
        /// </summary>
        public void OnRevive()
        {
            if (battleSlot.slotindex < 6)
            {
                cardState = CardState.NORMAL;
                gameObject.GetComponent<CardLarge>().SetBattleCardTemplateID(cardID);
                this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_Threshold", 1.0f);
                this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_RedThreshold", 1.0f);
                hpTo = 1.0F;
                battleSlot.SetTotalHp(totalHp);
                gameObject.SetActive(true);

                RemoveAllBuff();
            }
        }

        //buff
        public void UpdateBuff(List<BuffInfo> infoes)
        {
            foreach (var tempInfo in infoes)
            {
                AddBuff(tempInfo);
            }

            // Removals are gathered first because removing from buffs inside its own foreach would
            // throw.
            List<Buff> needRemoveBuff = new List<Buff>();
            foreach (var tempbuff in buffs)
            {
                var tempInfo = infoes.Find(info => info.buf_id == tempbuff.buffID);
                if (tempInfo == null)
                {
                    needRemoveBuff.Add(tempbuff);
                }
            }
            foreach (var tempBuff in needRemoveBuff)
            {
                RemoveBuff(tempBuff);
            }
        }

        /// <summary>
        /// With before_att true, buffs with LogicId 2 or 3 are shown; with false, those with
        /// LogicId 1. Each shown buff also refreshes the slot's hp to curHp.
        /// </summary>
        void ShowBuffValue(bool before_att)
        {
            if (before_att)
            {
                foreach (var temp_buff in buffs)
                {
                    if (temp_buff.buffData.LogicId == 2 || temp_buff.buffData.LogicId == 3)
                    {
                        temp_buff.ShowBuffValue();
                        battleSlot.SetCurHp(curHp, true);
                    }
                }
            }
            else
            {
                foreach (var temp_buff in buffs)
                {
                    if (temp_buff.buffData.LogicId == 1)
                    {
                        temp_buff.ShowBuffValue();
                        battleSlot.SetCurHp(curHp, true);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps at most one buff per id. A known id only gets its value replaced; a new id is kept
        /// only if BuffManager returns a buff.
        /// </summary>
        public void AddBuff(BuffInfo info)
        {
            Buff temp_buff = buffs.Find(buf => buf.buffID == info.buf_id);
            if (temp_buff == null)
            {
                temp_buff = BuffManager.GetMe().CreateBuff(info.buf_id, info.buf_value, this);
                if (temp_buff != null)
                {
                    buffs.Add(temp_buff);
                    Debug.Log("add buff, buffid = " + info.buf_id + "buff valud = " + info.buf_value);
                }
            }
            else
            {
                temp_buff.buffValue = info.buf_value;
            }
        }
        /// <summary>
        /// Matches by reference, so a buff that is not in the list is neither removed nor
        /// destroyed.
        /// </summary>
        public void RemoveBuff(Buff bf)
        {
            Buff temp_buff = buffs.Find(buff => buff == bf);
            if (temp_buff != null)
            {
                buffs.Remove(bf);
                Debug.Log("remove buff, buffid = " + bf.buffID + "buff valud = " + bf.buffValue);
                BuffManager.GetMe().DestroyBuff(bf);
            }
        }

        /// <summary>
        /// Destroys each buff through BuffManager, then empties the list.
        /// </summary>
        public void RemoveAllBuff()
        {
            foreach (var each_buff in buffs)
            {
                BuffManager.GetMe().DestroyBuff(each_buff);
            }
            buffs.Clear();
        }

        /// <summary>
        /// A type 4 skill with exactly one target tweens the card over 0.3 s to the target slot's
        /// ATopPos if the target is on the SELF side, otherwise to ABottomPos. It plays
        /// CardJumpMove, then CardAttackMelee when the tween ends, and stores the target for the
        /// return tween. Type 4 with any other target count only logs; every other type plays
        /// CardAttackRange.
        /// </summary>
        public void AnimateAttack(int skillid, Dictionary<BattleCard, BeHitBag> beHitMap)
        {
            Debug.Log("current skill type: " + TableManager.GetSkillByID(skillid).SkillType);
            if (GetComponent<Animation>().isPlaying)
            {
                animation.Stop();
            }
            if (TableManager.GetSkillByID(skillid).SkillType == 0)
            {
                gameObject.GetComponent<Animation>().Play("CardAttackRange", PlayMode.StopAll);
            }
            else if (TableManager.GetSkillByID(skillid).SkillType == 4)
            {
                if (beHitMap.Count == 1)
                {
                    var targets = beHitMap.Keys;
                    foreach (var temp_card in targets)
                    {
                        curBeHitBattleCard = temp_card;
                        if (temp_card.battleSlot.camp == BattleCamp.SELF)
                        {
                            var tts = TweenTransform.Begin(gameObject, 0.3f, gameObject.transform.parent, temp_card.battleSlot.ATopPos.transform);
                            tts.onFinished = PlayActionAnimation;
                        }
                        else
                        {
                            var tts = TweenTransform.Begin(gameObject, 0.3f, gameObject.transform.parent, temp_card.battleSlot.ABottomPos.transform);
                            tts.onFinished = PlayActionAnimation;
                        }
                        gameObject.GetComponent<Animation>().Play("CardJumpMove");
                    }
                }
                else
                {
                    Debug.LogError("This is a single attack, multi-target don't be allowed!!! = " + skillid + "behitMapCount = " + beHitMap.Count + "000");
                    var targets = beHitMap.Keys;
                    foreach (var temp_card in targets)
                    {
                        Debug.Log("behitMap:" + temp_card.battleSlot.slotindex);
                        BeHitBag bag;
                        beHitMap.TryGetValue(temp_card, out bag);
                        Debug.Log("behitValue:" + bag.behitValue);
                    }
                }
                Debug.Log("Single Attack");
            }
            else
            {
                gameObject.GetComponent<Animation>().Play("CardAttackRange", PlayMode.StopAll);
                Debug.Log("Range Attack");
            }
        }

        /// <summary>
        /// Runs when the approach tween ends and starts the melee animation.
        /// </summary>
        private void PlayActionAnimation(UITweener curTweenTrans)
        {
            gameObject.GetComponent<Animation>().Play("CardAttackMelee", PlayMode.StopAll);
        }

        /// <summary>
        /// Tweens the card back from the anchor it moved to, chosen by the same camp test as in
        /// AnimateAttack. It needs curBeHitBattleCard, which only a single-target type 4 attack
        /// sets, and clears it afterwards.
        /// </summary>
        public void OnDelayActionCompleted()
        {
            if (curBeHitBattleCard.battleSlot.camp == BattleCamp.SELF)
            {
                var tts = TweenTransform.Begin(gameObject, 0.3f, curBeHitBattleCard.battleSlot.ATopPos.transform, gameObject.transform.parent);
            }
            else
            {
                var tts = TweenTransform.Begin(gameObject, 0.3f, curBeHitBattleCard.battleSlot.ABottomPos.transform, gameObject.transform.parent);
            }
            curBeHitBattleCard = null;
        }

        /// <summary>
        /// Plays the parked type 4 skill once; a second call finds DelaySkill null and does
        /// nothing.
        /// </summary>
        public void OnDelayEffectBegin()
        {
            if (DelaySkill != null)
            {
                DelaySkill.Play(0);
            }
            DelaySkill = null;
        }

        public void OnAnimateAttackCompleted(GameObject cardobj)
        {

        }

        /// <summary>
        /// The slot's hp is always updated. A positive behitValue, which ShowHitValue shows as a
        /// green +value, skips the damage animation; zero or negative plays the damage animation
        /// for the card's camp unless it is already playing.
        /// </summary>
        public void AnimateBeHit(BeHitBag bag)
        {
            battleSlot.SetCurHp(bag.curHp, true);
            if(bag.behitValue>0)
            {
                return;
            }

            if (camp == BattleCamp.SELF)
            {
                if (!gameObject.GetComponent<Animation>().IsPlaying("CardReceiveDamageSelf"))
                {
                    gameObject.GetComponent<Animation>().Play("CardReceiveDamageSelf", PlayMode.StopAll);
                   
                }
            }
            else
            {
                if (!gameObject.GetComponent<Animation>().IsPlaying("CardReceiveDamageOther"))
                {
                    gameObject.GetComponent<Animation>().Play("CardReceiveDamageOther", PlayMode.StopAll);
                   
                }
            }
        }

        public void OnAnimateBeHitCompleted(GameObject cardobj)
        {
        }

        /// <summary>
        /// Only puts the card back over its slot.
        /// </summary>
        public void StopAnimation()
        {
            if (gameObject != null)
            {
                ResetPosition();
            }
        }

        /// <summary>
        /// Spawns a floating number from BattleCardManager's text templates. Negative values use
        /// red text and keep their own minus sign, so -1000 shows as -1000; zero shows a green dot;
        /// positive values show a green +N. The number appears 70 units above the card at z -25,
        /// another 10 up when isBuff is set, and 1.5 times larger on a crit.
        /// </summary>
        public void ShowHitValue(BeHitBag bag, bool isBuff)
        {
            int attackhp = bag.behitValue;
            int hp = bag.curHp;
            bool isCrit = bag.isCrit;

            tk2dTextMesh valueText = null;
            if (attackhp < 0)
            {
                valueText = (tk2dTextMesh)Object.Instantiate(BattleCardManager.GetMe().redTextMesh);
                valueText.text = string.Empty + attackhp;
            }
            else if (attackhp == 0)
            {
                valueText = (tk2dTextMesh)Object.Instantiate(BattleCardManager.GetMe().greenTextMesh);
                valueText.text = ".";
            }
            else
            {
                valueText = (tk2dTextMesh)Object.Instantiate(BattleCardManager.GetMe().greenTextMesh);
                valueText.text = "+" + attackhp;
            }
            valueText.Commit();

            Vector3 valuePos = new Vector3(0.0f, 0.0f, -25.0f);
            valuePos.x = gameObject.transform.localPosition.x;
            valuePos.y = gameObject.transform.localPosition.y;
            if (isBuff)
            {
                valuePos.y += 10.0f;
            }

            valueText.transform.parent = battleSlot.slotFrame.transform.parent;
            valueText.transform.localPosition = valuePos + new Vector3(0, 70, 0);
            if (isCrit)
            {
                valueText.transform.localScale = Vector3.one * 1.5f;
            }
            else
            {
                valueText.transform.localScale = Vector3.one;
            }
            valueText.GetComponent<Animation>().Play();
        }

        public void SetHpBarVisible(bool isVisible)
        {
            battleSlot.SetHpBarVisible(isVisible);
        }

        public void SetSlotBgVisible(bool isVisible)
        {
            battleSlot.SetSlotBgVisible(isVisible);
        }

        public void SetSlotNameVisible(bool isVisible)
        {
            battleSlot.SetSlotNameVisible(isVisible);
        }

        public void Show()
        {
            gameObject.GetComponent<CardBattle>().Show();
        }


        /// <summary>
        /// Delegates the death visuals to CardBattle.OnDead.
        /// </summary>
        public void Disapear()
        {
            gameObject.GetComponent<CardBattle>().OnDead();

        }

        public void OnMoveForward()
        {
            gameObject.GetComponent<CardBattle>().OnMoveForawrd();
        }
        public void OnWaitingCmd()
        {
            gameObject.GetComponent<CardBattle>().OnWaitingCmd();
        }


        /// <summary>
        /// Rebinds the card to a new slot, hands it totalHp, shows curHp on the label and sets both
        /// thresholds to 1.0 without changing hpTo, so if hpTo is below 1.0 the next Update pulls
        /// the bar back toward it. It then repositions the card and passes the new slot index to
        /// DraggableCard.
        /// </summary>
        public void OnChangeSlot(BattleSlot slot)
        {
            battleSlot = slot;
            battleSlot.SetTotalHp(totalHp);
            SetHPMember(curHp);
            Debug.Log("battleSlot.SetTotalHp(totalHp);" + totalHp);
            this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_Threshold", 1.0f);
            this.transform.FindChild("Card").GetComponent<UITexture>().material.SetFloat("_RedThreshold", 1.0f);
            gameObject.SetActive(true);
            gameObject.GetComponent<CardLarge>().SetBattleCardTemplateID(cardID);
            ResetPosition();
            gameObject.GetComponent<DraggableCard>().OnChangeSlot(slot.slotindex);
        }

        /// <summary>
        /// Hides the slot visuals and frees buffs and skills; the GameObject itself stays in place.
        /// </summary>
        public void Destroy()
        {
            SetHpBarVisible(false);
            SetSlotBgVisible(false);
            SetSlotNameVisible(false);
            Debug.Log("Destroy(), curHp: " + curHp);
            RemoveAllBuff();
            SkillManager.GetMe().DestroySkill(commskill);
            SkillManager.GetMe().DestroySkill(volskill);
            SkillManager.GetMe().DestroySkill(fullscreenskill);
        }
    }
}
