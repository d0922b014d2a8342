/*
 * Builds a list of limited activities and a matching row of activity pages, and keeps the
 * highlighted list button, the page scroll position and the player's current activity in step.
 * Start fills the player's LimitActivityCollections from the activity table and keeps those whose
 * IDs are in OpenedlimitID. It then creates one list button and one page for each kept collection,
 * both named by list order. A click goes through OnSelectLimitList, which checks the player level,
 * highlights the button and calls Refresh to scroll to the page; a drag that settles goes through
 * LimitDragFinished instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GCGame.Table;
using Games.LogicObject;
using Games.CharacterLogic;


public class LimitController : MonoBehaviour {
    private string LimitCollectionItem = "LimitActivityCollectionItem";
    public GameObject GridLimit;
    private MainUILogic mainLogic;
    /// <summary>
    /// Opened activities in list order; the index of each entry equals its listOrder and the name
    /// of its button and page.
    /// </summary>
    private List<LimitCollection> limitCollections;

    /// <summary>
    /// Maps an activity ID to its list button, so a stored curLimitClick can be turned back into a
    /// selection.
    /// </summary>
    private Dictionary<int, GameObject> ActivityDictionary;

    private LimitCollection mainLimitCollection;
    /// <summary>
    /// Width of one activity page; the scroll offset is the page index times this value.
    /// </summary>
    private float WindowSize = 640;
    private float LimitSize = 153;
    private int CurListOrderID;
    private int LastListOrderID = -1;

    public GameObject GridActivity;

    void Awake() {
        Debug.Log("===== Awake =====");
        ActivityDictionary = new Dictionary<int, GameObject>();
        limitCollections = new List<LimitCollection>();
        Debug.Log("===== Awake End =====");
    }

    /// <summary>
    /// On first activation Awake has just run and Start has not, so the dictionary is empty and
    /// nothing happens here; Start makes that first selection. Later activations reselect the
    /// activity stored in curLimitClick, or only log when it is not in the list.
    /// </summary>
    void OnEnable() {
        Debug.Log("===== OnEnable =====");
        Debug.Log("===== ActivityDictionary =====" + ActivityDictionary);
        if (ActivityDictionary.Count > 0) {
            Debug.Log("ActivityDictionary.Count>0");
            GameObject GoBackObj;
            if (ActivityDictionary.TryGetValue(Obj_MyselfPlayer.GetMe().curLimitClick, out GoBackObj)) {
                OnSelectLimitList(GoBackObj);
            }else {
                Debug.Log("Click activity need received activity content!");
            }
        }
        Debug.Log("===== OnEnable End =====");
	}

    // Use this for initialization
    void Start () {
        // Order matters: the collections must exist before AskActivityData filters them, and the
        // dictionary must be filled before the stored selection is looked up.
        Debug.Log("===== Start =====");
        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
        InitActivityData();
        AskActivityData();
        GridActivity.GetComponent<UICenterOnChild>().onFinished = LimitDragFinished;

        GameObject GoBackObj;
        if (ActivityDictionary.TryGetValue(Obj_MyselfPlayer.GetMe().curLimitClick, out GoBackObj)) {
            OnSelectLimitList(GoBackObj);
        } else {
            Debug.Log("Click activity need received activity content!");
        }

        Debug.Log("mainLogic.TargetWindow = " + Obj_MyselfPlayer.GetMe().TargetWindow);
        Debug.Log("===== Start End =====");
	}

    private void InitActivityData() {
        // Cleared first, so the player list ends up with one collection per activity table key.
        Obj_MyselfPlayer.GetMe().LimitActivityCollections.Clear();
        System.Collections.Hashtable m_Activity = TableManager.GetActivity();
        foreach (System.Collections.DictionaryEntry ActivityInfo in m_Activity) {
            LimitCollection ActivityCollection = new LimitCollection((int)ActivityInfo.Key);
            Obj_MyselfPlayer.GetMe().LimitActivityCollections.Add(ActivityCollection);
        }
    }

    private void AskActivityData() {
        // refresh activity
        foreach (LimitCollection ll in Obj_MyselfPlayer.GetMe().LimitActivityCollections) {
            foreach (int id in Obj_MyselfPlayer.GetMe().OpenedlimitID) {
                if (ll.LimitCollectionID == id) {
                    limitCollections.Add(ll);
                }
            }
        }
        CreateLimitCollectionList();
    }

    private void CreateLimitCollectionList() {
        // Existing buttons are removed by index from the last one down before new ones are added,
        // and the grid is flagged to reposition.
        int childCount = GridLimit.transform.childCount;
        for (int i = childCount - 1; i >= 0; i--) {
            Destroy(GridLimit.transform.GetChild(i).gameObject);
        }
        GridLimit.GetComponent<UIGrid>().repositionNow = true;
        for (int index = 0; index != limitCollections.Count; index++) {
            Debug.Log("limitCollections.Count" + limitCollections.Count);
            // listOrder is the position in limitCollections. The button and the page both take it
            // as their name, so a click or a drag can map back to the collection. Example: the
            // third opened activity gets listOrder 2 and objects named "2".
            limitCollections[index].listOrder = index;
            GameObject ListItem = ResourceManager.Instance.loadWidget(LimitCollectionItem);
            ListItem.transform.parent = GridLimit.transform;
            ListItem.transform.localPosition = Vector3.zero;
            ListItem.transform.localScale = Vector3.one;
            ListItem.transform.name = limitCollections[index].listOrder.ToString();
            UILabel label;
            label = ListItem.transform.FindChild("Label").GetComponent<UILabel>();
            label.text = LanguageManger.GetWords(TableManager.GetActivityByID(limitCollections[index].LimitCollectionID).LimitNameID);
            UIEventListener.Get(ListItem).onClick += OnSelectLimitList;
            // The page prefab path comes from the ActivityText column of the same activity row.
            string ActivityPath = TableManager.GetActivityByID(limitCollections[index].LimitCollectionID).ActivityText;
            GameObject ActivityGO = ResourceManager.Instance.loadActivity(ActivityPath);
            ActivityGO.transform.parent = GridActivity.transform;
            ActivityGO.transform.localPosition = Vector3.zero;
            ActivityGO.transform.localScale = Vector3.one;
            ActivityGO.transform.name = limitCollections[index].listOrder.ToString();
            // Keyed by activity ID, so the same activity added twice in one build makes Add throw.
            ActivityDictionary.Add(limitCollections[index].LimitCollectionID, ListItem);
        }
    }

    /// <summary>
    /// The button name is parsed back to a list order and matched against limitCollections. If the
    /// player level is below the activity's PlayerLevel, a tip with that level is shown and nothing
    /// changes. Otherwise every button gets the normal sprite and the chosen one the highlight
    /// sprite; the current activity is stored on the player, and Refresh scrolls to its page.
    /// </summary>
    private void OnSelectLimitList(GameObject curItem) {
        Debug.Log("============== OnSelectLimitList ==============");
        Debug.Log("name = " + curItem.name);
        int currentID = int.Parse(curItem.name);
        LimitCollection tempLimitCollection = null;
        foreach (LimitCollection limitItem in limitCollections) {
            Debug.Log("curItem: listOrder" + limitItem.listOrder);
            if (limitItem.listOrder == currentID) {
                tempLimitCollection = limitItem;
            }
        }
        if (tempLimitCollection != null) {
            
            int PlayerLevel = TableManager.GetActivityByID(tempLimitCollection.LimitCollectionID).PlayerLevel;
            if (Obj_MyselfPlayer.GetMe().level < PlayerLevel) {
                TipsManager.showMessageByID(111, PlayerLevel.ToString());
                return;
            }

            for (int i = 0; i != GridLimit.transform.childCount;++i) {
                GameObject curChild = GridLimit.transform.GetChild(i).gameObject;
                curChild.transform.FindChild("background").GetComponent<UISprite>().spriteName = "anniu_4";
            }
            
            Obj_MyselfPlayer.GetMe().curLimitClick = tempLimitCollection.LimitCollectionID;
            Debug.Log("Obj_MyselfPlayer.GetMe().curLimitClick = " + Obj_MyselfPlayer.GetMe().curLimitClick);
            mainLimitCollection = tempLimitCollection;

            Obj_MyselfPlayer.GetMe().curLimitCollection = mainLimitCollection;
            // GetChild takes listOrder as a child index, which relies on the grid children staying
            // in creation order.
            GridLimit.transform.GetChild(mainLimitCollection.listOrder).FindChild("background").GetComponent<UISprite>().spriteName = "anniu_5";

            Refresh(currentID);
        }else {
            Debug.LogError("OnSelectLimitList(), LimitActivity is null");
        }
        Debug.Log("============== OnSelectLimitList End ==============");
    }

    /// <summary>
    /// Asks the page named ItemID to load through a Request message. It then moves the panel left
    /// and the clip range right by the same amount, so the clip stays over that page. Example:
    /// ItemID 2 gives a panel x of -1280 and a clip x of 1280; y, z and the clip size are kept.
    /// </summary>
    private void Refresh(int ItemID) {
        Debug.Log("Obj_MyselfPlayer.GetMe().curLimitClick = " + Obj_MyselfPlayer.GetMe().curLimitClick);
        Debug.Log("ItemID:" + ItemID);
        GridActivity.transform.FindChild(ItemID.ToString()).SendMessage("Request");
        Debug.Log("WindowSize = " + WindowSize);
        Debug.Log("ItemID = " + ItemID);
        Debug.Log("clipRange = " + GridActivity.transform.parent.GetComponent<UIPanel>().clipRange);
        GridActivity.transform.parent.localPosition = new Vector3(-WindowSize * ItemID, GridActivity.transform.parent.localPosition.y, GridActivity.transform.parent.localPosition.z);

        Debug.Log("GridActivity.transform.parent = " + GridActivity.transform.parent.name);

        GridActivity.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(WindowSize * ItemID, GridActivity.transform.parent.GetComponent<UIPanel>().clipRange.y, GridActivity.transform.parent.GetComponent<UIPanel>().clipRange.z, GridActivity.transform.parent.GetComponent<UIPanel>().clipRange.w);
        Debug.Log("clipRange = " + GridActivity.transform.parent.GetComponent<UIPanel>().clipRange);
        
        Debug.Log("position:" + GridActivity.transform.parent.localPosition);

    }

    /// <summary>
    /// After a drag settles, the page index is taken back from the panel offset. For example, x =
    /// -1275 gives round(1275/640) = 2. The highlight, curLimitClick and curLimitCollection are
    /// then set to match and the page is asked to load, without the level check.
    /// </summary>
    private void LimitDragFinished() {
        int currentID = Mathf.RoundToInt(Mathf.Abs(GridActivity.transform.parent.localPosition.x / WindowSize));
        Obj_MyselfPlayer.GetMe().bInControlWorld = false;
        for (int i = 0; i != GridLimit.transform.childCount; ++i) {
            GameObject curChild = GridLimit.transform.GetChild(i).gameObject;
            curChild.transform.FindChild("background").GetComponent<UISprite>().spriteName = "anniu_4";
        }
        // Unlike OnSelectLimitList, the Request is sent from inside the matching loop. An offset
        // that rounds past the last page therefore selects nothing and leaves every button with
        // the normal sprite.
        for (int i = 0; i != limitCollections.Count;++i) {
            if (limitCollections[i].listOrder == currentID) {
                Obj_MyselfPlayer.GetMe().curLimitClick = limitCollections[i].LimitCollectionID;
                mainLimitCollection = limitCollections[i];
                Obj_MyselfPlayer.GetMe().curLimitCollection = mainLimitCollection;
                GridLimit.transform.GetChild(mainLimitCollection.listOrder).FindChild("background").GetComponent<UISprite>().spriteName = "anniu_5";
                GridActivity.transform.FindChild(currentID.ToString()).SendMessage("Request");
                Debug.Log("currentID: " + currentID + "Obj_MyselfPlayer.GetMe().curLimitClick " + Obj_MyselfPlayer.GetMe().curLimitClick);
            }
        }
        Debug.Log("Obj_MyselfPlayer.GetMe().curLimitClick = " + Obj_MyselfPlayer.GetMe().curLimitClick);
    }

	// Update is called once per frame
	void Update () {
	    
	}
}
