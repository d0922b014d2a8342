/*
 * Drives a pre-battle panel that lists assist friends for the player to pick. On enable it clears
 * leftover rows, reads the player's assistance list and installs three callbacks on a BagItemsPage
 * component: one sorts the list, one builds a row per friend, and one destroys the built rows.
 * Each row carries the friend's guid as its GameObject name. A click on the row's icon parses that
 * name to show card details; a click on the row records the friend, writes its card into the saved
 * battle array and asks MainUILogic to open the formation window.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using GCGame.Table;
using Games.LogicObject;

using Games.CharacterLogic;

public class SelectBattleAssistController : UIContorller
{

    public UIScrollBar scrollBar;
    /// <summary>
    /// Resource name passed to ResourceManager.loadWidget, so one instance of this widget is made
    /// per friend row.
    /// </summary>
    private string SelectAssistItem = "FriendAssistItem";
    public GameObject listParent;


    private MainUILogic mainLogic;
    //需要塞的item数据
    private List<AssistFriend> assistanceList;
    /// <summary>
    /// Holds every row built by ShowCardItem so resetItems can destroy them all in one pass.
    /// </summary>
    private List<GameObject> items = new List<GameObject>() ;
    private Transform cachedTransform;
    /// <summary>
    /// Used as a flag, not a guid: 0 means no row has been built since the last reset, and
    /// ShowCardItem sets it to -1 once it records the first row.
    /// </summary>
    private int friendGuid;
    public UIDraggablePanel dragPanel;
    /// <summary>
    /// First row built after a reset, handed out by getGuideItem.
    /// </summary>
    private GameObject guideItem;
    void Awake()
    {
    }

    void OnEnable()
    {
        Obj_MyselfPlayer.GetMe().bInPvP = false;
        // Looked up again on every enable; NeedToMoveIn reads its CenterPos, so this must run
        // before the move-in call below.
        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
        curApperaPos = MainUILogic.PosEnum.CENTERPOS;
        this.NeedToMoveIn();
        int ChildCount = listParent.transform.childCount;
        //有可能还存在 子物体 做清空操作
        for (int i = ChildCount - 1; i >= 0; i--)
        {
            Destroy(listParent.transform.GetChild(i).gameObject) ;
        }
        // Destroy only takes effect at the end of the frame, so the grid is flagged to lay out its
        // children again.
        listParent.GetComponent<UIGrid>().repositionNow = true;
        //得到数据
        assistanceList = Obj_MyselfPlayer.GetMe().AssistanceList;
        cachedTransform = transform;
        friendGuid = 0 ;
        //调用BagItemsPage做item创建
        BagItemsPage bagItemsPage = cachedTransform.GetComponent<BagItemsPage>();
        if (bagItemsPage != null)
        {
            // Handlers are nulled before being added so that repeated enables do not stack
            // duplicate callbacks.
            bagItemsPage.onCalculateShowAssistFriendItemsFunction = null;
            bagItemsPage.onDragonFinishedClearItemsFun = null;
            bagItemsPage.onShowAssistFriendItemFunction = null;

            bagItemsPage.onCalculateShowAssistFriendItemsFunction += CalculateShowItems;
            bagItemsPage.onDragonFinishedClearItemsFun += OnDragonFinishedClearItemsFun;
            //向BagItemsPage 提供生成每个item用的接口,用于实例化每个item 有参数可以带
            bagItemsPage.onShowAssistFriendItemFunction += ShowCardItem;

        }
        if (cachedTransform != null)
        {
            // Started only after the callbacks are installed, because the page calls back into
            // CalculateShowItems and ShowCardItem to fill the list.
            cachedTransform.GetComponent<BagItemsPage>().StartBagItemPages();

        }     
        listParent.GetComponent<UIGrid>().repositionNow = true;
        if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.COPY)//引导完成后结束
        {
            GuideCopy.Instance.NextStep();
        }
           
             
   }

    //移入动画
    public override void NeedToMoveIn()
    {
        //暂时动画写死。因为后面整体界面情况还不确定
        if (curApperaPos == MainUILogic.PosEnum.CENTERPOS)
        {
            // Snaps the panel to the center anchor at alpha 0, then fades it to 1 over 0.2
            // seconds.
            this.transform.localPosition = mainLogic.CenterPos.localPosition;
            tweenAlpha = this.gameObject.GetComponent<TweenAlpha>();
            this.gameObject.GetComponent<UIPanel>().alpha = 0;
            TweenAlpha.Begin(this.gameObject, 0.2f, 1);
        }
    }

    //移出动画
    /// <summary>
    /// 将要移到哪里去？
    /// </summary>
    public override void NeedToMoveOut(MainUILogic.PosEnum finalPos)
    {
        // The requested position is stored even when nothing else happens. CENTERPOS just hides
        // the panel. LEFTPOS slides from center to left while fading to 0 over 0.4 seconds and
        // then calls OnSelectBattleAssistMoveOutFinished on the team controller. Any other value
        // does nothing more.
        curApperaPos = finalPos;
        if (curApperaPos == MainUILogic.PosEnum.CENTERPOS)
        {
            gameObject.SetActive(false);
            return;
        }
        else if (curApperaPos == MainUILogic.PosEnum.LEFTPOS)
        {
            tweenTransform = this.gameObject.GetComponent<TweenTransform>();
            tweenTransform.delay = 0;
            TweenTransform tween = TweenTransform.Begin(this.gameObject, 0.4f, mainLogic.CenterPos, mainLogic.LeftPos);
            tween.eventReceiver = mainLogic.getController(MainUILogic.ChildIndex.TeamController);
            tween.callWhenFinished = "OnSelectBattleAssistMoveOutFinished";

            tweenAlpha = this.gameObject.GetComponent<TweenAlpha>();
            tweenAlpha.delay = 0;
            this.gameObject.GetComponent<UIPanel>().alpha = 1;
            TweenAlpha.Begin(this.gameObject, 0.4f, 0);
        }
        else
            return;
    }

    void Update()
    {
        FreashScroll();

    }
    private void FreashScroll()
    {
        // At either end of the scroll range the vertical drag scale drops to 0.1, so dragging past
        // the ends moves the list a tenth as far; anywhere between, it is 1.
        if (scrollBar.scrollValue == 0 || scrollBar.scrollValue == 1)
        {
            dragPanel.scale.y = 0.1f;
        }
        else
        {
            dragPanel.scale.y = 1;
        }
    }
    #region 塞item部分
    //创建item
    public void ShowCardItem(AssistFriend af)
    {
        if (af == null)
            return;
        // Friends with no card template or an empty name get no row and leave friendGuid
        // untouched, so the guide item is the first friend that passes this check.
        if (af.cardTempleId == 0 || af.name == string.Empty)
        {
            return;
        }
        GameObject go = ResourceManager.Instance.loadWidget(SelectAssistItem);
        go.transform.parent = listParent.transform;
        go.transform.localPosition = new Vector3(0, 0, -1);
        go.transform.localScale = new Vector3(1, 1, 1);

        UILabel LabelName = go.transform.FindChild("LabelName").GetComponent<UILabel>();
        LabelName.text = af.name;
        UILabel LabelFriend = go.transform.FindChild("LabelFriend").GetComponent<UILabel>();
        // Wording depends only on whether the friend is on the player's friend list.
        LabelFriend.text = af.isMyFriend ? "莫逆之交" : "萍水相逢";
        UILabel LabelLeaderSkill = go.transform.FindChild("LabelLeaderSkill").GetComponent<UILabel>();
        Tab_Card tabCard = TableManager.GetCardByID(af.cardTempleId);
        Tab_Leaderskill leaderSkill = TableManager.GetLeaderskillByID(tabCard.SkillLeader);
        // A card whose leader skill id has no table entry gets an empty skill label.
        if (leaderSkill != null)
        {
            LabelLeaderSkill.text = LanguageManger.GetWords(leaderSkill.Name);
        }
        else
        {
            LabelLeaderSkill.text = string.Empty;
        }
        UILabel LabelFriendValue = go.transform.FindChild("LabelFriendValue").GetComponent<UILabel>();
        LabelFriendValue.text = af.friendShipNum.ToString();
        UILabel LabelFriendLevel = go.transform.FindChild("LabelFriendLevel").GetComponent<UILabel>();
        LabelFriendLevel.text = af.level.ToString();
        // These lookups go through the CardIcon path and must stay above the rename of that child
        // further down, which changes its name to the guid.
        UILabel LabelLevel = go.transform.FindChild("CardIcon/LabelLevel").GetComponent<UILabel>();
        LabelLevel.text = af.cardLevel.ToString();
        UISprite IconHeadSprite = go.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
        string headIcon = TableManager.GetAppearanceByID(TableManager.GetCardByID(af.cardTempleId).Appearance).HeadIcon;
        AtlasManager.Instance.setHeadName(IconHeadSprite, headIcon);
        UISprite attributeSprite = go.transform.FindChild("Attribute").GetComponent<UISprite>();
        // Element picks the attribute sprite, while Star picks both the attribute background and
        // the square frame.
        attributeSprite.spriteName = UserCardItem.elementTypeName[TableManager.GetCardByID(af.cardTempleId).Element];
        UISprite attributeback = go.transform.FindChild("AttributeBg").GetComponent<UISprite>();
        attributeback.spriteName = UserCardItem.elementFrameName[TableManager.GetCardByID(af.cardTempleId).Star];
        UISprite fremeSprite = go.transform.FindChild("CardIcon/Frame").GetComponent<UISprite>();
        fremeSprite.spriteName = UserCardItem.spriteSquareFrameName[TableManager.GetCardByID(af.cardTempleId).Star];
        // The guid string becomes the row name, which SelectAssistHero parses back with long.Parse
        // to find the friend.
        go.name = af.guid.ToString();
        UIEventListener.Get(go).onClick += SelectAssistHero;

        GameObject goIcon = go.transform.FindChild("CardIcon").gameObject;
        // The icon is renamed too, so SelectCardInfo can parse the same guid from whichever object
        // was clicked.
        goIcon.name = af.guid.ToString();
        UIEventListener.Get(goIcon).onClick += SelectCardInfo;
        if (friendGuid == 0)
        {
            guideItem = go;
            friendGuid = -1;
        }

        items.Add(go);
        


    }
    //对数据做处理 对item 按顺序排序  
    public List<AssistFriend> CalculateShowItems()
    {
        // Sorts the list in place, and this list is the one held by Obj_MyselfPlayer, so the
        // player's own list order changes too.
        assistanceList.Sort(CompareTo);
        return assistanceList;
    }
    // 清除item列表数据
    public void OnDragonFinishedClearItemsFun(UIDraggablePanel.DragonMode dragonMode)
    {
        resetItems();
    }

    public void resetItems()
    {
        foreach (GameObject item in items)
        {
            // Skips entries that Unity already reports as destroyed. Detaching the parent first
            // removes the row from the grid at once, since Destroy is deferred to the end of the
            // frame.
            if (item != null)
            {
                item.transform.parent = null;
                Destroy(item);
            }
        }
        items.Clear();
    }
    void OnDisable()
    {
        resetItems();
        // Reset together with the rows so the next enable picks a fresh guide item.
        friendGuid = 0;
        Debug.Log("dbg:selectAssist Complete!!!");
    }
    #endregion



    #region 排序 搜索  选中操作

    /// <summary>
    /// Sorts by friendship value in descending order, then by card star in descending order. For
    /// example, A at 50 and B at 30 gives 30.CompareTo(50), which is negative, so A comes first.
    /// </summary>
    public static int CompareTo(AssistFriend cardA, AssistFriend cardB)
    {
        if (cardB.friendShipNum != cardA.friendShipNum)
        {
            return cardB.friendShipNum.CompareTo(cardA.friendShipNum);
        }
        else
        {
            return TableManager.GetCardByID(cardB.cardTempleId).Star.CompareTo(TableManager.GetCardByID(cardA.cardTempleId).Star);
        }
    }

    public void updateBattleArray(AssistFriend af)
    {
       
        Debug.Log("dbg:update select Guid:" + af.guid);
        // Reloads the array before editing it. If CheckSetState is false, only nfightFriendPos is
        // set, from GetTeamFightNum. Otherwise, with no recorded slot, the card goes into the
        // first slot holding -1 and that index is recorded; if no slot holds -1, nothing changes.
        // With a recorded slot, that slot is overwritten. The array is saved in every case.
        Obj_MyselfPlayer.GetMe().LoadbattleArray();
        long[] battleArray = Obj_MyselfPlayer.GetMe().battleArray;
        if(!(Obj_MyselfPlayer.GetMe().CheckSetState()))
        {
            Obj_MyselfPlayer.GetMe().nfightFriendPos = Obj_MyselfPlayer.GetMe().GetTeamFightNum();
        }
        else
        {
          if(Obj_MyselfPlayer.GetMe().CheckSetState() && Obj_MyselfPlayer.GetMe().nfightFriendPos < 0)
          {
              for(int i = 0; i < battleArray.Length;i++)
              {                      
                  if(battleArray[i]  == -1)
                  { 
                     battleArray[i] = af.cardGuiId ;
                     Debug.Log("dbg:update select cardGuiId:" + af.cardGuiId);                                
                     Obj_MyselfPlayer.GetMe().nfightFriendPos = i ;
                     break ;
                  }
              }
          }
          else
          {
              battleArray[Obj_MyselfPlayer.GetMe().nfightFriendPos] = af.cardGuiId ;
              Debug.Log("dbg:update select cardGuiId:" + af.cardGuiId);
          }
        }
        Obj_MyselfPlayer.GetMe().SavebattleArray();
    }
    #region  回调函数
    /// <summary>
    /// 选中查看详情
    /// </summary>
    /// <param name="item"></param>
    public void SelectCardInfo(GameObject item)
    {
        // Matches the friend by the guid parsed from the clicked icon's name and shows its card,
        // using the card table's Star as the quality.
        List<AssistFriend> friendList = assistanceList;
        foreach(AssistFriend af in friendList)
        {
            if (af.guid == long.Parse(item.name))
            {
                TipsManager.showCardInfoMessage(new UserCardItem{addQualityAtt = af.attackTimes,addQualityHp = af.hpTimes,  cardID = af.cardGuiId, level = af.cardLevel, quality = TableManager.GetCardByID(af.cardTempleId).Star,skillLevel = af.skillLevel,templateID = af.cardTempleId});
                break ;
            }
        }
        
    }
    /// <summary>
    /// 选中回调
    /// </summary>
    /// <param name="item"></param>
    public void SelectAssistHero(GameObject item)
    {
        // The guide step is advanced before the selection is handled.
        if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.COPY)//引导完成后结束
        {
            GuideCopy.Instance.NextStep();
        }

        List<AssistFriend> friendList = assistanceList;
        foreach(AssistFriend af in friendList)
        {
            if (af.guid == long.Parse(item.name))
            {
               // The chosen friend is stored on the player before the battle array update, which
               // reads only the passed friend.
               Obj_MyselfPlayer.GetMe().currentAssistFriend = af ;
               updateBattleArray(af);
               break ;
            }
        }
        // Sent even when no friend's guid matched the clicked row.
        mainLogic.SendMessage("OnFormationWindow");
    }
    #endregion


    /// <summary>
    /// 返回按钮
    /// </summary>
    public void OnReturnButtonClick()
    {
        this.mainLogic.SendMessage("LoadMainToPveSceneList");
    }
    #endregion
    public GameObject getGuideItem()
    {
        return guideItem;
    }
    public void SetPanelListEnable(bool bEnable)
    {
        // Enabling or disabling the drag panel turns dragging of the list on or off.
        dragPanel.enabled = bEnable;
    }



}
