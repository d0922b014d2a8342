/*
 * Builds the fate-combination list for one card template. Start works out which template to show
 * and the template IDs of the five team slots, then looks up that card's fate group. It
 * instantiates one CombinationItem widget under fateGrid per fate entry. Each widget shows up to
 * four required cards, grayed unless the card is in the current team, plus a description built
 * from the card names and the attack, defense and HP percentage bonuses. The list is built once in
 * Start, so selectTempleteID must be set before the object first activates.
 */
using UnityEngine;

public class CombinationController : MonoBehaviour {

	public GameObject fateGrid;
	public UILabel labelTitle;

	public GameObject cardInfo { get; set;}

	private string CombinationItem = "CombinationItem";
	private int fategroupIndex = -1;
	/// <summary>
	/// Template IDs of the five team slots, in team order; -1 marks an empty slot or one whose GUID
	/// matched no card in the bag.
	/// </summary>
	private int[] cardTempleteID = {-1,-1,-1,-1,-1};
	/// <summary>
	/// -1 means no template was passed in; Start then derives it from the player's selectedCardID,
	/// and if it is still -1 afterwards nothing is displayed.
	/// </summary>
	public int selectTempleteID = -1;

	void Start () {

		bool selectCardInTeam = false;

		// When no template was passed in, the selected card's template is found during the bag
		// scan; that scan runs only for occupied team slots, so with an all-empty team the value
		// stays -1.
		if (selectTempleteID == -1) {
			for (int i = 0; i < 5; i++)
			{
				Debug.Log(i + ":");
				long memberGUID = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray[i];
				if (memberGUID != -1)
				{
					//寻找匹配的GUID
					foreach(Games.LogicObject.UserCardItem item in Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList)
					{
						
						if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID == item.cardID)
						{
							selectTempleteID = item.templateID;
						}

						if(item.cardID == memberGUID)
						{
							cardTempleteID[i] = item.templateID;
							
							
						}
					}

					if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID == memberGUID)
					{
						selectCardInTeam = true;
					}

				}
				else
				{
					cardTempleteID[i] = -1;
				}
				Debug.Log("guid:" + memberGUID);
				Debug.Log("templeID:" + cardTempleteID[i]);
			}
		} 
		else 
		{
			for (int i = 0; i < 5; i++)
			{
				Debug.Log(i + ":");
				long memberGUID = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray[i];
				if (memberGUID != -1)
				{
					//寻找匹配的GUID
					foreach(Games.LogicObject.UserCardItem item in Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList)
					{
						
						
						if(item.cardID == memberGUID)
						{
							cardTempleteID[i] = item.templateID;
							
							
						}
					}

					if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID != -1 && Games.CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID == memberGUID)
					{
						selectCardInTeam = true;
					}
				}
				else
				{
					cardTempleteID[i] = -1;
				}
				Debug.Log("guid:" + memberGUID);
				Debug.Log("templeID:" + cardTempleteID[i]);
			}
		}

		if (selectTempleteID == -1) 
		{
			Debug.LogError ("select card id is null!!!!!!!");
			return;
		}

		fategroupIndex = GCGame.Table.TableManager.GetCardByID(selectTempleteID).Fategroup;

		GCGame.Table.Tab_Fategroup tabFategroup = GCGame.Table.TableManager.GetFategroupByID(fategroupIndex);
		// A fate group holds up to five fate indices; -1 marks an unused entry and produces no
		// widget.
		for (int j = 0; j != 5; ++j)
		{
			int fateIndex = tabFategroup.GetFateIndexbyIndex(j);
			if(fateIndex != -1)
			{
				Debug.Log("fateindex: " + fateIndex);
				GCGame.Table.Tab_Yuan tabYuan =  GCGame.Table.TableManager.GetYuanByID(fateIndex);
				GameObject combinationItem =  ResourceManager.Instance.loadWidget(CombinationItem);

				combinationItem.transform.parent = fateGrid.transform;
				combinationItem.transform.localPosition = new Vector3(0,0,-3);
				combinationItem.transform.localScale = Vector3.one;
				// first counts the filled card slots, so the widget's children named "0", "1", ...
				// are used in order with no gap even when an earlier Yuan position is -1.
				int first = 0;
				string str = "与";
				bool all = true;//分别用于检测全部卡牌正常及加成属性正常
				for(int k = 0; k != 4; ++k)
				{
					bool contained = false;
					int cardid = tabYuan.GetCardIdbyIndex(k);

					if(cardid != -1)
					{
						// If the selected card is not in the team, contained stays false for every
						// card, so all cards are grayed and the combination shows as inactive.
						if(selectCardInTeam)
						{
							//根据5个卡牌的templeteID验证需要的卡牌是否在队伍中
							for (int num = 0; num != 5; ++num)
							{
								if(cardTempleteID[num] == cardid)
								{
									contained = true;
									break;
								}
							}
						}

						GameObject cardItem =  combinationItem.transform.FindChild(first.ToString()).gameObject;

						cardItem.SetActive(true);

						UISprite frame =  cardItem.transform.FindChild("Frame").GetComponent<UISprite>();
						frame.spriteName = Games.LogicObject.UserCardItem.spriteSquareFrameName[GCGame.Table.TableManager.GetCardByID(cardid).Star];

                        UISprite face = cardItem.transform.FindChild("Icon").GetComponent<UISprite>();
                        AtlasManager.Instance.setHeadByTempletID(face, cardid);

						string cardname =  Games.LogicObject.LanguageManger.GetWords(GCGame.Table.TableManager.GetAppearanceByID(GCGame.Table.TableManager.GetCardByID(cardid).Appearance).Name);
						str += "<"+ cardname +">";
						
						++first;
						// Example: a Yuan needing cards A and B with only A in the team grays B
						// and sets all to false, so the labels below use white instead of the
						// highlight color.
						if(!contained)
						{
							all = false;
							frame.color = Color.gray;
							face.color = Color.gray;
						}
						else
						{
							frame.color = Color.white;
							face.color = Color.white;
						}
					}
				}
				str += "齐上战场";
				UILabel name = combinationItem.transform.FindChild("LabelName").GetComponent<UILabel>();
				UILabel dis  = combinationItem.transform.FindChild("LabelDis").GetComponent<UILabel>();
				UILabel con  = combinationItem.transform.FindChild("LabelContent").GetComponent<UILabel>();

				int gongji = tabYuan.Gongji;
				int fangyu = tabYuan.Fangyu;
				int xue    = tabYuan.Xue;
				if(gongji != 0)
				{
					str = str + "攻击力增加" + gongji + "% ";
				}
				if(fangyu != 0)
				{
					str = str + "防御力增加" + fangyu + "% ";
				}
				if(xue != 0)
				{
					str = str + "血上限增加" + xue + "% ";
				}
				
				// all stays true only when every listed card was found, which includes a Yuan that
				// lists no cards; the bracketed hex prefix is an NGUI color tag.
				if(all)
				{
					name.text = "[ff9900]"+Games.LogicObject.LanguageManger.GetWords(tabYuan.DisplayNameId);
					dis.text = "[ff9900]"+Games.LogicObject.LanguageManger.GetWords(tabYuan.DisplayDisId);
					con.text = "[ff9900]" + str;
				}
				else
				{
					name.text = "[ffffff]"+Games.LogicObject.LanguageManger.GetWords(tabYuan.DisplayNameId);
					dis.text = "[ffffff]"+Games.LogicObject.LanguageManger.GetWords(tabYuan.DisplayDisId);
					con.text = "[ffffff]" + str;
				}

			}
		}
		Debug.Log("Yuan display finished!");
	}

	/// <summary>
	/// cardInfo is assigned from outside through its property; this panel hides itself after
	/// showing it.
	/// </summary>
	void OnHeroInfoClick()
	{
		cardInfo.SetActive(true);
		gameObject.SetActive(false);
	}
	
	void Update()
	{
	}

}
