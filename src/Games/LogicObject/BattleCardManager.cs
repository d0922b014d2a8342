/*
 * Keeps track of the battle cards of both camps as one lazily created singleton. Callers assign
 * the slot arrays and battleCardPrefab before creating cards. CreateSelfCards and CreateOtherCards
 * instantiate one card per troop member and bind it to a slot. Self slots are indexed by slotIndex
 * directly, and the other camp's slots by slotIndex − 6. Most other methods apply one operation to
 * every card in one or both lists, look cards up, swap self cards between slots, or check the
 * cards against side state. OnDestroy tears the cards down and also calls OnDestroy on the skill
 * and buff singletons.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using GCGame.Table;
using Games.CharacterLogic;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Games.LogicObject
{
    public class BattleCardManager
    {
        public BattleCardManager()
        {
            selfCards = new List<BattleCard>();
            otherCards = new List<BattleCard>();
            CardSkillList = new List<int>();
        }

        private List<BattleCard> selfCards;
        private List<BattleCard> otherCards;
        /// <summary>
        /// The same list instance is handed to every card created here, so a change to it is seen
        /// by all cards.
        /// </summary>
        public List<int> CardSkillList;
        public BattleSlot[] selfSlots, otherSlots;
        public GameObject battleCardPrefab;
        public tk2dAnimatedSprite tomb;
        public tk2dTextMesh redTextMesh, greenTextMesh;

        /// <summary>
        /// OnDestroy clears fields but never resets mInstance, so GetMe keeps returning the same
        /// object afterwards.
        /// </summary>
        private static BattleCardManager mInstance = null;
        public static BattleCardManager GetMe()
        {
            if (mInstance == null)
            {
                mInstance = new BattleCardManager();
            }
            return mInstance;
        }

        /// <summary>
        /// Each card is destroyed before the list is cleared, so no entries are left pointing at
        /// destroyed cards.
        /// </summary>
        public void DestroyOtherCard()
        {
            foreach (var otherCard in otherCards)
            {
                otherCard.Destroy();
            }
            otherCards.Clear();
        }

        public void DestroySelfCard()
        {
            foreach (var selfCard in selfCards)
            {
                selfCard.Destroy();
            }
            selfCards.Clear();
        }

        public void CreateSelfCards(List<TroopMember> members)
        {
            foreach (var member in members)
            {
                // The prefab must carry a BattleCard component, since the result of GetComponent
                // is used without a check.
                GameObject go = UnityEngine.Object.Instantiate(battleCardPrefab) as GameObject;
                BattleCard card = go.GetComponent<BattleCard>();
                card.troopMember = member;
                card.skillList = CardSkillList;
                // slotIndex indexes selfSlots directly, so self members must use indices within
                // the array's length.
                card.battleSlot = selfSlots[member.slotIndex];
                card.camp = BattleCamp.SELF;
                // Called only after troopMember, skillList, battleSlot and camp have been
                // assigned.
                card.InitCradInfo();
                selfSlots[member.slotIndex].SetCard(card);
                selfCards.Add(card);
            }
        }

        public void CreateOtherCards(List<TroopMember> members)
        {
            foreach (var member in members)
            {
                GameObject go = UnityEngine.Object.Instantiate(battleCardPrefab) as GameObject;
                BattleCard card = go.GetComponent<BattleCard>();
                card.troopMember = member;
                card.skillList = CardSkillList;
                // Other-camp members use indices offset by 6: slotIndex 6 maps to otherSlots[0]
                // and 11 maps to otherSlots[5].
                card.battleSlot = otherSlots[member.slotIndex - 6];
                card.camp = BattleCamp.OTHER;
                card.InitCradInfo();
                otherSlots[member.slotIndex - 6].SetCard(card);
                otherCards.Add(card);
                // Unlike self cards, enemy cards are shown as soon as they are created.
                card.Show();
            }
        }

        public void ResetSelfCard()
        {
            foreach (var selfCard in selfCards)
            {
                selfCard.Reset();
            }
        }

        public void ResetSelfCardSkill()
        {
            foreach (var selfCard in selfCards)
            {
                selfCard.ResetSkill();
            }
        }

        public void ShowOtherCards()
        {

        }

        public void HideOtherCards()
        {

        }

        // 移动队伍
        public void MoveForwardSelfCard()
        {
            foreach (var selfCard in selfCards)
            {
                selfCard.OnMoveForward();
            }
        }

        public void StopMoveSelfCard()
        {
            foreach (var selfCard in selfCards)
            {
                selfCard.ResetPosition();
            }
        }

        /// <summary>
        /// Searches self cards first and then other cards, and returns the first matching guid, or
        /// null when there is none.
        /// </summary>
        public BattleCard FindCardByGUID(long guid)
        {
            foreach (var selfCard in selfCards)
            {
                if (selfCard.cardGuid == guid)
                {
                    return selfCard;
                }
            }
            foreach (var otherCard in otherCards)
            {
                if (otherCard.cardGuid == guid)
                {
                    return otherCard;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on the slot's own slotindex, not on a position in the list, and logs a warning
        /// before returning null.
        /// </summary>
        public BattleCard FindCardBySlotIndex(int index)
        {
            foreach (var selfCard in selfCards)
            {
                if (selfCard.battleSlot.slotindex == index)
                {
                    return selfCard;
                }
            }
            foreach (var otherCard in otherCards)
            {
                if (otherCard.battleSlot.slotindex == index)
                {
                    return otherCard;
                }
            }
            Debug.LogWarning("FindCardBySlotIndex(), index: " + index + " , is null");
            return null;
        }

        /// <summary>
        /// Only cards in the NORMAL state are updated on the self side; every card on the other
        /// side is updated.
        /// </summary>
        public void SetSelfHpBarVisible(bool isVisible)
        {
            foreach (var selfCard in selfCards)
            {
                if(selfCard.cardState == BattleCard.CardState.NORMAL)
                    selfCard.SetHpBarVisible(isVisible);
            }
        }

        public void SetOtherHpBarVisible(bool isVisible)
        {
            foreach (var otherCard in otherCards)
            {
                otherCard.SetHpBarVisible(isVisible);
            }
        }

        public void SetSelfSlotBgVisible(bool isVisible)
        {
            foreach (var selfCard in selfCards)
            {
                if(selfCard.cardState == BattleCard.CardState.NORMAL)
                    selfCard.SetSlotBgVisible(isVisible);
            }
        }

        public void SetOtherSlotBgVisible(bool isVisible)
        {
            foreach (var otherCard in otherCards)
            {
                otherCard.SetSlotBgVisible(isVisible);
            }
        }

        public void SetSelfSlotNameVisible(bool isVisible)
        {
            foreach (var selfCard in selfCards)
            {
                if(selfCard.cardState == BattleCard.CardState.NORMAL)
                    selfCard.SetSlotNameVisible(isVisible);
            }
        }

        public void SetOtherSlotNameVisible(bool isVisible)
        {
            foreach(var otherCard in otherCards)
            {
                otherCard.SetSlotNameVisible(isVisible);
            }
        }

        /// <summary>
        /// Self slots are changed through BattleSlot.SetSlotFrameVisible, while other slots have
        /// their slotFrame GameObject toggled directly.
        /// </summary>
        public void SetSlotFrameVisible(BattleCamp camp, bool isVisible)
        {
            if (camp == BattleCamp.SELF)
            {
                foreach (var selfSlot in selfSlots)
                {
                    if (isVisible)
                    {
                        selfSlot.SetSlotFrameVisible(true);
                    }
                    else
                    {
                        selfSlot.SetSlotFrameVisible(false);
                    }
                }
            }
            else
            {
                foreach (var otherSlot in otherSlots)
                {
                    if (isVisible)
                    {
                        otherSlot.slotFrame.gameObject.SetActive(true);
                    }
                    else
                    {
                        otherSlot.slotFrame.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each self card's state into the player's cardStates, indexed by slotindex: DEAD
        /// becomes 1 and any other state becomes 0.
        /// </summary>
        public void UpdateCardState()
        {
            foreach (var card in selfCards)
            {
                int state = 0; //  CardState.BATTLE
                if (card.cardState == BattleCard.CardState.DEAD)
                {
                    state = 1;  // CardState.DEAD
                }
                Obj_MyselfPlayer.GetMe().cardStates[card.battleSlot.slotindex] = state;
            }
        }

        public void DestrorySelfBuff()
        {
            foreach (var selfCard in selfCards)
            {
                selfCard.RemoveAllBuff();
            }
        }

        /// <summary>
        /// Swaps the self cards in two slots numbered 0–5; indices out of range, or two equal
        /// indices, do nothing. For example, srcPos 1 holding A and an empty tgtPos 4 leave A in
        /// slot 4 and slot 1 empty.
        /// </summary>
        public void OnCardPosChanged(int srcPos, int tgtPos)
        {
            if (srcPos < 0 || srcPos > 5)
            {
                return;
            }
            else if (tgtPos < 0 || tgtPos > 5)
            {
                return;
            }
            if (srcPos == tgtPos)
            {
                return;
            }
            // Both occupants are read before any change, so the swap works from the original
            // placement.
            BattleSlot slot1 = selfSlots[srcPos];
            BattleCard card1 = selfSlots[srcPos].card;
            BattleSlot slot2 = selfSlots[tgtPos];
            BattleCard card2 = selfSlots[tgtPos].card;
            card1.OnChangeSlot(slot2);
            slot2.OnChangeCard(card1);
            if (card2 != null)
            {
                card2.OnChangeSlot(slot1);
                slot1.OnChangeCard(card2);
            }
            else
            {
                slot1.OnChangeCard(null);
            }
        }

        /// <summary>
        /// Returns false for every guid.
        /// </summary>
        public bool IsCardDead(long guid)
        {
            return false;
        }

        /// <summary>
        /// Calls OnWaitingCmd on every self card, whatever its state.
        /// </summary>
        public void ShowSelfDeadCard()
        {
            foreach (var card in selfCards)
            {
                card.OnWaitingCmd();
            }
        }

        /// <summary>
        /// Each side counts as alive if any of its cards is NORMAL. The result is only logged; both
        /// sides alive or both dead is logged as an error.
        /// </summary>
        public void CheckAllCardState()
        {
            bool isSelfAlive = false;
            bool isOtherAlive = false;
            foreach (var card in selfCards)
            {
                if (card.cardState == BattleCard.CardState.NORMAL)
                {
                    isSelfAlive = true;
                    break;
                }
            }
            foreach (var card in otherCards)
            {
                if (card.cardState == BattleCard.CardState.NORMAL)
                {
                    isOtherAlive = true;
                    break;
                }
            }
            if (isSelfAlive && !isOtherAlive)
            {
                // 己方胜利
                Debug.Log("self card alive, other card dead !");
            }
            else if (!isSelfAlive && isOtherAlive)
            {
                // 对方胜利
                Debug.Log("self card dead, other card alive !");
            }
            else if (isSelfAlive && isOtherAlive)
            {
                Debug.LogError("self card alive, other card alive !");
            }
            else if (!isSelfAlive && !isOtherAlive)
            {
                Debug.LogError("self card dead, other card dead !");
            }
        }

        /// <summary>
        /// Pairs each self card with the member whose slotIndex equals the card's slotindex, then
        /// compares the member's state with the card state cast to int.
        /// </summary>
        public void CheckSelfCardData(List<TroopMember> members)
        {
            foreach (var selfCard in selfCards)
            {
                var card = selfCard;    // cant not use ref param's parameter
                var troopMember = members.Find((member) => { return member.slotIndex == card.battleSlot.slotindex; });
                if (troopMember != null)
                {
                    if (troopMember.state != (int)card.cardState)
                    {
                        Debug.LogError("CheckSelfCardData(), state change! slotindex = " + card.battleSlot.slotindex);
                    }
                }
                else
                {
                    Debug.LogError("CheckSelfCardData(), Can't find card in members!");
                }
            }
        }

        /// <summary>
        /// Cards are destroyed first, then the skill and buff managers. The scene references are
        /// nulled, but CardSkillList is left as it is.
        /// </summary>
        public void OnDestroy()
        {
            DestroySelfCard();
            DestroyOtherCard();
            SkillManager.GetMe().OnDestroy();
            BuffManager.GetMe().OnDestroy();

            selfSlots = null;
            otherSlots = null;
            battleCardPrefab = null;
            tomb = null;
            redTextMesh = null;
            greenTextMesh = null;
            Debug.Log("BattleCardManager.OnDestroy()");
        }

    }
}
