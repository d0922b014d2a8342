/*
 * Runs the in-game top-up screen. Enabling the panel first asks PurchaseHelper to check for an
 * unfinished order, and requests the product list for the current platform only when no check
 * starts. The list callback rebuilds one widget per product under the grid, sorted by price, and
 * clicking a widget starts a purchase for the product whose id matches the widget's name. Both the
 * order-check and payment callbacks show a message whose yes button runs RefreshUI again.
 * Disabling the panel clears messages, resets the scroll and destroys the widgets.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.GlobeDefine;
using card.net;
using Games.CharacterLogic;

public class PaymentController : UIContorller
{
    MainUILogic mainLogic;

    public UIScrollBar scrollBar;
    public UIDraggablePanel dragPanel;

    public GameObject gridPurchase;

    private List<PurchaseInfo> purchaseList;

    /// <summary>
    /// Holds every row widget made by GetPurchaseDone so that DestroyItems can remove them before
    /// the list is rebuilt.
    /// </summary>
    private List<GameObject> items = new List<GameObject>();
    /// <summary>
    /// Name of the row prefab that ResourceManager loads once per product.
    /// </summary>
    private string purchaseListItem = "PaymentItem";

    // Use this for initialization
    void Start()
    {
        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
    }

    void OnEnable()
    {
        RefreshUI();
    }

    void OnDisable()
    {
        TipsManager.removeMessage();
        // Resets the scroll so the next opening starts at the top of the list.
        scrollBar.scrollValue = 0.0f;
        DestroyItems();
    }

    public override void NeedToMoveIn()
    {
        // Only the centre position fades in over 0.1 seconds from alpha 0. Other positions leave
        // the panel as it is.
        if (curApperaPos == MainUILogic.PosEnum.CENTERPOS)
        {
            transform.localPosition = mainLogic.CenterPos.localPosition;

            tweenAlpha = gameObject.GetComponent<TweenAlpha>();
            gameObject.GetComponent<UIPanel>().alpha = 0.0f;
            TweenAlpha.Begin(gameObject, 0.1f, 1.0f);

        }


    }

    public override void NeedToMoveOut(MainUILogic.PosEnum finalPos)
    {
        // A centre target hides the panel at once. Any other target fades it out over 0.3 seconds
        // and then calls OnPaymentMoveOutFinished on the TeamController controller.
        curApperaPos = finalPos;
        if (curApperaPos == MainUILogic.PosEnum.CENTERPOS)
        {
            Debug.Log("OOOOOO11");
            gameObject.SetActive(false);
        }
        else
        {
            tweenAlpha = gameObject.GetComponent<TweenAlpha>();
            tweenAlpha.delay = 0.0f;
            gameObject.GetComponent<UIPanel>().alpha = 1.0f;
            TweenAlpha tween = TweenAlpha.Begin(gameObject, 0.3f, 0.0f);
            tween.eventReceiver = mainLogic.getController(MainUILogic.ChildIndex.TeamController);
            tween.callWhenFinished = "OnPaymentMoveOutFinished";
        }
    }

    void Update()
    {
        FreashScroll();
    }

    public void RefreshUI()
    {
        /*
             * 延时加载内容 首先检查是否有充值后未续单的
             {
             BeginCheckOrder
             提示界面
             为确定按钮注册响应
             界面响应：RefreshUI
             }
             else
             {
             请求商品列表
             }
             */
        if (PurchaseHelper.Instance().BeginCheckOrder(OnFinishCheckOrder) == false)
        {
            // A false result means no order check started, so the list loads now. Otherwise it
            // loads only after the user confirms the check's message.
            RequestGoodsList();
        }

    }

    public void RequestGoodsList()
    {
        // A platform other than these three sends no request, so no rows are built.
        if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_91) //91
        {
            card.net.NetworkSender.Instance().Request91ProductList(GetPurchaseDone);
        }
        else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_360) //360
        {
            card.net.NetworkSender.Instance().Get360ProductList(GetPurchaseDone);
        }
        else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_ALIPAY) //支付宝
        {
            card.net.NetworkSender.Instance().GetAlipayProductList(GetPurchaseDone);
        }
    }

    void OnFinishCheckOrder(bool bSuccess, string result)
    {
        TipsManager.removeMessage();
        TipsManager.showMessage(result, string.Empty);
        // Pressing yes runs RefreshUI, which checks orders again before the list is loaded.
        UIEventListener.Get(TipsManager.buttonYes).onClick += ReShowMessage;
    }

    void ReShowMessage(GameObject button)
    {
        RefreshUI();
    }


    public void PurchseItem(GameObject item)
    {

        // If no product id matches the clicked widget's name, a new default PurchaseInfo is passed
        // to MakePurchase.
        PurchaseInfo purcInfo = new PurchaseInfo();
        for (int i = 0; i < purchaseList.Count; i++)
        {
            if (purchaseList[i].productId == item.name)
            {
                purcInfo = purchaseList[i];
                break;
            }
        }
        TipsManager.showProcessMessage("请稍候...");
        PurchaseHelper.Instance().MakePurchase(purcInfo, FinishPay);

    }
    void OnBindComplete()
    {
        if (AccountManager.Instance().CurrentAccountInfo != null)
        {
            mainLogic.OnBindSuccess();
        }
    }

    public void GetPurchaseDone(bool bSuccess)
    {
        Debug.Log("~~~~~~~~~~~~~~~~~PaymentController GetPurchaseDone~~~~~~~~~~~~~~~~~~~~~");
        // Old rows are removed first, so repeated callbacks do not stack rows. The list is read
        // from the player object whatever bSuccess is.
        DestroyItems();


        purchaseList = Obj_MyselfPlayer.GetMe().purchaseInfoList;
        if (purchaseList != null)
        {
            // The player's list is sorted in place by price, so rows appear cheapest first.
            purchaseList.Sort(CompareTo);

            for (int i = 0; i < purchaseList.Count; ++i)
            {

                //add item.
                GameObject go = ResourceManager.Instance.loadWidget(purchaseListItem);
                go.transform.parent = gridPurchase.transform;
                go.transform.localPosition = new Vector3(0.0f, 0.0f, -1);
                go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                // PurchseItem maps a click back to its product through this name.
                go.name = purchaseList[i].productId;
                UIEventListener.Get(go).onClick += PurchseItem;

                UISprite icon = go.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
                // Icons stop at 6. Rows 1 to 6 get icon_chongzhi1 to 6, and later rows reuse the
                // last one, for example i = 7 gives 8, which is clamped to 6.
                int icon_index = i + 1;

                if (icon_index > 6)
                    icon_index = 6;
                icon.spriteName = "icon_chongzhi" + icon_index;

                UILabel lbName = go.transform.FindChild("LabelName").GetComponent<UILabel>();
                lbName.text = purchaseList[i].goodsName.ToString();

                UILabel lbContent = go.transform.FindChild("LabelContent").GetComponent<UILabel>();
                lbContent.text = purchaseList[i].goodDec;

                UILabel lbPrice = go.transform.FindChild("LabePrice").GetComponent<UILabel>();
                lbPrice.text = purchaseList[i].goodsPrice + "元";

                items.Add(go);
            }
        }
        // Asks UIGrid to lay out the newly added children.
        gridPurchase.GetComponent<UIGrid>().repositionNow = true;
    }

    //升序
    public static int CompareTo(PurchaseInfo goodA, PurchaseInfo goodB)
    {
        // Ascending order by goodsPrice. List.Sort is unstable, so the order of equal prices is
        // not fixed.
        return goodA.goodsPrice.CompareTo(goodB.goodsPrice);
    }

    public void FinishPay(bool bSuccess, string result)
    {
        TipsManager.removeMessage();
        // Asks the main controller to update user info before the result is shown, whether or not
        // bSuccess is true.
        GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
        TipsManager.showMessage(result, string.Empty);
        UIEventListener.Get(TipsManager.getYesButton()).onClick += Refresh;

    }

    void Refresh(GameObject button)
    {
        Debug.Log("~~~~~~~~~~~~~~~~~PaymentController Refresh~~~~~~~~~~~~~~~~~~~~~");
        RefreshUI();
    }

    //销毁所有的item
    void DestroyItems()
    {
        foreach (GameObject item in items)
        {
            // Unity's Destroy takes effect at the end of the frame, and Clear then drops the
            // references.
            Destroy(item);
        }
        items.Clear();

    }

    //处理拖动遮挡问题
    void FreashScroll()
    {
        // Runs every frame. At either end of the scroll (exactly 0 or 1), the drag scale drops to
        // 0.1 so the panel can hardly be dragged past the edge.
        if (scrollBar.scrollValue == 0 || scrollBar.scrollValue == 1)     //一到最上和最下
        {
            dragPanel.scale.y = 0.1f;                   //不允许拖动
        }
        else
        {
            dragPanel.scale.y = 1;
        }
    }

    void OnLotteryPageClick()
    {
        // Passes the tab click on to MainUILogic by message name.
        mainLogic.SendMessage("OnLotteryWindowClick");
    }

    void OnStorePageClick()
    {
        mainLogic.SendMessage("OnStoreWindowClick");
    }


} 
