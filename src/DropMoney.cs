using UnityEngine;

/// <summary>
/// The coins a defeated enemy drops; setting the amount shows it and adds it to the battle's top
/// bar.
/// </summary>
public class DropMoney : MonoBehaviour
{
    public UILabel moneyLabel;

    private int mMoney;

    public int Money
    {
        get { return mMoney; }
        set
        {
            mMoney = value;
            moneyLabel.text = "+" + value;
            GameObject.Find("BattleInfo").GetComponent<BattleInfo>().AddMoney(value);
        }
    }
}
