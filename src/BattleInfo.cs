/*
 * Keeps running totals of dropped cards, items and money. Every change rewrites all three labels,
 * so each label must be set before any call, and Rest zeroes the totals.
 */
using UnityEngine;

/// <summary>
/// The battle's top bar: cards, items and money dropped so far.
/// </summary>
public class BattleInfo : MonoBehaviour
{
    public UILabel cardLabel;
    public UILabel itemLabel;
    public UILabel moneyLabel;

    private int cardCount;
    private int itemCount;
    private int money;

    public void Rest()
    {
        cardCount = 0;
        itemCount = 0;
        money = 0;
        Show();
    }

    public void AddCard(int n)
    {
        cardCount += n;
        Show();
    }

    public void AddItem(int n)
    {
        itemCount += n;
        Show();
    }

    public void AddMoney(int amount)
    {
        money += amount;
        Show();
    }

    private void Show()
    {
        cardLabel.text = cardCount.ToString();
        itemLabel.text = itemCount.ToString();
        moneyLabel.text = money.ToString();
    }
}
