/*
 * Runs one popup window, either a plain message or a card detail view. setType and the init
 * overloads record the message kind, hook the yes and no buttons and, for WaitingTips or
 * DownloadTips, store a start time. Update spins the indicator image for the waiting, process and
 * download kinds. For the waiting and download kinds it also closes the popup after a time limit,
 * shows message 19 and ends the network session. The initCardInfo overloads pass a bag card, a
 * friend's card or a bare template ID to CalculateCardInfoAndShow, which fills every card label.
 * The button handlers close the popup through TipsManager.removeMessage, and some first send a
 * message to MainUILogic.
 */
using System.Collections.Generic;
using UnityEngine;
using GCGame.Table;
using Games.LogicObject;

/// <summary>
/// 提示框。
/// </summary>
public class TipsController : MonoBehaviour
{
    //　最大的时间。
    private const int timeoutSec = 15;
    /// <summary>
    /// Start time read from GameManager.Instance.m_GlobalTimeCount by setType for WaitingTips and
    /// DownloadTips. It stays -1 for the other kinds, whose Update branches never read it.
    /// </summary>
    private double startTipsTime = -1;

    //　服务器列表超时时间
    private const int serverListTimeoutSec = 10;

    public GameObject myAnimation;
    public GameObject label;
    public GameObject title;
    public GameObject buttonShop;
    public GameObject buttonUpdate;
    public GameObject buttonSell;
    public GameObject buttonNo;
    public GameObject buttonYes;
    public GameObject inputLabel;
    /// <summary>
    /// Message kind set by setType. Update checks it every frame, so a kind other than WaitingTips,
    /// ProcessTips or DownloadTips does no work per frame.
    /// </summary>
    private TipsManager.MessageType type = 0;

    public UITexture cardIcon;              //卡牌头像。
    public UILabel cardName;                //卡牌名字。
    public UISprite cardCategory;
    public UISprite cardCategoryBg;
    public UILabel attack;            //卡牌的攻击力。
    public UILabel attack_add;
    public UILabel cardDefence;       //卡牌的防御。
    public UILabel cardDefenceAdd;       //卡牌的防御加成。
    public UILabel canUpdate;
    public UILabel H_name;
    public UILabel H_des;
    public UILabel L_name;
    public UILabel L_des;
    public UILabel Z_name;
    public UILabel Z_des;
    public UILabel N_name;
    public UILabel N_des;
    public UILabel cardContent;       //卡牌的描述。
    public UILabel HP;                //卡牌的Hp。
    public UILabel HP_add;
    public UILabel leadership;        //统领。
    public UILabel cardLevelMax;      //最大等级。
    public UILabel level;             //等级。
    public UILabel level_src;          //获取等级。
    /// <summary>
    /// Star icons in display order. CalculateCardInfoAndShow shows them up to HighStarDisplay and
    /// hides the rest.
    /// </summary>
    public GameObject[] startManager;
    public UISprite cardFrame;

    public GameObject[] roundImg;

    private GameObject mainLogic;
    /// <summary>
    /// One label per fate slot. CalculateCardInfoAndShow writes indexes 0 to 4, so this needs at
    /// least five entries.
    /// </summary>
    public UILabel[] FateList;
    /// <summary>
    /// Combination window, created on first use by OnCombinationClick and destroyed by
    /// OnButtonClick when the popup closes.
    /// </summary>
    private GameObject combinationInfo;
    private int[] cardTempleteID = { -1, -1, -1, -1, -1 };
    /// <summary>
    /// Set true only when the shown card has a fate group. OnCombinationClick returns at once while
    /// it is false.
    /// </summary>
    private bool isNeedFate = false;
    /// <summary>
    /// Template of the card last shown, handed to the combination window.
    /// </summary>
    private int selectTempleteID = -1;
    //------------------------------------------------------------------------

    /// <summary>
    /// 初始化。
    /// </summary>
    private void Awake()
    {
        // Looked up once at wake-up. GoCardSellWindow, OnLevelUp and OnExpendBag send messages to
        // this object, so it must exist when the popup wakes.
        mainLogic = GameObject.Find("MainUILogic");
    }

    // 这里检查一下联网是否已经超时。
    private void Update()
    {
        //　显示ProcessTips。
        if (this.type == TipsManager.MessageType.WaitingTips)
        {
            // 旋转图片。
            if (myAnimation != null)
            {
                // Spins the indicator 500 degrees per second around the negative z axis.
                // Time.deltaTime keeps the speed the same at any frame rate.
                myAnimation.transform.Rotate(-1f * Vector3.forward * Time.deltaTime * 500);
            }

            // 计算时间的差值。
            if (GameManager.Instance.m_GlobalTimeCount - startTipsTime > timeoutSec)
            {
                // 网络超时。自动关闭提示框。
                GameObject.Destroy(gameObject);

                //　提示超时的信息。
                TipsManager.showMessageByID(19);

                // 强制断线。
                card.net.NetworkSender.Instance().sendFinish(false);

                // 弹出框连接
                if (Application.loadedLevel == 2)
                {
                    // Reached once more than timeoutSec has passed in m_GlobalTimeCount since
                    // setType: a start of 100 and a current count of 115.5 give 15.5 > 15. Destroy
                    // only takes effect after this frame's update, so the steps after it still
                    // run. Message 19 is shown, sendFinish(false) is sent and, only while loaded
                    // level index is 2, ReLink is added to the button TipsManager.getYesButton
                    // returns.
                    UIEventListener.Get(TipsManager.getYesButton()).onClick += card.net.NetManager.ReLink;
                }
            }
        }
        else if(this.type == TipsManager.MessageType.ProcessTips)
        {
            // 旋转图片。
            if (myAnimation != null)
            {
                // ProcessTips only spins the indicator here and has no time limit.
                myAnimation.transform.Rotate(-1f * Vector3.forward * Time.deltaTime * 500);
            }
        }
        //服务器列表超时
        else if (this.type == TipsManager.MessageType.DownloadTips)
        {
            // 旋转图片。
            if (myAnimation != null)
            {
                myAnimation.transform.Rotate(-1f * Vector3.forward * Time.deltaTime * 500);
            }

            // 计算时间的差值。
            if (GameManager.Instance.m_GlobalTimeCount - startTipsTime > serverListTimeoutSec)
            {
                // 网络超时。自动关闭提示框。
                GameObject.Destroy(gameObject);

                //　提示超时的信息。
                TipsManager.showMessageByID(19);

                // 强制断线。
                card.net.NetworkSender.Instance().sendFinish(false);

                // DownloadTips uses the shorter serverListTimeoutSec limit, with the same close,
                // message and sendFinish steps. The retry handler is attached only when
                // LoginUILogic exists and returns a GateController child. Otherwise message 19
                // shows without a retry handler.
                GameObject login = GameObject.Find("LoginUILogic");
                if (login != null)
                {
                    GameObject gateController = login.GetComponent<LoginUILogic>().getController(LoginUILogic.ChildIndex.GateController);
                    if (gateController != null)
                    {
                        // Clicking yes on the timeout message then calls ReDownloadserverlist.
                        UIEventListener.Get(TipsManager.getYesButton()).onClick += gateController.GetComponent<GateController>().ReDownloadserverlist;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 初始化抽出来。
    /// </summary>
    /// <param name="type"> 提示框类型. </param>
    public void init(TipsManager.MessageType type, string label)
    {
        // setType hooks the buttons and, for the two timed kinds, starts the clock. setLabel then
        // writes the text into the label object's UILabel.
        setType(type);
        setLabel(label);
    }

    /// <summary>
    /// Same as the two-argument init plus a title, so the title object must carry a UILabel.
    /// </summary>
    public void init(TipsManager.MessageType type, string label, string titleStr)
    {
        setType(type);
        setLabel(label);
        setTitle(titleStr);
    }

    /// <summary>
    /// 显示关闭时触发。
    /// </summary>
    private void OnEnable()
    {
    }

    public void ShowBottomNotice()
    {

    }


    /// <summary>
    /// 在选中卡牌的时候。弹出一个提示框显示。该卡牌的详细信息。
    /// </summary>
    /// <param name="card"> 选中卡牌的数据。。 </param>
    private void CalculateCardInfoAndShow(Games.LogicObject.UserCardItem card,int nTemplateid)
    {
        // 初始化各字段。
        //　获取ＵＩ中的各个组件具体值。

        int cardTempleteId = 0;
        // A positive template ID takes the place of the card's own template. Otherwise the card
        // supplies it. With no card and an ID of 0 or less, nothing is shown.
        if (nTemplateid > 0)
        {
            cardTempleteId = nTemplateid;
        }
        else
        {
            if (null != card)
            {
                cardTempleteId = card.templateID;
            }
            else
            {
                return;
            }
            
        }
        
        // cardTable.Appearance links the card row to the appearance row that supplies the icon,
        // name, story and drop text.
        Tab_Card cardTable = TableManager.GetCardByID(cardTempleteId);
        Tab_Appearance cardAppearTable = TableManager.GetAppearanceByID(cardTable.Appearance);


        Debug.Log("cardIcon = " + cardIcon);
        // 卡牌的头像。
        AtlasManager.Instance.SetBodyName(cardIcon, cardAppearTable.BodyIcon);
        cardIcon.cachedTransform.localScale = new Vector3(347,464,1);

        // Element and Star are used as indexes into the static sprite-name arrays on UserCardItem,
        // so they must lie within those arrays.
        cardCategory.spriteName = Games.LogicObject.UserCardItem.elementTypeName[(int)cardTable.Element];
        cardCategoryBg.spriteName = Games.LogicObject.UserCardItem.elementFrameName[(int)cardTable.Star];

        // 卡牌的名字。
        cardName.text = LanguageManger.GetWords(cardAppearTable.Name);

        // 卡牌的描述。
        cardContent.text = LanguageManger.GetWords(cardAppearTable.Story);

        // Level reads as current/max, for example 12/60. With no card the current level shows as
        // 1.
        if (null != card)
        {
            // 卡牌的当前等级。
            level.text = card.level + "/" + TableManager.GetCardByID(card.templateID).MaxLevel.ToString();
        }
        else
        {
            level.text = 1 + "/" + TableManager.GetCardByID(cardTempleteId).MaxLevel.ToString();
        }
        //  卡牌的等级框信息。
        cardFrame.spriteName = UserCardItem.cardFrameName[(int)cardTable.Star];
        cardFrame.MakePixelPerfect();

        //　卡牌的统领力。
        leadership.text = cardTable.LeaderBase.ToString();

        // Bonus labels get a leading plus only for positive values, so 25 shows "+25". Zero or
        // less leaves the label blank.
        if (null != card)
        {
            // 加成生命值。
            if (card.GetHpAdd() > 0)
            {
                HP_add.text = "+" + card.GetHpAdd();
            }
            else
            {
                HP_add.text = string.Empty;
            }
            // 加成攻击力。
            if (card.GetAttackAdd() > 0)
            {
                attack_add.text = "+" + card.GetAttackAdd();
            }
            else
            {
                attack_add.text = string.Empty;
            }

            // A card in the fight array shows totals with its open fate bonuses applied. Any other
            // card shows GetHpBase, GetAttackBase and GetDefence.
            if (card.IsInFightArray())
            {
                Debug.Log("card IsInFightArray!!! template: " + card.templateID);
                int addPercentAtk = 0;
                int addPercentDef = 0;
                int addPercentHp = 0;

                // Walks the five fate slots. IsCardOpenedFate reports whether slot i is open and
                // fills its type and percent value. Only open slots add to the matching total, and
                // other fate types are ignored.
                for (int i = 0; i != 5; ++i)
                {
                    CardFateType type = CardFateType.FATE_NONE;
                    int value = 0;

                    bool success = card.IsCardOpenedFate(i, ref type, ref value);

                    Debug.Log("fatetype:" + type + ("fatevalue:" + value));

                    if (!success)
                        continue;

                    switch (type)
                    {
                        case CardFateType.FATE_GONGJI:
                            addPercentAtk += value;
                            break;
                        case CardFateType.FATE_FANGYU:
                            addPercentDef += value;
                            break;
                        case CardFateType.FATE_HP:
                            addPercentHp += value;
                            break;
                    };

                }
                
                // Percent bonuses use integer math. GetHp 1000 with 15 gives 1000 + 15000 / 100 =
                // 1150. GetHp 333 with 10 gives 333 + 33 = 366, because the fraction is dropped.
                int hp = card.GetHp() + card.GetHp() * addPercentHp / 100;
                int atk = card.GetAttack() + card.GetAttack() * addPercentAtk / 100;
                int def = card.GetDefence() + card.GetDefence() * addPercentDef / 100;

                HP.text = hp.ToString();
                attack.text = atk.ToString();
                cardDefence.text = def.ToString();
            }
            else
            {
                // 卡牌的血量。-》ｂａｓｅ值。
                HP.text = card.GetHpBase().ToString();
                // 卡牌的攻击力。
                attack.text = card.GetAttackBase().ToString();
                // 卡牌的防御。
                cardDefence.text = card.GetDefence().ToString();
            }
        } else {
            
            // 卡牌的血量。-》ｂａｓｅ值。
            HP.text = cardTable.HpBase.ToString();
            // 卡牌的攻击力。
            attack.text = cardTable.AttackBase.ToString();
            // 卡牌的防御。
            cardDefence.text = (cardTable.MgDfBase + cardTable.PhDfBase).ToString();
            // 禁用加成。
            attack_add.text = string.Empty;
            // With only a template, stats come from the table. Defence is MgDfBase plus PhDfBase,
            // so 40 + 60 shows 100, and both bonus labels are cleared.
            HP_add.text = string.Empty;
        }

        // 通灵技能。
        Tab_Skill skiltable = null;
        Tab_SkillDisplay displaytable = null;
        // Each skill row found is resolved through its Effect to a display row for name and
        // description. When SkillComm has no row, the N labels keep whatever text they had.
        skiltable = TableManager.GetSkillByID(cardTable.SkillComm);
        if (skiltable != null)
        {
            displaytable = TableManager.GetSkillDisplayByID(skiltable.Effect);
            N_name.text = LanguageManger.GetWords(displaytable.Name);
            N_des.text = LanguageManger.GetWords(displaytable.Describe);
        }
        skiltable = TableManager.GetSkillByID(cardTable.SkillVol);
        if (skiltable != null)
        {
            displaytable = TableManager.GetSkillDisplayByID(skiltable.Effect);
            Z_name.text = LanguageManger.GetWords(displaytable.Name);
            Z_des.text = LanguageManger.GetWords(displaytable.Describe);
            if (null != card)
            {
                // Appends the skill level after an NGUI colour tag, for example "[9d2f07] 3/10".
                // With no card the level shows as 1.
                Z_name.text = Z_name.text + "[9d2f07] " + card.skillLevel + "/" + skiltable.SkillMaxlevel;
                Debug.Log("card skill level : " + card.skillLevel);
            }
            else
            {
                Z_name.text = Z_name.text + "[9d2f07] " + 1 + "/" + skiltable.SkillMaxlevel;
                Debug.Log("card skill level : not find card");
            }
            
        }
        // 统领技能。
        Tab_Leaderskill leadertable = TableManager.GetLeaderskillByID(cardTable.SkillLeader);
        // A missing leader or combination skill shows a fixed placeholder name and an empty
        // description. The N and Z labels instead keep their earlier text.
        if (leadertable != null)
        {
            L_name.text = LanguageManger.GetWords(leadertable.Name);
            Debug.Log("L_name.text=" + L_name.text);
            L_des.text = LanguageManger.GetWords(leadertable.Note);
        }
        else
        {
            L_name.text = "无";
            L_des.text = string.Empty;
        }

        // 合体技能 。
        skiltable = TableManager.GetSkillByID(cardTable.SkillComb);
        if (skiltable != null)
        {
            displaytable = TableManager.GetSkillDisplayByID(skiltable.Effect);
            H_name.text = LanguageManger.GetWords(displaytable.Name);
            H_des.text = LanguageManger.GetWords(displaytable.Describe);
        }
        else
        {
            H_name.text = "无";
            H_des.text = string.Empty;
        }

        bool bInTeam = false;
        if (null != card)
        {
            // Records which card is shown. The template goes to the combination window, and the
            // player's selectedCardID becomes the card ID, or -1 when only a template is shown.
            bInTeam = card.IsInFightArray();
            selectTempleteID = card.templateID;
            Games.CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID = card.cardID;
        }
        else
        {
            selectTempleteID = cardTempleteId;
            Games.CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID = -1;
        }

        // The fate group comes from selectTempleteID. This differs from cardTempleteId only when a
        // positive nTemplateid is passed with a card of another template.
        int fategroupid = TableManager.GetCardByID(selectTempleteID).Fategroup;
        
        // 缘分。
        for (int i = 0; i != 5; ++i)
        {
            // A group of -1 means the card has no fates. Slot 0 gets a fixed text and slots 1 to 4
            // are cleared.
            if (fategroupid == -1)
            {
                //　没有的话。全部设置为空。
                if (i == 0)
                {
                    FateList[i].text = "一个没有人缘的家伙";
                }
                else
                {
                    FateList[i].text = string.Empty;
                }
            }
            else
            {
                isNeedFate = true;
                // In the fight array, each fate name is coloured [ff9900] when its slot is open
                // and [ffffff] when it is not. Otherwise every name is [ffffff]. A slot whose fate
                // ID is -1 is cleared.
                if (bInTeam)
                {
                    //　如果当前的卡牌已经上阵。
                    //查找指定的index的缘分的ID。
                    int fateID = TableManager.GetFategroupByID(fategroupid).GetFateIndexbyIndex(i);

                    // 如果没找到。
                    if (fateID == -1)
                    {
                        FateList[i].text = string.Empty;
                    }
                    else
                    {
                        //　如果已经找到了,配表中的。
                        // 检查紫色。
                        CardFateType type = CardFateType.FATE_NONE;
                        int value = 0;
                        // card is non-null here, because bInTeam is only set true from a card.
                        if (card.IsCardOpenedFate(i, ref type, ref value))
                        {
                            FateList[i].text = "[ff9900]" + LanguageManger.GetWords(TableManager.GetYuanByID(fateID).DisplayNameId);
                        }
                        else
                        {
                            FateList[i].text = "[ffffff]" + LanguageManger.GetWords(TableManager.GetYuanByID(fateID).DisplayNameId);
                        }
                    }
                }
                else
                {
                    //　如果当前未上阵。

                    int fateID_notCheck = TableManager.GetFategroupByID(fategroupid).GetFateIndexbyIndex(i);
                    if (fateID_notCheck == -1)
                    {
                        FateList[i].text = string.Empty;
                    }
                    else
                    {
                        FateList[i].text = "[ffffff]" + LanguageManger.GetWords(TableManager.GetYuanByID(fateID_notCheck).DisplayNameId);
                    }
                }
            }
        }

        // 是否可精进。
        canUpdate.text = cardTable.NextCard == -1 ? "不可精进" : "可精进";

        // 获取途径。
        if (-1 == cardAppearTable.DropDescripe)
        {
            // A DropDescripe of -1 has no text entry, so a fixed string replaces the language
            // lookup.
            level_src.text = "获得途径:无";
        }
        else
        {
            level_src.text = LanguageManger.GetWords(cardAppearTable.DropDescripe);
        }

        // 显示星星。
        int act = TableManager.GetCardByID(cardTempleteId).HighStarDisplay;
        // With Star 3, HighStarDisplay 5 and six icons, icons 0 to 2 get "xing", 3 and 4 get
        // "xing_1", and 5 is hidden. MakePixelPerfect resizes each icon after its sprite changes.
        for (int i = 0; i != startManager.Length; ++i)
        {
            if (i < cardTable.Star)
            {
                UISprite startPic = startManager[i].GetComponent<UISprite>();
                startPic.spriteName = "xing";
                startPic.MakePixelPerfect();
                startManager[i].gameObject.SetActive(true);
            }
            else
            {
                UISprite startPic = startManager[i].GetComponent<UISprite>();
                if (i < act)
                {
                    startPic.spriteName = "xing_1";
                    startPic.MakePixelPerfect();
                    startManager[i].gameObject.SetActive(true);                   
                }
                else
                {
                    startManager[i].gameObject.SetActive(false);
                }

                
            }
        }
    }

    //提示框构造函数:提示框类型。
    public void initCardInfo(TipsManager.MessageType type, int guid, int templateid)
    {
        // The type is set first, then the bag is searched by card ID. The last match supplies the
        // card and replaces templateid. With guid -1 or no match, card stays null and templateid
        // alone drives the display.
        setType(type);
        List<UserCardItem> cardBag = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList;
        Games.LogicObject.UserCardItem card = null;
        if (guid != -1)
        {
            foreach (Games.LogicObject.UserCardItem item in cardBag)
            {
                if (item.cardID == guid)
                {
                    card = item;
                    templateid = (int)item.templateID;
                }
            }
        }
        CalculateCardInfoAndShow(card,templateid);
    }

    public void initCardInfo(TipsManager.MessageType type, Games.LogicObject.UserCardItem card)
    {
        setType(type);
        // -1 makes CalculateCardInfoAndShow use the card's own template.
        CalculateCardInfoAndShow(card,-1);
    }

    //好友看到提示信息设置类型的。
    public void initCardInfo(TipsManager.MessageType type, UserFriend uf)
    {
        setType(type);
        // Builds a temporary card from the friend's data so the card path can be reused. Its
        // quality is taken from the table's Star.
        Games.LogicObject.UserCardItem card = new UserCardItem();
        card.templateID = uf.cardTempletID;
        card.cardID = uf.guid;
        card.level = uf.cardLevel;
        card.addQualityAtt = uf.attAdd;
        card.addQualityHp = uf.hpAdd;
        card.skillLevel = uf.skillLevel;
        Tab_Card ct = TableManager.GetCardByID(uf.cardTempletID);
        card.quality = ct.Star;
        CalculateCardInfoAndShow(card,-1);
    }

    /// <summary>
    /// 通过提示框类型来确定按什么按钮。以及出现的场合。
    /// </summary>
    /// <param name="a_type"> 提示框类型. </param>
    public void setType(TipsManager.MessageType a_type)
    {
        // Adds OnButtonClick to the yes and no buttons. OnButtonClick later removes it and clears
        // both fields.
        type = a_type;
        // 检查。是否队友取消的或确定的按钮.
        if (buttonNo != null)
        {
            UIEventListener.Get(buttonNo).onClick += this.OnButtonClick;
        }

        if (buttonYes != null)
        {
            UIEventListener.Get(buttonYes).onClick += this.OnButtonClick;
        }

        // 特殊处理两种提示框。
        if (type == TipsManager.MessageType.WaitingTips)
        {
            startTipsTime = GameManager.Instance.m_GlobalTimeCount;
        }
        if (type == TipsManager.MessageType.DownloadTips)
        {
            startTipsTime = GameManager.Instance.m_GlobalTimeCount;
        }
    }

    public TipsManager.MessageType getMessageType()
    {
        return type;
    }

    /// <summary>
    /// 设置按钮标签。
    /// </summary>
    /// <param name="message"> 按钮标示. </param>
    public void setLabel(string message)
    {
        // The label object must carry a UILabel.
        UILabel lab = label.GetComponent<UILabel>();
        lab.text = message;
    }

    /// <summary>
    /// 设置标题。
    /// </summary>
    /// <param name="titleStr"></param>
    public void setTitle(string titleStr)
    {
        UILabel lab = title.GetComponent<UILabel>();
        lab.text = titleStr;
    }

    /// <summary>
    /// 点击的按钮放回游戏对象的ID。后续做相应的处理。
    /// </summary>
    /// <param name="button"> 被点击的按钮. </param>
    public void OnButtonClick(GameObject button)
    {
        // Closes in this order: unhook and forget both buttons, pass any typed input to
        // TipsManager.setInputText, destroy an open combination window, then removeMessage.
        if (buttonNo != null)
        {
            UIEventListener.Get(buttonNo).onClick -= this.OnButtonClick;
            buttonNo = null;
        }

        if (buttonYes != null)
        {
            UIEventListener.Get(buttonYes).onClick -= this.OnButtonClick;
            buttonYes = null;
        }

        if (null != inputLabel)
        {
            TipsManager.setInputText(inputLabel.GetComponent<UILabel>().text);
        }

        if (null != combinationInfo)
        {
            Destroy(combinationInfo);
        }

        TipsManager.removeMessage();
    }
    public void GoCardSellWindow(GameObject button)
    {
        // This handler and the two below send a named message to MainUILogic, then close the
        // popup.
        mainLogic.SendMessage("OnSellPageClick");
        TipsManager.removeMessage();
    }
    public void OnLevelUp(GameObject button)
    {
        mainLogic.SendMessage("OnLevelUpClick");
        TipsManager.removeMessage();
    }
    public void OnExpendBag(GameObject button)
    {
        mainLogic.SendMessage("OnStoreWindowClick");
        TipsManager.removeMessage();
    }
    private void OnCombinationClick()
    {
        // Works only after CalculateCardInfoAndShow found a fate group for the shown card.
        if (isNeedFate == false)
        {
            return;
        }
        if (combinationInfo == null)
        {
            // On the first call the window is loaded under "UI Root (2D)" at z -200 and given this
            // popup's object, card name and template, then this popup is hidden. Later calls
            // reactivate the stored window and hide the popup again.
            GameObject window = ResourceManager.Instance.LoadWindow("CombinationController");
            window.transform.parent = GameObject.Find("UI Root (2D)").transform;
            window.transform.localPosition = new Vector3(0, 0, -200);
            window.transform.localScale = Vector3.one;
            window.GetComponent<CombinationController>().cardInfo = this.gameObject;
            window.GetComponent<CombinationController>().labelTitle.text = this.cardName.text;
            window.GetComponent<CombinationController>().selectTempleteID = this.selectTempleteID;
            Debug.Log("selectTempleteID: "+ selectTempleteID);
            combinationInfo = window;
            this.gameObject.SetActive(false);
        }
        else
        {
            combinationInfo.SetActive(true);
            this.gameObject.SetActive(false);

        }
    }
}
