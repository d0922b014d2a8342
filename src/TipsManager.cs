/*
 * Creates and removes one modal popup at a time under the 2D UI root, and keeps static references
 * to its buttons so callers can attach click handlers once it is shown. Every show method first
 * closes the current popup, loads a prefab by name, places it under the object named "UI Root
 * (2D)", and initialises its TipsController. Most then copy that controller's buttons into static
 * fields. Table-driven messages go through showMessageByID, which looks up a popup row, formats
 * its text and passes it to show; show picks a layout from the row's numeric type.
 * showErrorMessage maps server error codes to row ids and sometimes adds handlers to the new
 * buttons, and the power-purchase handlers share the player's TodayEnergyTime counter. WebView
 * keeps its own single popup for a web page and places it the same way.
 */
using UnityEngine;
using GCGame.Table;
using game.message;
using card.net;
using card;
using card.PlayerAccount;

/// <summary>
/// Purely static holder for the single current popup; topFrame and the button fields are shared by
/// every method, so showing any popup replaces the previous one.
/// </summary>
public class TipsManager 
{
    /// <summary>
    /// Every popup from this class is placed at this local z, while WebView uses -70, so the two
    /// kinds of popup sit at different depths under the same root.
    /// </summary>
    private static int box_z = -600;
	/// <summary>
	/// Cached on first use: each navigation handler finds the object named "MainUILogic" only while
	/// this is null, then reuses it.
	/// </summary>
	public static MainUILogic mainLogic;
    /// <summary>
    /// The popup currently shown, or null when none is; removeMessage and removeWaitingMessage
    /// destroy it and set it back to null.
    /// </summary>
    public static GameObject topFrame = null;
    /// <summary>
    /// Only showBagFullTips sets these three, and removeMessage does not reset them, so they keep
    /// their last values until the next bag-full popup.
    /// </summary>
    public static GameObject buttonShop = null;
    public static GameObject buttonUpdate = null;
    public static GameObject buttonSell = null;
    /// <summary>
    /// Set from the new controller after most show calls and reset to null by removeMessage;
    /// callers that add handlers must do so after the show call, because the next show replaces
    /// them.
    /// </summary>
    public static GameObject buttonYes = null;
    public static GameObject buttonNo = null;
    /// <summary>
    /// Only setInputText writes this and only getInputText reads it.
    /// </summary>
    public static string inputText;

    /// <summary>
    /// The member names double as prefab names, since LoadPopUp is given type.ToString(); renaming
    /// a member changes which prefab loads. DownloadTips is the exception, as it loads the
    /// WaitingTips prefab.
    /// </summary>
    public enum MessageType
    {
        NONE = 0,
        WaitingTips,        // 持续存在直到被移除 
        MessageTips,        // 显示文字，点击关闭 
        ConfirmTips,        // 显示文字，以及YES,NO两个按钮 
        ProcessTips,        // 持续一定时间后自动关闭 
        InputTips,          // 带有文本框的MESSAGE
        HeroInfoTips,       // 武将信息提示，在主页按住头像后出现
        ReviveTips,         // 角色死亡后的重生提示
        BagFullTips,        // 背包已满,以及SHOP,UPDATE两个按钮
        IfGuideTips,        // 是否在遇到关卡开场开始新手引导的提示
		DownloadTips,       // 下载服务器列表
    };
    
    /// <summary>
    /// Shows a popup that stays until removeMessage or removeWaitingMessage closes it;
    /// removeWaitingMessage closes it only if its controller reports WaitingTips.
    /// </summary>
    public static void showWaitingTips(string label)
    {
        // Closing first keeps a single popup alive and clears the old button references before the
        // new ones are copied in.
        removeMessage();
        MessageType type = MessageType.WaitingTips;

        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        // GameObject.Find returns null when no object has this name, and the .transform access
        // would then throw.
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        // Assigning transform.parent keeps the world transform, so scale and position are reset to
        // local values under the new parent.
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);
        
        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.init(type, label);
        buttonYes = tc.buttonYes;
        buttonNo = tc.buttonNo;
    }

	// 专门显示Loading提示
	public static void showDownloadServerListTips(string label)
	{
		removeMessage();
		MessageType type = MessageType.DownloadTips;
		// Reuses the WaitingTips prefab; only the DownloadTips value passed to init sets this
		// popup apart, so the controller alone decides how the two look different.
		topFrame = ResourceManager.Instance.LoadPopUp(MessageType.WaitingTips.ToString());
		topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
		topFrame.transform.localScale = Vector3.one;
		topFrame.transform.localPosition = new Vector3(0, 0, box_z);
		
		TipsController tc = topFrame.GetComponent<TipsController>();
		tc.init(type, label);
		buttonYes = tc.buttonYes;
		buttonNo = tc.buttonNo;
	}
    
    /// <summary>
    /// Entry point for table rows: type is the row's layout code. Codes 0 to 8 pick a layout and
    /// any other code falls back to a plain message. Codes 4, 5 and 8 ignore the title.
    /// </summary>
    public static void show(int type, string content, string title)
    {
        // The table marks line breaks with "<n>", so "A<n>B" becomes "A", a newline, then "B".
        // This runs after any string.Format in showMessageByID.
        if (content.Contains("<n>"))
        {
            content = content.Replace("<n>", "\n");
        }
        switch (type)
        {
            case 0:
                showMessage(content ,title);
                break;
            case 1:
                showConfirmMessage(content, title);
                break;
            case 2:
                showBagFullTips(content, title);
                break;
            case 3:         // 若是新手过量，直接弹出确认框
                showIfGuideTips(content, title);
                break;
            case 4:
                showProcessMessage(content);
                break;
			case 5:	
				showWaitingTips(content);
				break;
            case 6:
            // Both codes use the confirm layout, and the code is passed through so the method can
            // choose which handler the yes button gets.
            case 7:
                showCustomConfirmTips(content, title, type);
                break;
			case 8:
				Debug.Log("Download server list......"); 
				showDownloadServerListTips(content);
				break;

            // Unknown codes still show the text as a plain message, so a wrong type in the table
            // never hides the message.
            default:
                showMessage(content ,title);
                break;
        }
    }

    /// <summary>
    /// 通过id显示对相应的消息提示,无参数替换
    /// </summary>
    public static void showMessageByID(int id)
    {
        // When the row is missing the error is logged, nothing is shown, and the button fields
        // keep whatever values they had.
        Tab_Popup popup = TableManager.GetPopupByID(id);
        if (popup == null)
        {
            Debug.LogError("Msg is Null ID: " + id);
            return;
        }
        string content = popup.Content;
        // The row stores its layout code as a string; int.Parse throws a FormatException if it is
        // not a whole number.
        show(int.Parse(popup.Type), content, popup.Title);
    }
    
    /// <summary>
    /// 通过id显示对相应的消息提示,单个string参数替换
    /// </summary>
    public static void showMessageByID(int id, string arg)
    {
        Tab_Popup popup = TableManager.GetPopupByID(id);
        if (popup == null)
        {
            Debug.LogError("Msg is Null ID: " + id);
            return;
        }
        // Fills {0} in the row text, for example "Costs {0}" with arg "150" becomes "Costs 150".
        // string.Format throws if the text refers to {1} or higher.
        string content = string.Format(popup.Content, arg);


        show(int.Parse(popup.Type), content, popup.Title);
    }

    /// <summary>
    /// 通过id显示对相应的消息提示,双个string参数替换
    /// </summary>
    public static void showMessageByID(int id, string arg1, string arg2)
    {
        Tab_Popup popup = TableManager.GetPopupByID(id);
        if (popup == null)
        {
            Debug.LogError("Msg is Null ID: " + id);
            return;
        }
        // Fills {0} and {1}. Placeholders are filled before show turns "<n>" into newlines.
        string content = string.Format(popup.Content, arg1, arg2);
        show(int.Parse(popup.Type), content, popup.Title);
    }
    
    /// <summary>
    /// Uses the ConfirmTips prefab and then adds a handler to its yes button chosen by type. The
    /// handler is added with +=, so it runs alongside anything the controller has already attached.
    /// </summary>
    public static void showCustomConfirmTips(string label, string titleStr, int type) 
    {
        removeMessage();
        MessageType type1 = MessageType.ConfirmTips;
        
        topFrame = ResourceManager.Instance.LoadPopUp(type1.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);
        
        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.init(type1, label, titleStr);
        buttonYes = tc.buttonYes;
        buttonNo = tc.buttonNo;
        // Transform.FindChild returns null when no child has this name, and the GetComponent call
        // would then throw.
        UISprite yesText = buttonYes.transform.FindChild("Sprite (queren)").GetComponent<UISprite> ();
        // Code 6 leads to the payment window and also caches mainLogic at once; 7 leads to the
        // shop; 8 leads to the bind-success handler.
        if (type == 6)
        {
            UIEventListener.Get(buttonYes).onClick += GoRecharge;
			if(mainLogic==null)
			{
				mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
			}
        }
        else if (type == 7)
        {
            UIEventListener.Get(buttonYes).onClick += GoShop;
        }
        else if (type == 8)
        {
            UIEventListener.Get(buttonYes).onClick += GoBindFinish;
        }
    }

    /// <summary>
    /// Shows plain text with a title.
    /// </summary>
    public static void showMessage(string label, string titleStr) 
    {
        removeMessage();
        MessageType type = MessageType.MessageTips;

        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);
        
        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.init(type, label, titleStr);
        buttonYes = tc.buttonYes;
        buttonNo = tc.buttonNo;
    }

    /// <summary>
    /// Shows the guide prompt with its yes and no buttons.
    /// </summary>
    public static void showIfGuideTips(string label, string titleStr)
    {
        removeMessage();
        MessageType type = MessageType.IfGuideTips;

        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);

        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.init(type, label, titleStr);
        buttonYes = tc.buttonYes;
        buttonNo = tc.buttonNo;
    }

    /// <summary>
    /// Copies the shop, update, sell and no buttons but not a yes button, so after this call
    /// getYesButton returns null, because removeMessage has just cleared it.
    /// </summary>
    public static void showBagFullTips(string label, string titleStr)
    {
        removeMessage();
        MessageType type = MessageType.BagFullTips;

        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);

        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.init(type, label, titleStr);
        buttonShop = tc.buttonShop;
        buttonUpdate = tc.buttonUpdate;
        buttonSell = tc.buttonSell;
        buttonNo = tc.buttonNo;
    }
    
    /// <summary>
    /// Shows the standard yes and no confirm box. showErrorMessage relies on this layout when it
    /// adds handlers to getYesButton after a table row of type 1.
    /// </summary>
    public static void showConfirmMessage(string label, string titleStr)
    {
        removeMessage();
        MessageType type = MessageType.ConfirmTips;

        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);
        
        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.init(type, label, titleStr);
        buttonYes = tc.buttonYes;
        buttonNo = tc.buttonNo;
    } 
    
    /// <summary>
    /// Shows a popup with a text field. This class never reads the field itself; getInputText
    /// returns only what was last passed to setInputText.
    /// </summary>
    public static void showInputTipsMessage(string label)
    {
        removeMessage();
        MessageType type = MessageType.InputTips;
        
        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);
        
        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.init(type, label);
        buttonYes = tc.buttonYes;
        buttonNo = tc.buttonNo;
    }

    /// <summary>
    /// Shows a popup that closes on its own; its buttons are still copied, in case the prefab has
    /// them.
    /// </summary>
    public static void showProcessMessage(string label) 
    {
        removeMessage();
        MessageType type = MessageType.ProcessTips;

        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);
        
        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.init(type, label);
        buttonYes = tc.buttonYes;
        buttonNo = tc.buttonNo;
    }
    
    /// <summary>
    /// All three overloads build the same hero-info popup and differ only in what initCardInfo
    /// receives. None of them copies buttons, so the yes and no fields stay null afterwards.
    /// </summary>
    public static void showCardInfoMessage(int card_guid, int card_templateid)
    {
        removeMessage();
        MessageType type = MessageType.HeroInfoTips;
        
        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);
        
        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.initCardInfo(type, card_guid, card_templateid); 
    }
    
    public static void showCardInfoMessage(Games.LogicObject.UserCardItem cardInfo)
    {
        removeMessage();
        MessageType type = MessageType.HeroInfoTips;

        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);

        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.initCardInfo(type, cardInfo);  
    }

    public static void showCardInfoMessage(UserFriend uf)
    {
        removeMessage();
        MessageType type = MessageType.HeroInfoTips;

        topFrame = ResourceManager.Instance.LoadPopUp(type.ToString());
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);

        TipsController tc = topFrame.GetComponent<TipsController>();
        tc.initCardInfo(type, uf);  
    }
    /// <summary>
    /// Turns a server error code into a table message. Several codes share one row, and some cases
    /// change player state or add handlers right after showing. Each handler is added to the
    /// buttons that the show call just created.
    /// </summary>
    public static void showErrorMessage(int type) {
        switch ((ErrorType)type) {
            case ErrorType.FRIEND_ADD:
                showMessageByID(147);
                break;
            case ErrorType.ACCEPT_POWER:
                showMessageByID(15);
                break;

            case ErrorType.SEARCH_FRIEND_NOT_FOUND:
                showMessageByID(3);                
                break;
            case ErrorType.SEARCH_FRIEND_ALREADY_MY_FRIEND:
                showMessageByID(4);                
                break;
            case ErrorType.LOGIN_VERSION_WRONG:
                showMessageByID(5);                
                // Attaches the link handler to the yes button of the popup just built from row 5,
                // so this works only if that row's layout has a yes button.
                UIEventListener.Get(buttonYes).onClick += LinkToWebside;

                break;
            case ErrorType.LOGIN_NAME_SAME:
                Debug.LogError("LOGIN_NAME_SAME");
                showMessageByID(6);
                break;

            case ErrorType.TASK_LIST:
                showMessageByID(75);
                break;
            case ErrorType.TASK_FINISH:
                showMessageByID(76);
                break;

            case ErrorType.CARD_COMBINE:
                showMessageByID(77);
                break;
            case ErrorType.CARD_EVOLVE:
                showMessageByID(78);
                break;
            case ErrorType.CARD_STRENGTHEN:
                showMessageByID(79);
                break;

            case ErrorType.FRIEND_MAIL_FULL:
            showMessageByID(80);
                break;
            case ErrorType.MAIL_NOT_EXIST:
                showMessageByID(7);
                break;
            case ErrorType.MAIL_FRIEND_NOT_EXIST:
                showMessageByID(81);
                break;
            case ErrorType.MAIL_ITEM_DONE:
                showMessageByID(82);
                break;
            case ErrorType.COMBINE_SWALLOWED_CARDLIST:
                showMessageByID(83);
                break;
            case ErrorType.COMBINE_SWALLOWED_NOTEXIST:
                showMessageByID(84);
                break;
            case ErrorType.COMBINE_NO_MONEY:
                showMessageByID(8);
                break;
            case ErrorType.EVOLVE_MATERIALS_CARDLIST:
                showMessageByID(85);
                break;
            case ErrorType.EVOLVE_MATERIALS_NOTEXIST:
                showMessageByID(86);
                break;
            case ErrorType.EVOLVE_NOT_CONDITION:
                 showMessageByID(87);
                break;
            case ErrorType.STRENGTHEN_NULL_CARD:
                showMessageByID(88);
                break;
            case ErrorType.STRENGTHEN_NOT_ITEM:
                showMessageByID(89);
                break;
            case ErrorType.STRENGTHEN_NO_MONEY:
                showMessageByID(9);
                break;
            case ErrorType.GAMBLE_NO_FRIEND_POINT:
                showMessageByID(51);
                break;
            case ErrorType.GAMBLE_NO_DOLLAR:
                showMessageByID(73);
                break;
            case ErrorType.GAMBLE_NO_LUCKY:
                showMessageByID(90);
                break;
            case ErrorType.GAMBLE_ERR:
                showMessageByID(91);
                break;

            case ErrorType.SHOP_POWER:
                showMessageByID(92);
                break;

            case ErrorType.SHOP_BAG:
                showMessageByID(93);
                break;
            // This code shows nothing and logs nothing.
            case ErrorType.SHOP_FRIEND:
                break;
            case ErrorType.SHOP_ERR:
                showMessageByID(94);
                break;

            case ErrorType.BAG_FULL:
                showMessageByID(74);
                break;
            case ErrorType.FRIEND_FULL:
                showMessageByID(12);
                break;

            case ErrorType.BATTLE_ERR:
                showMessageByID(95);
                break;
            case ErrorType.BATTLE_ERR_COPY_NULL:
                showMessageByID(12);
                break;
            case ErrorType.BATTLE_ERR_COPY_LEVEL:
                showMessageByID(96);
                break;
            case ErrorType.BATTLE_ERR_COPY_NOTOPEN:
                showMessageByID(97);
                break;
            case ErrorType.BATTLE_ERR_COPY_TIMES:
                showMessageByID(98);
                break;
            case ErrorType.BATTLE_ERR_CARD_ERR:
                showMessageByID(99);
                break;
            case ErrorType.BATTLE_ERR_PLAYER_POWER:
                // Compares the days since first login with the day of the last power purchase. For
                // example, 5 and 3 give 2, so the last purchase was on an earlier day and the
                // count restarts at 1. 5 and 5 give 0, so this is another offer on the same day
                // and the count goes up.
                int have = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().daysAfterFirstLogin - Games.CharacterLogic.Obj_MyselfPlayer.GetMe().LastPayEnergyDayFromLogin;
                if (have > 0)
                {
                    Games.CharacterLogic.Obj_MyselfPlayer.GetMe().TodayEnergyTime = 1;
                }
                else
                {
                    Games.CharacterLogic.Obj_MyselfPlayer.GetMe().TodayEnergyTime++;
                }

                // The price grows with each purchase on the same day: a count of 1 costs 50, and a
                // count of 3 costs 150. The price goes into row 72 through its {0} placeholder.
                int costValue = 50 * Games.CharacterLogic.Obj_MyselfPlayer.GetMe().TodayEnergyTime;
                showMessageByID(72, costValue.ToString());
                // The increment above is provisional. CancelBuyPower and the low-funds branch of
                // BuyPower take it back, so the counter goes past the number of completed
                // purchases only while an offer is open.
                UIEventListener.Get(getYesButton()).onClick += BuyPower;
                UIEventListener.Get(getNoButton()).onClick += CancelBuyPower;
                break;

            case ErrorType.SHOP_POWER_TIMES:
                showMessageByID(10);
                break;
            case ErrorType.SHOP_DOLLAR:
                showMessageByID(11);
                break;
            case ErrorType.ADD_FRIEND_ALREADY_FRIEND:
                showMessageByID(147);
                break;
            case ErrorType.ADD_FRIEND_MY_FULL:
                showMessageByID(12);
                break;
            case ErrorType.ADD_FRIEND_HE_FULL:
                showMessageByID(147);
                break;
            case ErrorType.ADD_FRIEND_NOTFIND:
                showMessageByID(3);
                break;

            case ErrorType.EVOLVE_NO_MONEY:
                showMessageByID(14);
                break;
            case ErrorType.MAIL_TOPLAYER_MAILFULL:
                showMessageByID(7);
                break;

            
            case ErrorType.BIND_ERR:
                showMessageByID(24);
                break;
            case ErrorType.BIND_ALREADY:
                Debug.LogError("BIND_ALREADY");
                showMessageByID(6);
                break;
            case ErrorType.BILLING_NET_ERR:
                showMessageByID(24);
                break;
            case ErrorType.POWER_FULL:
                showMessageByID(15);
                break;
            case ErrorType.FRIEND_IS_NOT_MINE:
                showMessageByID(16);
                // After the message, the main UI object receives OnFriendWindowClick through
                // SendMessage; the Find call throws if that object is not present.
                GameObject.Find("MainUILogic").SendMessage("OnFriendWindowClick");
                break;
            case ErrorType.POWER_TIMES_FULL:
                showMessageByID(110);
                break;
            case ErrorType.POWER_SEND_ALREADY:
                showMessageByID(17);
                break;
			case ErrorType.ADD_FRIEND_ALREADY_MAIL:
				showMessageByID(147);
				break;
            case ErrorType.BAG_MAX:
                showMessageByID(101);
                break;
            case ErrorType.SHOP_PVP_TIMES:
                showMessageByID(141);
                break;
            case ErrorType.FRIEND_MAX:
                showMessageByID(140);
                break;
            case ErrorType.LEAD_POINT_NOT_ENOUGH:
                showMessageByID(55);
                break;

            // pvp
            case ErrorType.BATTLE_PVP_TIMES:
                showMessageByID(142);
                break;

            case ErrorType.PVP_SHOP_SCORE:
                // The reason is read from a field on the player. Any reason other than the two
                // named ones shows the same row as a score shortfall.
                if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().enPVPShopError == Games.CharacterLogic.PVPShopError.SCORE_NOT_ENOUGH)
                {
                    showMessageByID(143);
                }
                else if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().enPVPShopError == Games.CharacterLogic.PVPShopError.GOLD_NOT_ENOUGH)
                {
                    showMessageByID(158);
                }
                else
                {
                    showMessageByID(143);
                }
                break;
            case ErrorType.PVP_SHOP_ERR:
                showMessageByID(144);
                break;

            case ErrorType.BATTLE_PVP_ERR:
                showMessageByID(138);
                break;
            case ErrorType.BATTLE_PVP_ERR_CARD_ERR:
                showMessageByID(138);
                break;
            case ErrorType.BATTLE_PVP_RANK_ERR:
                showMessageByID(136);
                break;

            case ErrorType.BATTLE_PVP_LIST_ERR:
                showMessageByID(137);
                break;

            case ErrorType.SCODE_ERR:
                showMessageByID(151);
                break;
            case ErrorType.REGISTER_ERROR_2:
                showMessageByID(6);
                break;
            case ErrorType.ACCOUNT_ID_ERROR:
                //显示账号非法
                showMessageByID(3);
                break;
            case ErrorType.DOM_DAY_TIMES_LIMIT:
                // Sets the account's DominationTimes to 3 before showing the limit message.
                card.PlayerAccount.PlayerAccountManager.Instance().DominationTimes = 3;
                showMessageByID(154);
                break;
            case ErrorType.REGISTER_ERROR_BIL:
                showMessageByID(27);
                break;
            //完善修改密码界面
            case ErrorType.REGISTER_ERROR_3:
                showMessageByID(28);
                break;
            case ErrorType.ACCOUNT_LOGIN_NOTFIND:
                showMessageByID(41);
                break;
            case ErrorType.ACCOUNT_LOGIN_PWDERROR:
                showMessageByID(152);
                break;
            case ErrorType.SHOP_EXPBOOK_TIMES:
                showMessageByID(159);
                break;
            case ErrorType.DOM_DAY_LIMIT:
                showMessageByID(164);
                // The yes button of this message returns to the main screen.
                UIEventListener.Get(getYesButton()).onClick += GoMain;
                break;
            case ErrorType.SCODE_use_ERR:
                showMessageByID(166);
                break;
            default:
                // A cast enum that has no named member prints as its number, so unmapped codes
                // still appear in the log.
                Debug.LogError("服务器返回错误信息:" + (ErrorType)type);
                break;
        }
    }
    /// <summary>
    /// Click handler that opens the shop through MainUILogic, finding and caching it first if no
    /// instance has been cached yet.
    /// </summary>
    public static void GoShop(GameObject button)
    {
		if(mainLogic==null)
		{
			mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		}
		mainLogic.OnShopClick();
    }
    /// <summary>
    /// Click handler that returns to the main screen, using the same lazy lookup of MainUILogic.
    /// </summary>
    public static void GoMain(GameObject button)
    {
        if (mainLogic == null)
        {
            mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
        }
        mainLogic.OnMainClick();
    }

    /// <summary>
    /// 绑定成功,返回活动界面
    /// </summary>
    /// <param name="button"></param>
    public static void GoBindFinish(GameObject button)
    {
        // Goes through SendMessage by method name instead of a direct call, so the receiving
        // method is resolved only at runtime.
        Debug.Log("public static void GoBindFinish");
        if (mainLogic == null)
        {
            mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
        }
        mainLogic.SendMessage("OnBindSuccess");
    }
    
    /// <summary>
    /// Handler for the yes button of the power offer. The price depends on the count that
    /// showErrorMessage has already raised for this offer.
    /// </summary>
    public static void BuyPower(GameObject button)
    {
        // The price checked is the one the offer quoted: 50 per purchase of the day.
        if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().dollar < 50 * Games.CharacterLogic.Obj_MyselfPlayer.GetMe().TodayEnergyTime)
        {
            // Shows the low-funds message, whose yes button then leads to the payment window.
            showMessageByID(73);
            UIEventListener.Get(getYesButton()).onClick += GoRecharge;
            // Takes back the provisional increment so that the next offer on the same day quotes
            // the same price again.
            Games.CharacterLogic.Obj_MyselfPlayer.GetMe().TodayEnergyTime--;
            return;
        }
        // Sends the purchase with the enum converted to its int value; the result comes back
        // through BuyPowerDone.
        NetworkSender.Instance().buySth(BuyPowerDone, System.Convert.ToInt32(StoreController.BuyType.BuyPower)); 
    }
    
    
    /// <summary>
    /// Handler for the no button: takes back the count that was raised when the offer was shown.
    /// </summary>
    public static void CancelBuyPower(GameObject button)
    {
        Games.CharacterLogic.Obj_MyselfPlayer.GetMe().TodayEnergyTime--;
    }
    
    /// <summary>
    /// Adds one to a click statistic stored in player prefs under "Btn" plus the enum's number,
    /// then opens the payment window.
    /// </summary>
    public static void GoRecharge(GameObject button)
    {
        PlayerPrefsX.StatisticsIncrease( "Btn" + (int)LogicInfo.Btn.RechargeConfim);
		if(mainLogic==null)
		{
			mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		}
		mainLogic.OnPaymentWindowClick();
    }

    /// <summary>
    /// On success, refreshes the top bar and records today as the day of the last purchase. A later
    /// offer on the same day then gives 0 in showErrorMessage and keeps counting up, while a later
    /// day resets the count to 1. On failure only an error is logged and the counter keeps its
    /// increment.
    /// </summary>
    public static void BuyPowerDone(bool isSuccess)
    {
        if (isSuccess)
        {
            if (mainLogic==null)
            {
				mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
            }
            mainLogic.SendMessage("refreshTopBar");
            Games.CharacterLogic.Obj_MyselfPlayer.GetMe().LastPayEnergyDayFromLogin = Games.CharacterLogic.Obj_MyselfPlayer.GetMe().daysAfterFirstLogin;
            showMessageByID(59);
        }
        else
        {
            Debug.LogError("Shop Buy Error !");
        }
    }
    
    public static void showReviveMessage()
    {
    }
    
    /// <summary>
    /// Gives the controller a chance to run ShowBottomNotice before the popup is destroyed.
    /// Object.Destroy takes effect at the end of the frame, but topFrame is set to null at once, so
    /// the next show starts clean.
    /// </summary>
    public static void removeMessage()
    {
        if (topFrame != null)
        {
            topFrame.GetComponent<TipsController>().ShowBottomNotice();
            UnityEngine.Object.Destroy(topFrame);
            topFrame = null;
        }

        // Only the yes and no fields are reset here; the bag-full button fields keep their values.
        buttonYes=null;
        buttonNo=null;
    }
    
    /// <summary>
    /// Closes the current popup only if it is a waiting popup, so a message shown over it stays
    /// open. The button fields are left unchanged.
    /// </summary>
    public static void removeWaitingMessage()
    {
        if (topFrame != null)
        {
            TipsController tc = topFrame.GetComponent<TipsController>();
            if (tc.getMessageType() == MessageType.WaitingTips)
            {
                topFrame.GetComponent<TipsController>().ShowBottomNotice();
                UnityEngine.Object.Destroy(topFrame);
                topFrame = null;
            }
        }
    }

    public static GameObject getbuttonShop()
    {
        return buttonShop;
    }
    
    public static GameObject getbuttonUpdate()
    {
        return buttonUpdate;
    }
    
    public static GameObject getbuttonSell()
    {
        return buttonSell;
    }
    
    /// <summary>
    /// These getters return the static fields as they are, so they give null before any popup is
    /// shown and after removeMessage.
    /// </summary>
    public static GameObject getYesButton()
    {
        return buttonYes;
    }
    
    public static GameObject getNoButton()
    {
        return buttonNo;
    }

    /// <summary>
    /// Stores the text for later use through getInputText.
    /// </summary>
    public static void setInputText(string text)
    {
        inputText = text;
    }

    public static string getInputText()
    {
        return inputText;
    }

    /// <summary>
    /// Loads the login scene only if it is not already the current scene, and logs in either case.
    /// </summary>
    public static void ReturnLoginScene(GameObject go)
    {
        
        if (GameManager.Instance.sceneName != "LoginScene")
        {
            GameManager.Instance.LoadLevel("LoginScene");
        }

        Debug.Log("Test for messageTips : return to login UI");
    }

    public static void LinkToWebside(GameObject go)
    {
        // Chooses a notice page by the platform name string; any name that does not match falls
        // through to the last branch.
        if (PlatfomDefine.Instance().GetPlatformName() == "91")
        {
            Application.OpenURL("http://serverlist-91.example/notice.html");
        }
        else if (PlatfomDefine.Instance().GetPlatformName() == "360")
        {
            Application.OpenURL("http://serverlist-360.example/notice.html");
        }
        else if (PlatfomDefine.Instance().GetPlatformName() == "Alipay")
        {
            Application.OpenURL("http://serverlist-ali.example/notice.html");
        }
        else
        {
            Application.OpenURL("http://serverlist-appstore.example/notice.html");
        }
    }
    
}

/// <summary>
/// WEB view.
/// 
/// shows a WebView message inside a image border, covering regular game play area. 
/// uses the same basic manager as "message" board, but in no way related to the "message" board
/// no buttons are added. prefab is responsible for updating display and itemlist data. 
/// 
/// </summary>

public class WebView : MonoBehaviour {
    /// <summary>
    /// Separate from TipsManager.topFrame, so removeMessage never closes a web view and each popup
    /// kind must be removed with its own method.
    /// </summary>
    public static GameObject topFrame = null;
    private static int box_z = -70;
    private string url_str = "http://192.168.1.107/SdkDemo";

    /// <summary>
    /// Each mode maps to one WebViewTips.WebViewType in ShowWebView.
    /// </summary>
    public enum webViewMode {       
        MESSAGEBOX,
        RAIDER,
        NOTICE
    };

    void Start()
    {
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Destroys the current web popup, if there is one, and clears the reference so that
    /// ShowWebView can create a new one.
    /// </summary>
    public static void removeWebView()
    {
        if (topFrame != null)
        {
            Object.Destroy(topFrame);
            topFrame = null;
        }
    }

    public static void ShowWebView(string url)
    {
        // Defaults to the plain message-box mode.
        ShowWebView(url, webViewMode.MESSAGEBOX);
    }

    public static void ShowWebView(string url, webViewMode mode)
    {
        Debug.Log("Enter ShowWebView!");
        // Any earlier web popup is destroyed first, so only one exists at a time.
        removeWebView();

        topFrame = ResourceManager.Instance.LoadPopUp("WebViewTips");
        topFrame.transform.parent = GameObject.Find("UI Root (2D)").transform;
        topFrame.transform.localScale = Vector3.one;
        topFrame.transform.localPosition = new Vector3(0, 0, box_z);

        WebViewTips _tips = topFrame.GetComponent<WebViewTips>();
        Debug.Log("ShowWebView url = " + url);
        // Unity's bool conversion is false when the component is missing. In that case the loaded
        // popup stays on screen with no page until removeWebView is called.
        if (_tips)
        {
            switch (mode)
            {
                case webViewMode.MESSAGEBOX:
                    _tips.OpenWebWinow(WebViewTips.WebViewType.DEFAULT, url);
                    break;
                case webViewMode.RAIDER:
                    _tips.OpenWebWinow(WebViewTips.WebViewType.RAIDER, url);
                    break;
                case webViewMode.NOTICE:
                    _tips.OpenWebWinow(WebViewTips.WebViewType.NOTICE, url);
                    break;
                // Only reached by a cast value outside the three modes; the popup then stays open
                // without a page.
                default:
                    break;
            }                            
        }
        else
        {
            Debug.Log("WebViewTips is NULL!!!");
        }        
    }
}
