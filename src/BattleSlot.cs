using UnityEngine;
using GCGame.Table;
using Games.LogicObject;

/// <summary>
/// One card position of the battle field (slotindex 0-5 the player's side, 6-11 the enemy's):
/// the card on it, its frame, background, name, HP bar and number, and the anchors an attacker
/// jumps to (ATopPos for targets on the player's side, ABottomPos for the others).
/// </summary>
public class BattleSlot : MonoBehaviour
{
    private const float HP_BAR_SPEED = 1.0f;

    public int slotindex;
    public BattleCamp camp;
    public GameObject slotFrame;
    public GameObject slotBg;
    public GameObject slotName;
    public GameObject ATopPos;
    public GameObject ABottomPos;
    public UISlider hpBar;
    public UILabel hpLabel;

    private BattleCard mCard;
    private int totalHp;
    private float hpTo = 1f;

    public BattleCard card
    {
        get { return mCard; }
    }

    public void SetCard(BattleCard battleCard)
    {
        OnChangeCard(battleCard);
    }

    /// <summary>
    /// The slot takes the card's camp and shows its name; null empties the slot.
    /// </summary>
    public void OnChangeCard(BattleCard battleCard)
    {
        mCard = battleCard;
        if (battleCard == null)
            return;
        camp = battleCard.camp;
        Tab_Card row = TableManager.GetCardByID(battleCard.cardID);
        slotName.GetComponent<UILabel>().text = row == null ? string.Empty : LanguageManger.GetWords(TableManager.GetAppearanceByID(row.Appearance).Name);
    }

    public void SetTotalHp(int hp)
    {
        totalHp = hp;
        SetCurHp(hp, false);
    }

    public void Reset()
    {
        SetCurHp(totalHp, false);
    }

    /// <summary>
    /// With animate the bar slides to the new value, otherwise it jumps there.
    /// </summary>
    public void SetCurHp(int hp, bool animate)
    {
        if (hp < 0)
            hp = 0;
        hpLabel.text = hp.ToString();
        hpTo = totalHp > 0 ? Mathf.Clamp01((float)hp / totalHp) : 0f;
        if (!animate)
            hpBar.sliderValue = hpTo;
    }

    void Update()
    {
        float step = HP_BAR_SPEED * Time.deltaTime;
        if (Mathf.Abs(hpBar.sliderValue - hpTo) <= step)
            hpBar.sliderValue = hpTo;
        else
            hpBar.sliderValue += hpTo > hpBar.sliderValue ? step : -step;
    }

    public void SetHpBarVisible(bool isVisible)
    {
        hpBar.gameObject.SetActive(isVisible);
        hpLabel.gameObject.SetActive(isVisible);
    }

    public void SetSlotBgVisible(bool isVisible)
    {
        slotBg.SetActive(isVisible);
    }

    public void SetSlotNameVisible(bool isVisible)
    {
        slotName.SetActive(isVisible);
    }

    public void SetSlotFrameVisible(bool isVisible)
    {
        slotFrame.SetActive(isVisible);
    }
}
