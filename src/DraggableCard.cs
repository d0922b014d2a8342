using UnityEngine;
using Games.LogicObject;

/// <summary>
/// Lets the player drag a living card of his side to another of his slots while the battle waits
/// for a command; dropped, it swaps with the card on the nearest slot. isDraged tells the click
/// that ends a drag apart from a tap.
/// </summary>
public class DraggableCard : MonoBehaviour
{
    public bool isDraged;

    private int slotIndex = -1;

    public void OnChangeSlot(int index)
    {
        slotIndex = index;
    }

    private bool CanDrag()
    {
        BattleCard card = GetComponent<BattleCard>();
        return FSMManager.Instance.getCurStateID == StateID.WAITINGCMD_STATE
            && card.camp == BattleCamp.SELF && card.cardState == BattleCard.CardState.NORMAL;
    }

    void OnDrag(Vector2 delta)
    {
        if (!CanDrag())
            return;
        isDraged = true;
        transform.localPosition = transform.localPosition + (Vector3)delta;
    }

    void OnPress(bool isPressed)
    {
        if (isPressed || !isDraged || !CanDrag())
            return;
        BattleCard card = GetComponent<BattleCard>();
        if (slotIndex < 0)
            slotIndex = card.battleSlot.slotindex;
        BattleSlot nearest = null;
        float best = float.MaxValue;
        foreach (BattleSlot slot in BattleCardManager.GetMe().selfSlots)
        {
            Vector3 d = slot.slotFrame.transform.localPosition - transform.localPosition;
            float dist = d.x * d.x + d.y * d.y;
            if (dist < best)
            {
                best = dist;
                nearest = slot;
            }
        }
        if (nearest == null || nearest.slotindex == slotIndex)
            card.ResetPosition();
        else
            BattleCardManager.GetMe().OnCardPosChanged(slotIndex, nearest.slotindex);
    }
}
