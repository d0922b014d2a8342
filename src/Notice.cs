/*
 * Shows an announcement panel. Each time the panel is enabled, it rebuilds the player's shared
 * notice list from the notice table and turns every "<n>" into a real line break. It then clears
 * UIGrid and stacks every notice inside one container: a title, content, up to three card icons,
 * buttons and a divider. The running y position is kept in mHeight. Buttons carry the notice id in
 * their names, so click handlers can find the notice in Obj_MyselfPlayer's list, open its URL or
 * SendMessage its function name to MainUILogic, and destroy the panel. An alternative layout
 * builds one NoticeItem prefab per notice, and a text-file parser can fill the same list.
 */
using System;
using System.Collections.Generic;
using Games.CharacterLogic;
using Games.GlobeDefine;
using Games.LogicObject;
using GCGame;
using GCGame.Table;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Security.Cryptography;

//公告页面类
public class Notice : MonoBehaviour
{
    private bool mIsShow = false;
    /// <summary>
    /// Receiver for the function names sent by the go-on buttons. It is found by object name in
    /// Start.
    /// </summary>
    public MainUILogic mainUILogin;

    void Start()
    {
        // Unity runs Start after the first OnEnable, so this reference is set by the time a button
        // can be clicked, but not during the first layout.
        mainUILogin = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// 显示公告
    /// </summary>
    /// <param name="parentObj">父节点</param>
    public static void ShowNotice(GameObject parentObj)
    {
        // Assigning a parent keeps the world transform, so the local position and scale are set
        // afterwards to place the window relative to parentObj.
        GameObject panel = ResourceManager.Instance.LoadWindow("Notice");
        panel.transform.parent = parentObj.transform;
        panel.transform.localPosition = new Vector3(0, 0, -550);
        panel.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Container whose children are destroyed and rebuilt on every enable, so it must be assigned
    /// before the object is first enabled.
    /// </summary>
    public GameObject UIGrid;
    //点击左侧小喇叭，
    void OnEnable()
    {
        // Order matters: the layout step reads mNoticeInfoList, which this call has just refilled.
        LoadNoticeNewWay();
        ShowOnlyOneNotice();
    }

    //获取公告内容 读取Notice.txt文件    
   private void GetNoticeInfoList()
    {
        // Missing file gives null, which leaves the current list untouched; an existing but empty
        // file clears it in FormatData.
        ArrayList arrlist = LoadNoticeFile(Application.persistentDataPath,"Notice.txt");
        if (arrlist == null)
            return;
        FormatData(arrlist);
    }
   

    //将公告的文本信息转化为公告内容对象
    private void FormatData(ArrayList arrlist)
    {
        // Each non-empty line needs at least eight tab-separated fields: id, title, content, three
        // icon ids, URL and function name. int.Parse throws on a non-numeric id or icon, and fewer
        // fields throw an index error. Example: "3\tNews\tA<n>B\t101\t-1\t-1\t-1\tOnShop" gives id
        // 3, content "A\nB", icons [101,-1,-1], URL "-1" and function "OnShop".
        Debug.Log("===== FormatData =====");
        if (arrlist == null)
            return;

        int nIndex = 0;
        Debug.Log("Start parse data.");
        // The list is replaced, not appended to. Blank lines are skipped, so nIndex ends as the
        // count of parsed notices.
        Obj_MyselfPlayer.GetMe().mNoticeInfoList.Clear();        
        foreach (string info in arrlist)
        {
            if (string.IsNullOrEmpty(info))
                continue;
            NoticeInfo noticeInfo = null;            
            noticeInfo  = new NoticeInfo();
            String[] itemvalue = info.Split('\t');
            noticeInfo.mID = int.Parse(itemvalue[0]);
            noticeInfo.mTitle = itemvalue[1];
            noticeInfo.mContent = itemvalue[2];            
            noticeInfo.mIconList.Add( int.Parse( itemvalue[3]));
            noticeInfo.mIconList.Add(int.Parse(itemvalue[4]));
            noticeInfo.mIconList.Add(int.Parse(itemvalue[5]));
            noticeInfo.mURL = itemvalue[6];
            noticeInfo.mFuncName = itemvalue[7];
            // "<n>" is the line-break marker in the data. It becomes '\n' so labels show several
            // lines and the layout's Split('\n') can count them.
            if (noticeInfo.mContent.Contains("<n>"))
            {
                noticeInfo.mContent = noticeInfo.mContent.Replace("<n>","\n");
            }
            Obj_MyselfPlayer.GetMe().mNoticeInfoList.Add(noticeInfo) ;
            nIndex++;
        }
        Debug.Log("index = " +  nIndex);
    }
    //以流的形式读取文件
    private ArrayList LoadNoticeFile(String path , String name)
    {
        // Reads every line of path/name into an ArrayList. Returns null when the file does not
        // exist, and an empty list for an empty file.
        StreamReader oReadString = null;
        string filepath = path + "/" + name;
        if (File.Exists(filepath))
        {
            oReadString = File.OpenText(filepath);
        }
        else
        {
            Debug.Log("File not exist ! " + filepath);
            return null;
        }

        string sLine;
        ArrayList arrlist = new ArrayList();
        while ((sLine = oReadString.ReadLine()) != null)
        {
            arrlist.Add(sLine);
        }
        oReadString.Close();
        oReadString.Dispose();
        return arrlist;
    }
    //删除内容
    private void DeleteFile(String path , String name)
    {
        // File.Delete does not throw when the file is absent.
        File.Delete(path+"//"+name);
    }
    /************************ 改变加载方式 Read Notice from Table File. *************************/    
    private void LoadNoticeNewWay()
    {
        // The Hashtable keys are cast to int, so they must be boxed ints. Hashtable enumeration
        // order does not follow the keys, so the list is not sorted by id.
        Obj_MyselfPlayer.GetMe().mNoticeInfoList.Clear();
        int nCount = TableManager.GetNotice().Count;
        Hashtable hashTable = TableManager.GetNotice();

        foreach (DictionaryEntry entry in hashTable)
        {
            Tab_Notice table = (Tab_Notice)entry.Value;

            NoticeInfo noticeInfo = new NoticeInfo();
            noticeInfo.mID = (int)entry.Key;
            noticeInfo.mTitle = table.Title;
            noticeInfo.mContent = table.Content;
            // Three icon slots per notice. An id of -1 marks an empty slot, which both layouts
            // skip.
            noticeInfo.mIconList.Add(table.GetIDbyIndex(0));
            noticeInfo.mIconList.Add(table.GetIDbyIndex(1));
            noticeInfo.mIconList.Add(table.GetIDbyIndex(2));
            noticeInfo.mURL = table.GoOnNet;
            noticeInfo.mFuncName = table.GoOnInterface;
            if (noticeInfo.mContent.Contains("<n>"))
            {
                noticeInfo.mContent = noticeInfo.mContent.Replace("<n>", "\n");
            }
            Obj_MyselfPlayer.GetMe().mNoticeInfoList.Add(noticeInfo);
        }
    }
    
    //更新侧边的公告栏
    private void ShowNotice()
    {
        int nNum = UIGrid.transform.childCount;            
        //Destroy()后相应的节点也被删除了，但是实际上是不会被删除的 且子物体的总数也是没有改变  所以为以后遍历方便 先存储下当前子节点数  然后去除父子关系  删除物体
        for (int i= nNum - 1; i >= 0; i--)
        {
            GameObject.Destroy(UIGrid.transform.GetChild(i).gameObject);
        }
        //取消父子关系
        UIGrid.transform.DetachChildren();
        // Asks the NGUI grid to lay out its children again. It is set once more after the new
        // items are added.
        UIGrid.GetComponent<UIGrid>().repositionNow = true; 

        //根据公告内容，依次添加到UIgrid中
        int nCount = Obj_MyselfPlayer.GetMe().mNoticeInfoList.Count;
        for (int i = 0; i < nCount; i++)
        {
            NoticeInfo item = Obj_MyselfPlayer.GetMe().mNoticeInfoList[i];
            // The index i moves each item down by one collider height in AddNoticeItem.
            AddNoticeItem(i, item);
        }
        UIGrid.GetComponent<UIGrid>().repositionNow = true; 
    }
    private void ShowOnlyOneNotice()
    {
        int nNum = UIGrid.transform.childCount;
        //Destroy()后相应的节点也被删除了，但是实际上是不会被删除的 且子物体的总数也是没有改变  所以为以后遍历方便 先存储下当前子节点数  然后去除父子关系  删除物体
        for (int i = nNum- 1; i >= 0; i--)
        {
            GameObject.Destroy(UIGrid.transform.GetChild(i).gameObject);
        }
        //取消父子关系
        UIGrid.transform.DetachChildren();
        UIGrid.GetComponent<UIGrid>().repositionNow = true;

        // mHeight is the shared y cursor. Resetting it here makes each rebuild start at the top;
        // without the reset, every re-enable would continue below the previous layout.
        mHeight = 235;
        AddOnlyOneNotice();
        UIGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    private void AddOnlyOneNotice()
    {
        // One container holds every notice as its children, stacked by the shared mHeight cursor
        // rather than by the grid.
        GameObject ItemObject = ResourceManager.Instance.loadWidget("OnlyOneNoticeItem");
        ItemObject.transform.parent = UIGrid.transform;
        
        ItemObject.transform.localPosition = Vector3.zero + new Vector3(0, 0, 0);
        ItemObject.transform.localScale = Vector3.one;

        int nCount = Obj_MyselfPlayer.GetMe().mNoticeInfoList.Count;
        for (int i = 0; i < nCount; i++)
        {
            NoticeInfo item = Obj_MyselfPlayer.GetMe().mNoticeInfoList[i];
            AddOnlyOneItem(ItemObject,i,item);
        }
        
    }
    private void AddOnlyOneItem(GameObject ItemObject,int index,NoticeInfo noticeInfo)
    {
        float fSizeHeight = ItemObject.gameObject.GetComponent<BoxCollider>().size.y;
        //获得描述部分高度        
        float fDesHeight = 1 * 30;
        String[] strlines = noticeInfo.mContent.Split('\n');
        foreach (String line in strlines)
        {
            fDesHeight = fDesHeight + 30;
        }
        //获得图标部分
        bool bHadIcon = false;
        foreach (int iconid in noticeInfo.mIconList)
        {
            if (iconid != -1 )
            {
                bHadIcon = true;
                break;
            }
        }
        if (bHadIcon)
            fDesHeight = fDesHeight + 150;
        //按钮部分
        if (noticeInfo.mFuncName != "-1" || noticeInfo.mURL != "-1")
            fDesHeight = fDesHeight + 100;

        //拒这三部分的高度得出第一部分高度
        float fFirstPart = fSizeHeight + fDesHeight;


        // Worked trace for a first notice with two content lines, one icon and one button:
        // 235-20=215 (title), 215-40=175 (content), 175-150-(2+1)*15=-20 (icons), -20-130=-150
        // (button), -150-65=-215 (divider). The box height is then 215+500=715, its centre y is
        // -357.5+300=-57.5, and cellHeight is 215.
        mHeight = mHeight - 20;

        //添加标题文本
        GameObject TitleObject = ResourceManager.Instance.loadWidget("NoticeLabel");
        UILabel TitleLabel = TitleObject.gameObject.GetComponent<UILabel>();
        TitleLabel.text = "[F0A402]" + noticeInfo.mTitle + "[-]";
            
        TitleObject.transform.parent = ItemObject.transform;

        TitleObject.transform.localPosition = new Vector3(-200,mHeight, -1);
        TitleObject.transform.localScale = new Vector3(30, 30, 1);
        Debug.Log("1 mHeight = " + mHeight);
        mHeight = mHeight - 40;



        //添加描述部分的文本
        GameObject ContenObject = ResourceManager.Instance.loadWidget("NoticeLabel");
        UILabel ContentLabel = ContenObject.gameObject.GetComponent<UILabel>();
        ContentLabel.text = noticeInfo.mContent;

        ContenObject.transform.parent = ItemObject.transform;

        ContenObject.transform.localPosition = new Vector3(-200,mHeight, -2);
        ContenObject.transform.localScale = new Vector3(25, 25, 1);
        Debug.Log("2 mHeight = " +mHeight);
        //新写的轮空位置粗略计算  不太科学 可以调整计算格式 先能不错开显示物品就OK
        mHeight -= 150;

        // Each content line moves the cursor down 15 more, plus one extra line.
        mHeight -= (strlines.Length + 1) * 15;
        //添加图标部分
        int nIndex2 = 1;
        foreach (int iconid in noticeInfo.mIconList)
        {
            // Empty slots are skipped without advancing nIndex2, so the placed icons fill x =
            // -140, 0 and 140 from left to right, whichever slot was empty.
            if (iconid == -1)
                continue;
            GameObject IconObject = ResourceManager.Instance.loadWidget("CardIcon");

            IconObject.transform.parent = ItemObject.transform;
            IconObject.transform.localScale = Vector3.one;
            IconObject.transform.name = iconid.ToString();
            UISprite hahauiFrame = IconObject.transform.FindChild("Icon").GetComponent<UISprite>();
       
            if (IconObject != null)
            {
                IconObject.gameObject.SetActive(true);
                hahauiFrame.gameObject.SetActive(true);
                IconObject.GetComponent<BoxCollider>().size = new Vector2(120, 120);
                IconObject.transform.name = iconid.ToString();
            
                UISprite uiIcon = IconObject.transform.FindChild("Icon").GetComponent<UISprite>();
                AtlasManager.Instance.setHeadByTempletID(uiIcon, iconid);
            
                uiIcon.MakePixelPerfect();
                UISprite uiFrame = IconObject.transform.FindChild("Frame").GetComponent<UISprite>();
                // The frame sprite is picked by indexing spriteSquareFrameName with the card's
                // Star value, so the icon id must exist in the card table.
                uiFrame.spriteName = UserCardItem.spriteSquareFrameName[TableManager.GetCardByID(iconid).Star];
                // Deactivating and then reactivating the object makes Unity run its OnDisable and
                // OnEnable again.
                uiFrame.gameObject.SetActive(false);
                uiFrame.gameObject.SetActive(true);
            }

            switch(nIndex2)
            {
                case 1:
                    IconObject.transform.localPosition = Vector3.zero + new Vector3(-140, mHeight, -3);
                    break;
                case 2:
                    IconObject.transform.localPosition = Vector3.zero + new Vector3(0, mHeight, -3);
                    break;
                case 3:
                    IconObject.transform.localPosition = Vector3.zero + new Vector3(140, mHeight, -3);
                    break;
                default:
                    break;
            }
            ++nIndex2;
        }
        // nIndex2 above 1 means at least one icon was placed, so room for the icon row is
        // reserved.
        if(nIndex2 >1)
        {
            mHeight = mHeight - 130;
        }

        //添加按钮部分
        //按钮部分的位置应是两个按钮一起缩进显示  所以根据标记来确定按钮位置  缩进两个则两个居中对称显示  略有缩进则一个居中显示
        bool HadGoOn = false;
        bool HadGoNet = false;
        GameObject GoNetObject = null;
        GameObject GoOnObject = null;
        // "-1" means no URL. The name "GoNet_<id>" lets the click handler recover the notice id.
        if (noticeInfo.mURL != "-1")
        {
            HadGoNet = true;
            GoNetObject = ResourceManager.Instance.loadWidget("ButtonGoNet");
            GoNetObject.transform.parent = ItemObject.transform;


            GoNetObject.transform.localScale = Vector3.one;
            GoNetObject.transform.localPosition = new Vector3(-140, mHeight, -1);

            GoNetObject.transform.name = "GoNet_" + noticeInfo.mID.ToString();
            UIEventListener.Get(GoNetObject).onClick += this.OnButtonNetOnlyOne;
        }
        if (noticeInfo.mFuncName != "-1")
        {
            HadGoOn = true;
            GoOnObject = ResourceManager.Instance.loadWidget("ButtonGoOn");

            GoOnObject.transform.parent = ItemObject.transform;
            GoOnObject.transform.localScale = Vector3.one;
            GoOnObject.transform.localPosition = new Vector3(140, mHeight, -1);

            GoOnObject.transform.name = "GoOn_" + noticeInfo.mID.ToString();
            UIEventListener.Get(GoOnObject).onClick += this.OnButtonGoOnlyOne;
        }
        Debug.Log("3 mHeight = " + mHeight);
        // A lone button is moved to x = 0 to centre it. With both buttons, they stay at -140 and
        // 140.
        if (HadGoOn && !HadGoNet)
        {
            GoOnObject.transform.localPosition = new Vector3(0, mHeight, -1);
        }
        else if (!HadGoOn && HadGoNet)
        {
            GoNetObject.transform.localPosition = new Vector3(0, mHeight, -1);
        }
        if (HadGoOn || HadGoNet)
        {
            mHeight = mHeight - 65;
        }

        GameObject TitlefengexianObject = ResourceManager.Instance.loadWidget("fengexian3");
        TitlefengexianObject.transform.parent = ItemObject.transform;
        TitlefengexianObject.transform.localPosition = new Vector3(0, mHeight, -1);
        TitlefengexianObject.transform.localScale = new Vector3(500, 2, -1);
        Debug.Log("4 mHeight = " + mHeight);



        //计算出这三部分的高度得到最初根据文本定义的box高度调整为总的加入图标容器中的高度
        float fNowSize = ItemObject.gameObject.GetComponent<BoxCollider>().size.x;
        // Each notice overwrites the size, so the box ends up sized from the final cursor: its
        // distance below zero plus a 500 margin.
        float fAdjustSize = Math.Abs(mHeight) + 500;
        ItemObject.gameObject.GetComponent<BoxCollider>().size = new Vector2(fNowSize,fAdjustSize );
        /* box的中心点依然取GameObject自身的知心  导致最终结果box不能和图标重合  所以调整中心点为图形中心  这样不用在调整transform.localPosition了*/
        ItemObject.gameObject.GetComponent<BoxCollider>().center = new Vector2(0, -fAdjustSize / 2f +300);
        // The grid cell height follows the cursor depth, so a later grid reposition spaces items
        // by the total content height.
        UIGrid.GetComponent<UIGrid>().cellHeight = Math.Abs(mHeight);
    }
    /// <summary>
    /// Example: the name "GoNet_12" splits on '_' into ["GoNet","12"]. Splitting "12" again leaves
    /// it unchanged, so the id is 12. A name without '_' or with a non-numeric part throws. No
    /// matching notice means nothing opens.
    /// </summary>
    public void OnButtonNetOnlyOne(GameObject button)
    {

        Debug.Log("===== OnButtonNet =====");
        String strName = button.transform.name;

        //  找出id
        String[] strvalues = strName.Split('_');
        String[] number = strvalues[1].Split('_');
        int nid = int.Parse(number[0]);
        Debug.Log(" id = " + nid);
        NoticeInfo tmpinfo = null;
        foreach (NoticeInfo info in Obj_MyselfPlayer.GetMe().mNoticeInfoList)
        {
            if (info.mID == nid)
            {
                tmpinfo = info;
                break;
            }
        }
        if (tmpinfo != null)
            Application.OpenURL(tmpinfo.mURL);
    }

    /// <summary>
    /// Parses the id the same way from "GoOn_&lt;id&gt;". An empty function name falls back to
    /// "OnMainClick". The panel is destroyed only when the notice is found.
    /// </summary>
    public void OnButtonGoOnlyOne(GameObject button)
    {
        Debug.Log("===== OnButtonGo =====");
        String strName = button.transform.name;

        //  找出id
        String[] strvalues = strName.Split('_');
        String[] number = strvalues[1].Split('_');
        int nid = int.Parse(number[0]);
        Debug.Log(" id = " + nid);
        NoticeInfo tmpinfo = null;
        foreach (NoticeInfo info in Obj_MyselfPlayer.GetMe().mNoticeInfoList)
        {
            if (info.mID == nid)
            {
                tmpinfo = info;
                break;
            }
        }
        if (tmpinfo != null)
        {
            String funcname = tmpinfo.mFuncName;
            if (!string.IsNullOrEmpty(funcname))
            {
                // Unity's SendMessage calls the method of that name on every script of the
                // MainUILogic object.
                mainUILogin.SendMessage(funcname);
            }
            else
            {
                mainUILogin.SendMessage("OnMainClick");
            }
            Close();
        }
    }


    //计算字符数
    private int GetCountOfChar(string strItem, char ch)
    {
        int nCount = 0;
        string strTmp = strItem;
        while (!string.IsNullOrEmpty(strTmp))
        {
            int nIndex = strTmp.IndexOf(ch);
            if (nIndex < 0)
                break;
            ++nCount;
            strTmp = strTmp.Substring(nIndex + 1);
        }
        return nCount;
    }

    /// <summary>
    /// Hides the CardIcon1 to CardIcon3 slots, so only those filled later from non-empty icon ids
    /// are shown.
    /// </summary>
    private void InitNoticeList(GameObject notice)
    {
        for (int nIndex = 3, i = 1; i <= nIndex; ++i)
        {
            string strName = "CardIcon" + i.ToString();
            GameObject objIcon = notice.transform.FindChild(strName).gameObject;
            if (objIcon)
                objIcon.gameObject.SetActive(false);
        }
    }
    //添加公告内容 ：标题 描述 付出可有可无 图标可有可无 按钮可有可无
    float mHeight = 235;
    /// <summary>
    /// Item y is minus the collider height times nIndex. The item is named with the notice id
    /// because OnButtonGo and OnButtonNet parse the clicked button's parent name.
    /// </summary>
    private void AddNoticeItem(int nIndex, NoticeInfo noticeInfo)
    {
        GameObject NoticeItemObject = ResourceManager.Instance.loadWidget("NoticeItem");
        NoticeItemObject.transform.parent = UIGrid.transform;

        NoticeItemObject.transform.localPosition = Vector3.zero + new Vector3(0, -NoticeItemObject.GetComponent<BoxCollider>().size.y * nIndex, 0);
        NoticeItemObject.transform.localScale = Vector3.one;
        NoticeItemObject.name = noticeInfo.mID.ToString();

        InitNoticeList(NoticeItemObject);
        //title
        if (NoticeItemObject.transform.FindChild("LabelTitle"))
        {
            UILabel LabelTitle = NoticeItemObject.transform.FindChild("LabelTitle").gameObject.GetComponent<UILabel>();
            LabelTitle.text = noticeInfo.mTitle;
            LabelTitle.gameObject.SetActive(false);
            LabelTitle.gameObject.SetActive(true);
        }

        //content
        if (NoticeItemObject.transform.FindChild("LabelContent"))
        {
            UILabel LabelConent = NoticeItemObject.transform.FindChild("LabelContent").gameObject.GetComponent<UILabel>();
            LabelConent.text = noticeInfo.mContent;
            LabelConent.gameObject.SetActive(false);
            LabelConent.gameObject.SetActive(true);
        }

        //buttongo
        GameObject buttonGo = null;
        GameObject buttonNet = null;
        // Both flags start true, so a missing button child counts as present in the centring step
        // below.
        bool bGoInterface = true;
        bool bGoNet = true;
        if (NoticeItemObject.transform.FindChild("ButtonGoOn"))
        {
            buttonGo = NoticeItemObject.transform.FindChild("ButtonGoOn").gameObject;
            UIEventListener.Get(buttonGo).onClick += this.OnButtonGo;
            if(buttonGo.transform.FindChild("Background"))
            {
                GameObject Background = buttonGo.transform.FindChild("Background").gameObject;
                Background.gameObject.SetActive(false);
                Background.gameObject.SetActive(true);
            }
            // "-1" means no function, so the button is hidden and the other button can be centred.
            if (noticeInfo.mFuncName == "-1")
            {
                buttonGo.gameObject.SetActive(false);
                bGoInterface = false;
            }
        }

        //buttonnet
        if (NoticeItemObject.transform.FindChild("ButtonGoNet"))
        {
            buttonNet = NoticeItemObject.transform.FindChild("ButtonGoNet").gameObject;
            UIEventListener.Get(buttonNet).onClick += this.OnButtonNet;
            if(buttonNet.transform.FindChild("Background"))
            {
                GameObject Background = buttonNet.transform.FindChild("Background").gameObject;
                Background.gameObject.SetActive(false);
                Background.gameObject.SetActive(true);
            }
            if (noticeInfo.mURL == "-1")
            {
                buttonNet.gameObject.SetActive(false);
                bGoNet = false;
            }
        }
        //调格式
        if (bGoInterface && !bGoNet)
        {
            if (buttonGo != null)
                buttonGo.transform.localPosition = new Vector3(0, -297, -3);

        }
        else if (!bGoInterface && bGoNet)
        {
            if (buttonNet != null)
                buttonNet.transform.localPosition = new Vector3(0, -297, -3);
        }

        int nIconIndex = 1;
        foreach (int iconid in noticeInfo.mIconList)
        {
            if (iconid == -1 )
                   continue;
            // nIconIndex advances only for real ids, so the icons pack into CardIcon1, CardIcon2
            // and CardIcon3 in order.
            string strName = "CardIcon" + nIconIndex.ToString();
            if (NoticeItemObject.transform.FindChild(strName))
            {
                GameObject IconObject = NoticeItemObject.transform.FindChild(strName).gameObject;

                UISprite hahauiFrame = IconObject.transform.FindChild("Icon").GetComponent<UISprite>();
                if (IconObject != null)
                {
                    IconObject.gameObject.SetActive(true);                 
                     hahauiFrame.gameObject.SetActive(true);
                        
                    IconObject.GetComponent<BoxCollider>().size = new Vector2(120, 120);
                    // Renaming the slot to the icon id means later lookups by "CardIconN" on this
                    // item no longer find it.
                    IconObject.transform.name = iconid.ToString();

                    UISprite uiIcon = IconObject.transform.FindChild("Icon").GetComponent<UISprite>();                   
                    AtlasManager.Instance.setHeadByTempletID(uiIcon, iconid);
                    uiIcon.MakePixelPerfect();
                    UISprite uiFrame = IconObject.transform.FindChild("Frame").GetComponent<UISprite>();
                    uiFrame.spriteName = UserCardItem.spriteSquareFrameName[TableManager.GetCardByID(iconid).Star];
                    uiFrame.gameObject.SetActive(false);
                    uiFrame.gameObject.SetActive(true);
                }
                IconObject.gameObject.SetActive(false);
                IconObject.gameObject.SetActive(true);
            }
            ++nIconIndex;
        }

        NoticeItemObject.gameObject.SetActive(false);
        NoticeItemObject.gameObject.SetActive(true);

        // Toggling the grid runs its disable and enable callbacks after each item is added.
        UIGrid.gameObject.SetActive(false);
        UIGrid.gameObject.SetActive(true);

    }

    void Close()
    {
        // Destroys the whole panel, including every generated item.
        Destroy(this.gameObject);
    }

    //用按钮之前已经写好的相应函数
    public void OnButtonGo(GameObject button)
    {
        Debug.Log("===== OnButtonGo =====");
        // The button must be a direct child of an item whose name is a numeric notice id;
        // otherwise int.Parse throws.
        int id = int.Parse(button.transform.parent.name);
        NoticeInfo noticeInfo = null;
        foreach (NoticeInfo item in Obj_MyselfPlayer.GetMe().mNoticeInfoList)
        {
            if (item.mID== id)
            {
                noticeInfo = item;
                break;
            }

        }
        if(noticeInfo != null)
        {
            String funcname = noticeInfo.mFuncName;
            if (!string.IsNullOrEmpty(funcname))
            {
                mainUILogin.SendMessage(funcname);
            }
            else
            {
                mainUILogin.SendMessage("OnMainClick");
            }
            Close();
        }
    }

    public void OnButtonNet(GameObject button)
    {
        Debug.Log("===== OnButtonNet =====");
        // Same lookup as OnButtonGo, but opens the notice's URL and leaves the panel open.
        int id = int.Parse(button.transform.parent.name);
        NoticeInfo noticeInfo = null;
        foreach (NoticeInfo item in Obj_MyselfPlayer.GetMe().mNoticeInfoList)
        {
            if (item.mID == id)
            {
                noticeInfo = item;
                break;
            }

        }

        if(noticeInfo != null)
        {
            Application.OpenURL(noticeInfo.mURL);
        }
    }
}

/// <summary>
/// 公告内容类
/// </summary>
public class NoticeInfo
{
    public int mID;
    public string mTitle; //标题
    public string mContent; //公告内容
    /// <summary>
    /// Holds three icon ids, where -1 means an empty slot. For mURL and mFuncName below, "-1" means
    /// no button.
    /// </summary>
    public List<int> mIconList; //图标ID
    public string mURL = string.Empty; //指向网页
    public string mFuncName = string.Empty; //指向逻辑函数

    //构造函数  构造的为一条公告信息  由显示的数量决定个数 因为传入参数不同调用构造函数时只构造了一个的实例然后重新赋值就可以了

    public NoticeInfo()
    {
        // Creating mIconList here lets both loaders Add icon ids directly to a new instance.
        Init();
    }
    //初始化
    private void Init()
    {
        mID = 0;
        mTitle = string.Empty;
        mContent = string.Empty;
        mURL = string.Empty;
        mFuncName = string.Empty;
        mIconList = new List<int>();
    }
    //打印公告内容
    public void  PrintAllNotice()
    {
        
    }
}
