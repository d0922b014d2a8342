/*
 * Fills a scroll view's UIGrid with a picture gallery of every card whose CardStyle is CARD_WJ
 * (0), four per row. Start numbers those cards from 1 and passes each one's Appearance value, name
 * and number to AddHeadIcon. The number picks a row, named after its first number, and a slot from
 * 1 to 4; a row is created when its slot-1 card arrives. Appearances missing from the player's
 * headIconList get a placeholder icon, no name and a zero-size collider, so only listed ones
 * respond to clicks. A click shows card info for the ID stored as the slot's name.
 */
using UnityEngine;
using System.Collections;
using Games.CharacterLogic;
using Games.LogicObject;
using GCGame.Table;
using card.net;
using System.Collections.Generic;

public class AllPictureShowController : MonoBehaviour {

	public GameObject mClipeView;

    enum CardType
    {
        CARD_WJ = 0,
        CARD_JSZB = 1,
        CARD_JYS = 2,
        CARD_ZB = 3,
    }

    private MainUILogic mainUILogic;

    void Start()
    {
        mainUILogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();

        ShowHeadIconInfo();
    }
    void Update()
    {

    }

    // 显示头像卡牌信息
    void ShowHeadIconInfo()
    {
        int mondenIndex = 0;
        Hashtable cardList = TableManager.GetCard();
        // Hashtable enumeration order is not by key, so which card lands in which slot follows the
        // table's internal order.
        foreach (DictionaryEntry entry in cardList)
        {
            Tab_Card info = (Tab_Card)entry.Value;
            int type = info.CardStyle;
            if (type == (int)CardType.CARD_WJ)
            {
                ++mondenIndex;
                int appearancId = info.Appearance;
                string cardName = info.Note;
                bool isWithBlack = false;
                // The owned check compares the card's Appearance value with the player's head icon
                // IDs.
                if (IsMyselfCard(appearancId))
                {
                    isWithBlack = false;
                }
                else
                {
                    isWithBlack = true;
                }

                // 增加卡牌到 Grid 里面
                AddHeadIcon(isWithBlack,appearancId, cardName, mondenIndex);
            }
        }
    }
    
    // 添加New 头像
    void AddHeadIcon(bool withBlack,int appricaceid, string cardName, int nIndex)
    {
        // Does nothing when the clip view has no UIGrid child.
        if (mClipeView.transform.FindChild("UIGrid"))
        {
            GameObject gridObject = mClipeView.transform.FindChild("UIGrid").gameObject;
            if (gridObject != null)
            {
                GameObject lineObject = null;
                // Maps the 1-based number to a row named after that row's first number, plus a
                // slot: 7 gives remainder 3, so row "5", slot 3; 8 gives remainder 0, so row "5",
                // slot 4.
                int remainder = nIndex % 4;
                int sequenceNumber = 0;
                switch (remainder)
                {
                    case 0:
                        {
                            sequenceNumber = nIndex - 3;
                            lineObject = gridObject.transform.FindChild(sequenceNumber.ToString()).gameObject;
                            ShowHeadIconByIndex(lineObject, 4, appricaceid, cardName, withBlack);
                            break;
                        }
                    case 1:
                        {
                            // 数值增加或者有变化则增加新行
                            if(gridObject.transform.FindChild(nIndex.ToString()))
                            {
                                lineObject = gridObject.transform.FindChild(nIndex.ToString()).gameObject;
                            }
                            else
                            {
                                // AddNewLine and InitNewLine find slots by their CardIcon1 to
                                // CardIcon4 names, so both run before ShowHeadIconByIndex renames
                                // a slot.
                                AddNewLine(gridObject, nIndex);
                                lineObject = gridObject.transform.FindChild(nIndex.ToString()).gameObject;
                                InitNewLine(lineObject);
                            }
                            ShowHeadIconByIndex(lineObject, 1, appricaceid, cardName, withBlack);
                            break;
                        }
                    case 2:
                        {
                            sequenceNumber = nIndex - 1;
                            lineObject = gridObject.transform.FindChild(sequenceNumber.ToString()).gameObject;
                            ShowHeadIconByIndex(lineObject, 2, appricaceid, cardName, withBlack);
                            break;
                        }
                    case 3:
                        {
                            sequenceNumber = nIndex - 2;
                            lineObject = gridObject.transform.FindChild(sequenceNumber.ToString()).gameObject;
                            ShowHeadIconByIndex(lineObject, 3, appricaceid, cardName, withBlack);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                
            }

        }
    }

	// 增加新行
	void AddNewLine(GameObject uiGrid,int nIndex)
	{
		// The row is named with its first card number, which AddHeadIcon uses to find it again for
		// slots 2 to 4; every slot gets the ShowHeroInfo click handler here, whether it later
		// shows a card or not.
		GameObject gridContent = ResourceManager.Instance.loadWidget("HeadItem");
        gridContent.transform.parent = uiGrid.transform;

        // Rows are spaced by collider height times the row number. With a height of 100, rows "1",
        // "5" and "9" sit at y -100, -200 and -300.
        gridContent.transform.localPosition = Vector3.zero + new Vector3(0, -gridContent.GetComponent<BoxCollider>().size.y * ((nIndex + 3) / 4), 0);
        gridContent.transform.localScale = Vector3.one;

        gridContent.name = nIndex.ToString();

        for (int i = 1; i <= 4; ++i)
        {
            string childItemName = "CardIcon" + i.ToString();
            if (gridContent.transform.FindChild(childItemName))
            {
                GameObject childItemObject = gridContent.transform.FindChild(childItemName).gameObject;
                if (childItemObject != null)
                {
                    UIEventListener.Get(childItemObject).onClick += ShowHeroInfo;
                }
            }
        }
	}

    //先将一排的Item隐藏，然后再根据所需的数量显示
    void InitNewLine(GameObject obj)
    {
        // Hides all four slots of a new row so that a last row with fewer than four cards shows
        // only the filled ones.
        if (obj == null)
        {
            return;
        }

        for (int i = 1; i <= 4; ++i)
        {
            string childItemName = "CardIcon" + i.ToString();
            if (obj.transform.FindChild(childItemName))
            {
                GameObject childItemObject = obj.transform.FindChild(childItemName).gameObject;
                if (childItemObject != null)
                {
                    childItemObject.gameObject.SetActive(false);
                }
            }
        }
    }

    // 根据索引显示头像信息
    void ShowHeadIconByIndex(GameObject obj, int index, int cardid, string cardLabelName, bool withBlack)
    {
        if (obj == null)
        {
            return;
        }
		
		// Shows the slot with a 60 by 60 collider, renames it to the given ID, and sets its head
		// icon and frame from that ID's Star in the card table. For a card the player lacks, it
		// swaps in a placeholder icon, hides the name and its sprite, and shrinks the collider to
		// zero so clicks miss it.
		int tempIndex = index;
        string childItemName = "CardIcon" + tempIndex.ToString();
        if (obj.transform.FindChild(childItemName))
        {
            GameObject childItemObject = obj.transform.FindChild(childItemName).gameObject;
            UISprite monbanren = childItemObject.transform.FindChild("Sprite (cao_1)").GetComponent<UISprite>();
            UILabel cardLabel = childItemObject.transform.FindChild("LabelName").GetComponent<UILabel>();
            if(childItemObject != null)
            {
                childItemObject.gameObject.SetActive(true);
                monbanren.gameObject.SetActive(true);
                cardLabel.gameObject.SetActive(true);
                childItemObject.GetComponent<BoxCollider>().size = new Vector2(60, 60);
                // ShowHeroInfo parses this name back to an int, so the slot's name must stay the
                // numeric ID.
                childItemObject.transform.name = cardid.ToString();
                UISprite icon = childItemObject.transform.FindChild("Icon").GetComponent<UISprite>();
                AtlasManager.Instance.setHeadByTempletID(icon, cardid);
                icon.MakePixelPerfect();
                
                UISprite frame = childItemObject.transform.FindChild("Frame").GetComponent<UISprite>();
                frame.spriteName = UserCardItem.spriteSquareFrameName[TableManager.GetCardByID(cardid).Star];
                frame.gameObject.SetActive(false);
                frame.gameObject.SetActive(true);

                cardLabel.text = cardLabelName;

                if (withBlack)
                {
                    AtlasManager.Instance.setHeadName(icon, "9999_icon_unknow");
                    icon.MakePixelPerfect();
                    cardLabel.gameObject.SetActive(false);
                    monbanren.gameObject.SetActive(false);
                    childItemObject.GetComponent<BoxCollider>().size = new Vector2(0, 0);
                }
            }
        }
    }

    // 根据临时ID获取真实ID
    long GetCardName(int id)
    {
        // Returns the cardID of the first bag card whose templateID equals id, or id itself when
        // none matches; for example 1001 with no such card returns 1001.
        long resultId = id;
        List<UserCardItem> cardList = Obj_MyselfPlayer.GetMe().cardBagList;
        foreach (UserCardItem info in cardList)
        {
            if (id == info.templateID)
            {
                resultId = info.cardID;
                break;
            }
        }
        return resultId;
    }

    // 是需可显示卡牌
    bool IsMyselfCard(int cardId)
    {
        // Linear search of headIconList; an empty list makes every card show as unknown.
        bool result = false;
        for (int i = 0; i < Obj_MyselfPlayer.GetMe().headIconList.Count; ++i)
        {
            if (cardId == Obj_MyselfPlayer.GetMe().headIconList[i])
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Reads the card ID back from the slot's name set in ShowHeadIconByIndex and passes -1 as the
    /// first argument.
    /// </summary>
    public void ShowHeroInfo(GameObject selectedItem)
    {
        Debug.Log("ShowHeroInfo = " + long.Parse(selectedItem.transform.name));
        TipsManager.showCardInfoMessage(-1, int.Parse(selectedItem.transform.name));
    }
}
