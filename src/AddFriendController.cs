/*
 * Manages the friend panel: incoming friend requests, search by player ID and sending an add
 * request. Enabling the panel fetches the mail list, and its callback keeps mails of type 2 as
 * requests and rebuilds one row per request. Each row is named with its mail ID so the agree,
 * reject and card-icon handlers can find the mail from the clicked button's parent. Answering a
 * request fetches the list again, which rebuilds the rows. A search replaces the rows with one
 * result row built from the player's friendSearchResult, and that row's add button and card icon
 * act on that stored result.
 */
using UnityEngine;
using card.PlayerAccount;
using card.net;

using System.Collections.Generic;
using Games.LogicObject;
using Games.CharacterLogic;

public class AddFriendController : MonoBehaviour {
    const int eachPageNum = 20;

    List<MailInfo> requestList = new List<MailInfo>();
    //显示组件
    public GameObject gridFriend;
    public UILabel labelFriendValue;
    public UILabel labelPage;
    public UILabel labelIDValue;

    private int requestNum;
    private int requestMax;

    private MainUILogic mainLogic;

    private int allPage = 1;
    private int curPage = 1;

    /// <summary>
    /// Every row spawned into the grid, from either the request list or a search; clearItems
    /// destroys them all and empties the list.
    /// </summary>
    List<GameObject> items = new List<GameObject>();

    // Use this for initialization
    void Awake()
    {
    }

    /// <summary>
    /// mainLogic is looked up here, so friendAddDone and OnFriendPageClick rely on the panel having
    /// been enabled at least once.
    /// </summary>
    void OnEnable()
    {
        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();

        NetworkSender.Instance().getMailList(UpdateRequestListDone);
    }

    void OnDisable()
    {
        clearItems();
    }

    void Start()
    {
    }

    public void clearItems()
    {
        //清除所有使用过的好友列表子项
        foreach (GameObject item in items)
        {
            Destroy(item);
        }

        items.Clear();
    }

    /// <summary>
    /// Assumes the grid is already empty; its only caller runs clearItems first, otherwise rows
    /// would be duplicated.
    /// </summary>
    public void showWindows()
    {
        Debug.Log("showWindow");

        labelIDValue.text = PlayerAccountManager.Instance().AccountID;

        //释放所有的列表子项
        for (int i = 0; i < requestList.Count; i++)
        {
            //得到列表子项的contentview追加到gird组件下
            GameObject content = ResourceManager.Instance.loadWidget("FriendRequestItem");
            content.transform.parent = gridFriend.transform;
            content.transform.localPosition = new Vector3(0, 0, -1);
            content.transform.localScale = new Vector3(1, 1, 1);

            // The row name is the mail ID as text; the agree, reject and card-icon handlers
            // compare it with the clicked child's parent name.
            content.name = requestList[i].mailID.ToString();

            UILabel name = content.transform.FindChild("LabelName").GetComponent<UILabel>();
            name.text = requestList[i].source;

            UILabel labelLevelValue = content.transform.FindChild("LabelLevel").GetComponent<UILabel>();
            labelLevelValue.text = requestList[i].level.ToString();

            UISprite head = content.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
            // The head icon comes from the card with icon_id, while the frame, element and card
            // info use cardTempleId. The click handlers are attached only inside this branch, so a
            // row whose icon_id has no card row shows its labels but responds to no clicks.
            if (GCGame.Table.TableManager.GetCardByID(requestList[i].icon_id) != null)
            {
                string headString = GCGame.Table.TableManager.GetAppearanceByID(GCGame.Table.TableManager.GetCardByID(requestList[i].icon_id).Appearance).HeadIcon;
                AtlasManager.Instance.setHeadName(head, headString);

                UISprite frame = content.transform.FindChild("CardIcon/Frame").GetComponent<UISprite>();
                // Star and Element index straight into the UserCardItem name arrays, so the table
                // values must lie within those arrays.
                frame.spriteName = UserCardItem.spriteSquareFrameName[GCGame.Table.TableManager.GetCardByID(requestList[i].cardTempleId).Star];

                UISprite attributeBg = content.transform.FindChild("AttributeBg").GetComponent<UISprite>();
                attributeBg.spriteName = UserCardItem.elementFrameName[GCGame.Table.TableManager.GetCardByID(requestList[i].cardTempleId).Star];

                UISprite attribute = content.transform.FindChild("Attribute").GetComponent<UISprite>();
                attribute.spriteName = UserCardItem.elementTypeName[GCGame.Table.TableManager.GetCardByID(requestList[i].cardTempleId).Element];

                UIEventListener.Get(content.transform.FindChild("CardIcon").gameObject).onClick += ShowRequestCardInfo;

                UIEventListener.Get(content.transform.FindChild("agree").gameObject).onClick += AgreeFriendRequests;
                UIEventListener.Get(content.transform.FindChild("reject").gameObject).onClick += RejectFriendRequests;
            }

            UILabel levelValue = content.transform.FindChild("CardIcon/LabelLevel").GetComponent<UILabel>();
            levelValue.text = requestList[i].cardLevel.ToString();

            items.Add(content);
        }

        //该玩家的好友请求列表已满
        if (Obj_MyselfPlayer.GetMe().friendMailIsFull == 1)
        {
            TipsManager.showMessageByID(53);
        }

        gridFriend.GetComponent<UIGrid>().repositionNow = true;
        // The count comes from UpdateRequestListDone and the limit is printed as a fixed 20, so 3
        // requests show as 3/20.
        labelFriendValue.text = Obj_MyselfPlayer.GetMe().FriendRequestListCount + "/" + 20;
    }

    // 同意好友请求
    void AgreeFriendRequests(GameObject item)
    {
        // The loop does not stop at a match, so every request with the clicked mail ID is answered
        // with result 1; RejectFriendRequests does the same with 2.
        foreach (MailInfo mailItem in requestList)
        {
            if (mailItem.mailID.ToString() == item.transform.parent.name)
            {
                NetworkSender.Instance().sendFriendApplyResult(RestartWindow, mailItem.mailID, 1);
            }
        }
    }

    // 拒绝好友请求
    void RejectFriendRequests(GameObject item)
    {
        foreach (MailInfo mailItem in requestList)
        {
            if (mailItem.mailID.ToString() == item.transform.parent.name)
            {
                NetworkSender.Instance().sendFriendApplyResult(RestartWindow, mailItem.mailID, 2);
            }
        }
    }

    /// <summary>
    /// Runs whatever isSuccess is: the main controller refreshes user info and the mail list is
    /// fetched again, and its callback rebuilds the rows.
    /// </summary>
    public void RestartWindow(bool isSuccess)
    {
        GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");

        NetworkSender.Instance().getMailList(UpdateRequestListDone); 
    }

    void ShowRequestCardInfo(GameObject item)
    {
        foreach (MailInfo mailItem in requestList)
        {
            // Here the row name is parsed as a long; rows made by showWindows carry numeric mail
            // IDs, so the parse succeeds for them.
            if (mailItem.mailID == long.Parse(item.transform.parent.name))
            {
                UserCardItem tempCardItem = new UserCardItem();
                tempCardItem.cardID = mailItem.cardId;
                tempCardItem.addQualityAtt = mailItem.attackTimes;
                tempCardItem.addQualityHp = mailItem.hpTimes;
                tempCardItem.level = mailItem.cardLevel;
                tempCardItem.quality = GCGame.Table.TableManager.GetCardByID(mailItem.cardTempleId).Star;
                tempCardItem.skillLevel = mailItem.skillLevel;
                tempCardItem.templateID = mailItem.cardTempleId;

                TipsManager.showCardInfoMessage(tempCardItem);
                break;
            }
        }
    }

    /// <summary>
    /// Runs whatever bSuccess is. Keeps only mails of type 2 from the player's mail list and stores
    /// their count; for mail types 1, 2, 2, 3 the request list holds two mails and
    /// FriendRequestListCount becomes 2.
    /// </summary>
    public void UpdateRequestListDone(bool bSuccess)
    {
        requestList.Clear();
        clearItems();

        int cunt = 0;
        for (int i = 0; i < Obj_MyselfPlayer.GetMe().mailList.Count; i++)
        {
            if (Obj_MyselfPlayer.GetMe().mailList[i].mailType == 2)
            {
                requestList.Add(Obj_MyselfPlayer.GetMe().mailList[i]);

                cunt++;
            }
        }

        Obj_MyselfPlayer.GetMe().FriendRequestListCount = cunt;

        showWindows();
    }

    /// <summary>
    /// Counts the button press, then checks the Input child's text in order: empty gives tip 48,
    /// the player's own account ID gives tip 49, any text with a colon is sent as a GM command, and
    /// anything else must be a friend ID.
    /// </summary>
    void OnSerachFriendClick()
    {
        PlayerPrefsX.StatisticsIncrease("Btn" + (int)(HelpGettedInfo.HELPGETTED_SEARCH_FRIEND));

        // 判断是不是GM发命令;
        UIInput inputObj = transform.FindChild("Input").GetComponent<UIInput>();

        if (inputObj.text == string.Empty)
        {
            //搜索对象信息为空
            TipsManager.showMessageByID(48);
            return;
        }

        if (inputObj.text == PlayerAccountManager.Instance().AccountID)
        {
            //不能搜索自己
            TipsManager.showMessageByID(49);
            return;
        }

        if (inputObj.text.Contains(":"))
        {
            // 如果有 : 说明发了 GM 命令
            NetworkSender.Instance().GMCommand(GMCommandDone, inputObj.text);
        }
        else
        {
            //好友id为不符合要求的格式
            long friendID;
            // CompID rejects any non-digit, such as "12a" or "-5"; TryParse then catches digit
            // strings too long for a long, such as twenty nines.
            if (!CompID(inputObj.text) || !long.TryParse(inputObj.text, out friendID))
            {
                TipsManager.showMessageByID(50);
                return;
            }
            NetworkSender.Instance().SearchFriendsList(SearchFriendDone, friendID);
        }
    }

    // 判断字符串中的每个字符是否为数字
    bool CompID(string playerID)
    {
        // Checks each character against the range '0' to '9', so signs, spaces and other digit
        // scripts fail; an empty string returns true, but the caller has already rejected empty
        // input.
        int length = playerID.Length;
        for (int i = 0; i < length; ++i)
        {
            if (playerID[i] > '9' || playerID[i] < '0')
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Runs whatever isSuccess is and replaces all rows with a single result row built from
    /// friendSearchResult; the row is named with the result's guid.
    /// </summary>
    public void SearchFriendDone(bool isSuccess)
    {
        clearItems();

        ///释放新的列表
        GameObject content = ResourceManager.Instance.loadWidget("FriendAddItem");
        content.transform.parent = gridFriend.transform;
        content.transform.localPosition = new Vector3(0, 0, -2);
        content.transform.localScale = new Vector3(1, 1, 1);
        content.name = Obj_MyselfPlayer.GetMe().friendSearchResult.guid.ToString();

        //添加的按钮监听消息
        UIEventListener.Get(content.transform.FindChild("ButtonAdd").gameObject).onClick
                += new UIEventListener.VoidDelegate(friendAdd);

        //得到列表子项的label对象
        //名字
        UILabel labelFriendName = content.transform.FindChild("LabelName").GetComponent<UILabel>();
        labelFriendName.text = Obj_MyselfPlayer.GetMe().friendSearchResult.name;
        //等级
        UILabel labelFriendLevel = content.transform.FindChild("LabelFriendLevel").GetComponent<UILabel>();
        labelFriendLevel.text = Obj_MyselfPlayer.GetMe().friendSearchResult.level.ToString();

        //登陆状态
        UILabel labelFriendLoginState = content.transform.FindChild("LabelLoginState").GetComponent<UILabel>();//登陆时间
        int hours = Obj_MyselfPlayer.GetMe().friendSearchResult.lastOnlineHours;
        // -1 marks the player as offline and also changes the row's ban sprite; 0 is shown as one
        // minute ago; any other value is shown as that many hours ago.
        if (hours == -1)
        {
            UISprite ban = content.transform.FindChild("Sprite (ban)").GetComponent<UISprite>();
            ban.spriteName = "wujianglan_2";
            labelFriendLoginState.text = "[222222]离线";
        }
        else if (hours == 0)
        {
            labelFriendLoginState.text = "[a5e295]登陆: 一分钟前";
        }
        else
        {
            labelFriendLoginState.text = "[a5e295]登陆：" + hours + "小时前";
        }

        UIEventListener.Get(content.transform.FindChild("CardIcon").gameObject).onClick += ShowCardInfo;

        UISprite attribute = content.transform.FindChild("Attribute").GetComponent<UISprite>();
        attribute.spriteName = UserCardItem.elementTypeName[GCGame.Table.TableManager.GetCardByID(Obj_MyselfPlayer.GetMe().friendSearchResult.cardTempletID).Element];
        UISprite attributeBG = content.transform.FindChild("AttributeBg").GetComponent<UISprite>();
        attributeBG.spriteName = UserCardItem.elementFrameName[GCGame.Table.TableManager.GetCardByID(Obj_MyselfPlayer.GetMe().friendSearchResult.cardTempletID).Star];
        //图标
        UISprite frame = content.transform.FindChild("CardIcon/Frame").GetComponent<UISprite>();
        frame.spriteName = UserCardItem.spriteSquareFrameName[GCGame.Table.TableManager.GetCardByID(Obj_MyselfPlayer.GetMe().friendSearchResult.cardTempletID).Star];

        UISprite cardIcon = content.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
        AtlasManager.Instance.setHeadByTempletID(cardIcon, Obj_MyselfPlayer.GetMe().friendSearchResult.cardTempletID);

        GCGame.Table.Tab_Card tempCard = GCGame.Table.TableManager.GetCardByID(Obj_MyselfPlayer.GetMe().friendSearchResult.cardTempletID);

        UILabel cardLevel = content.transform.FindChild("CardIcon/LabelLevel").GetComponent<UILabel>();
        cardLevel.text = Obj_MyselfPlayer.GetMe().friendSearchResult.cardLevel.ToString();

        items.Add(content);
    }

    /// <summary>
    /// Ignores which item was clicked and shows the stored search result.
    /// </summary>
    public void ShowCardInfo(GameObject item)
    {
        TipsManager.showCardInfoMessage(Obj_MyselfPlayer.GetMe().friendSearchResult);
    }

    public void GMCommandDone(bool isSuccess)
    {
    }

    /// <summary>
    /// The target guid comes from friendSearchResult, not from the clicked row, so it adds whoever
    /// the last search returned.
    /// </summary>
    public void friendAdd(GameObject item)
    {
        PlayerPrefsX.StatisticsIncrease("Btn" + (int)(HelpGettedInfo.HELPGETTED_ADD_FRIEND));

        NetworkSender.Instance().ADDFriend(friendAddDone, Obj_MyselfPlayer.GetMe().friendSearchResult.guid);
    }

    /// <summary>
    /// Goes back to the previous window whatever isSuccess is.
    /// </summary>
    public void friendAddDone(bool isSuccess)
    {
        //添加好友请求发送成功——回退到上一个界面
		mainLogic.SendMessage("backToPreviousWindow");
    }
	
	// 按钮功能响应:打开好友界面
	void OnFriendPageClick()
	{
		mainLogic.SendMessage("OnFriendWindowClick");
	}
}
