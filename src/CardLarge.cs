using UnityEngine;
using GCGame.Table;
using Games.LogicObject;

/// <summary>
/// A card's large picture: body on the "Card" texture, star frame on "Frame", element on
/// "Attribute" over "AttributeBg"; outside battle also the name and the level when one is given.
/// </summary>
public class CardLarge : MonoBehaviour
{
	public void SetBattleCardTemplateID(int templateID)
	{
		Tab_Card card = TableManager.GetCardByID(templateID);
		AtlasManager.Instance.setBodyByTempletID(transform.FindChild("Card").GetComponent<UITexture>(), templateID);
		transform.FindChild("Frame").GetComponent<UISprite>().spriteName = UserCardItem.cardFrameName[card.Star];
		transform.FindChild("Attribute").GetComponent<UISprite>().spriteName = UserCardItem.elementTypeName[card.Element];
		transform.FindChild("AttributeBg").GetComponent<UISprite>().spriteName = UserCardItem.elementFrameName[card.Star];
	}

	public void SetCardTemplateID(int templateID, int level)
	{
		SetBattleCardTemplateID(templateID);
		transform.FindChild("LabelName").GetComponent<UILabel>().text = LanguageManger.GetWords(TableManager.GetAppearanceByID(TableManager.GetCardByID(templateID).Appearance).Name);
		if (level > 0)
		{
			transform.FindChild("LabelLevel").GetComponent<UILabel>().text = level.ToString();
		}
	}
}
