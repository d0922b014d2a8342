using UnityEngine;
using GCGame.Table;
using Games.LogicObject;

/// <summary>
/// Short info popup of a card template: head, star frame, name, its special skill and leader
/// skill. A tap on it closes it; a template not in the card table shows nothing.
/// </summary>
public class SimpleInfoTips : MonoBehaviour
{
	public int cardTempleID;

	void Start()
	{
		UIEventListener.Get(gameObject).onClick = OnClose;
		Tab_Card card = TableManager.GetCardByID(cardTempleID);
		if (card == null)
		{
			return;
		}
		AtlasManager.Instance.setHeadByTempletID(transform.FindChild("Icon").GetComponent<UISprite>(), cardTempleID);
		transform.FindChild("Frame").GetComponent<UISprite>().spriteName = UserCardItem.spriteSquareFrameName[card.Star];
		transform.FindChild("LabelName").GetComponent<UILabel>().text = LanguageManger.GetWords(TableManager.GetAppearanceByID(card.Appearance).Name);
		Tab_Skill skill = TableManager.GetSkillByID(card.SkillVol);
		UILabel skillLabel = transform.FindChild("LabelSkill").GetComponent<UILabel>();
		skillLabel.text = string.Empty;
		if (skill != null)
		{
			Tab_SkillDisplay display = TableManager.GetSkillDisplayByID(skill.Effect);
			skillLabel.text = LanguageManger.GetWords(display.Name) + "\n" + LanguageManger.GetWords(display.Describe);
		}
		Tab_Leaderskill leader = TableManager.GetLeaderskillByID(card.SkillLeader);
		transform.FindChild("LabelLeaderSkill").GetComponent<UILabel>().text = leader != null ? LanguageManger.GetWords(leader.Name) : "无";
	}

	private void OnClose(GameObject button)
	{
		Destroy(gameObject);
	}
}
