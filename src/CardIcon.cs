using UnityEngine;
using GCGame.Table;
using Games.LogicObject;

/// <summary>
/// A card's small icon: head on "Icon", star frame on "Frame", and the level when one is given.
/// </summary>
public class CardIcon : MonoBehaviour
{
	public void SetCardTemplateID(int templateID, int level)
	{
		AtlasManager.Instance.setHeadByTempletID(transform.FindChild("Icon").GetComponent<UISprite>(), templateID);
		transform.FindChild("Frame").GetComponent<UISprite>().spriteName = UserCardItem.spriteSquareFrameName[TableManager.GetCardByID(templateID).Star];
		if (level > 0)
		{
			transform.FindChild("LabelLevel").GetComponent<UILabel>().text = level.ToString();
		}
	}
}
