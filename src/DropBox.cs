using UnityEngine;

/// <summary>
/// The box a defeated enemy drops; setting its style shows it and counts it in the battle's top
/// bar as a card or an item.
/// </summary>
public class DropBox : MonoBehaviour
{
    public enum BoxStyle
    {
        Card,
        Item,
    }

    public UISprite boxSprite;

    private BoxStyle mStyle;

    public BoxStyle CurBoxStyle
    {
        get { return mStyle; }
        set
        {
            mStyle = value;
            BattleInfo info = GameObject.Find("BattleInfo").GetComponent<BattleInfo>();
            if (value == BoxStyle.Card)
            {
                boxSprite.spriteName = "renwuka";
                info.AddCard(1);
            }
            else
            {
                boxSprite.spriteName = "zhuangbeika";
                info.AddItem(1);
            }
        }
    }
}
