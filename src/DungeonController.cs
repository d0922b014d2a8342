/*
 * Builds and drives a dungeon selection screen: it rebuilds the player's normal and activity
 * collection lists from the collection table, shows one button per visible normal collection, and
 * fills a second grid with the dungeons of the chosen collection. Start decides which collection
 * to open, either by working out what the last battle unlocked or by restoring the collection id
 * saved per server and account. Choosing a dungeon runs bag, leadership and stamina checks, may
 * offer a power purchase priced by how often power was bought that day, then requests an assist
 * list and hands control to MainUILogic. State is shared through Obj_MyselfPlayer
 * (curDungeonCollection, curDungeon, isNextMainOpened, TodayEnergyTime) and the mainDungeon field,
 * which Refresh sets before CreateList reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using card.net;
using Games.LogicObject;
using Games.CharacterLogic;
using GCGame.Table;

public class DungeonController : MonoBehaviour
{
	public GameObject GridNormal;//普通副本列表
	public GameObject GridDungeon;//子副本列表
	public GameObject dungeonListPanel;//副本列表面板
	/// <summary>
	/// Reset to 0 on enable, on each tab switch and after the dungeon grid is rebuilt, so every new
	/// list starts scrolled to the top.
	/// </summary>
	public UIScrollBar scrollBar;
	public UIDraggablePanel collectionDragPanel;//副本集面板
	public UIDraggablePanel dragPanel;//子副本面板
	/// <summary>
	/// Found by GameObject name in OnEnable and used as the SendMessage target for returning to the
	/// main screen, the assist window and top bar refreshes.
	/// </summary>
	private MainUILogic mainLogic;
	private TweenTransform tweenTransform = null;
	private TweenAlpha tweenAlpha = null;
	/// <summary>
	/// Set only by EnableDungeon; OnSelectDungeonList resolves a collection only while this is
	/// NORMAL, and OnTopLeftBtn uses it to decide between leaving the screen and switching back to
	/// NORMAL.
	/// </summary>
	public DungeonType curActive;
	/// <summary>
	/// Same list object as the player's normalDungeonCollections, taken in Start after initDungeon
	/// refills it; CreateDungeonList writes each entry's listOrder.
	/// </summary>
	private List<DungeonCollection> normalDungeonCollections;
	/// <summary>
	/// Collection whose dungeons CreateList displays; set by Start's restore path and, outside
	/// guide mode, by Refresh from the player's curDungeonCollection.
	/// </summary>
	private DungeonCollection mainDungeon;
	public MainUILogic.PosEnum curApperaPos
	{
		set;
		get;
	}
	/// <summary>
	/// Collection button whose name key is 11000 and dungeon row whose name key is 11016, handed to
	/// the guide through the two getters.
	/// </summary>
	private GameObject guideItem;
	private GameObject guideDungeonItem;
	/// <summary>
	/// Prefab names passed to ResourceManager.loadWidget for collection buttons and dungeon rows
	/// respectively.
	/// </summary>
	private string mainDungeonNormalItem = "DungeonItem";
	private string subDungeonItem = "MissionItem";


	void Awake()
	{
		curApperaPos = MainUILogic.PosEnum.LEFTPOS;
	}

	void Start () 
	{
		// Order matters: the lists must be rebuilt and refreshed before the reference is taken,
		// and buttons must exist before any lookup by their listOrder name below.
		initDungeon();
		
		Obj_MyselfPlayer.GetMe().UpdateDungeonList(DungeonType.NORMAL);
		normalDungeonCollections = Obj_MyselfPlayer.GetMe().normalDungeonCollections;

		CreateDungeonList(DungeonType.NORMAL);

		if(Obj_MyselfPlayer.GetMe().isLastBattleNotFinish )
		{

			Obj_MyselfPlayer.GetMe().isLastBattleNotFinish = false;

			// Button names are listOrder values, so the collection id minus one is used as the
			// button name, e.g. parent collection 3 selects button "2".
			int nChildIndex = Obj_MyselfPlayer.GetMe().curDungeon.tblDungeonDetail.Dungeonparent-1;
			// The next dungeon is taken to be the following id, e.g. finishing 1005 looks for
			// 1006; IsNewMain stays true only if no entry in normalDungeons has that id.
			int nNextCopyId = Obj_MyselfPlayer.GetMe().curDungeon.dungeonID+1;
			Debug.Log("NextCopyID : " + nNextCopyId);

			List<Dungeon> NormalDungeonsList = Obj_MyselfPlayer.GetMe().normalDungeons;
			bool IsNewMain = true;
			foreach(Dungeon dun in NormalDungeonsList )
			{
				if(dun.dungeonID == nNextCopyId)
				{
					IsNewMain = false;
				}
			}

			Tab_Dungeon NextCopyDetail = TableManager.GetDungeonByID(nNextCopyId);
			// No table row for the next id, so nothing new can be unlocked; the collection just
			// played is reopened.
			if(NextCopyDetail == null)
			{
				Debug.Log("No Next Copy [NextCopyDetail is Null]");
				//子副本入口  
				GameObject go = transform.FindChild("DungeonSelectPanel/DungeonGrid/" + nChildIndex.ToString()).gameObject;
				if(go !=null)
				{
					OnSelectDungeonList(go);
				}
				return;
			}

			Debug.Log("GetMe().curSubcopy.tblDungeonDetail.Dungeonparent = " + Obj_MyselfPlayer.GetMe().curDungeon.tblDungeonDetail.Dungeonparent);
			// Next dungeon shares the current parent collection, so no new collection needs
			// opening.
			if(NextCopyDetail.Dungeonparent == Obj_MyselfPlayer.GetMe().curDungeon.tblDungeonDetail.Dungeonparent)
			{
				IsNewMain = false;//不用解锁
			}



			if(IsNewMain ==false)
			{
				Debug.Log("No Main Copy New Open");
				GameObject go = transform.FindChild("DungeonSelectPanel/DungeonGrid/" + nChildIndex.ToString()).gameObject;
				if(go !=null)
				{
					OnSelectDungeonList(go);
				}
				return;
			}
			else
			{
				// The next dungeon belongs to another collection; it is only advanced to when the
				// player meets that collection's PlayerLevel.
				Tab_Dungeoncollection NCopy = TableManager.GetDungeoncollectionByID(NextCopyDetail.Dungeonparent);
				if(Obj_MyselfPlayer.GetMe().level >= NCopy.PlayerLevel)
				{
					Debug.Log("Level is OK For New Main Copy -> UserLevel : " + Obj_MyselfPlayer.GetMe().level + " Need : " + NCopy.PlayerLevel);

					Debug.Log("GetMe().normalDungeonCollections.Count = " + Obj_MyselfPlayer.GetMe().normalDungeonCollections.Count);
					foreach(DungeonCollection dc in Obj_MyselfPlayer.GetMe().normalDungeonCollections )
					{
						if(dc.DungeonCollectionId == NextCopyDetail.Dungeonparent)
						{
							// Set by OnSelectDungeon when the played dungeon's collection was
							// already PASSED, meaning the next collection was opened earlier; stay
							// on the current one.
							if(Obj_MyselfPlayer.GetMe().isNextMainOpened )
							{
								GameObject go = transform.FindChild("DungeonSelectPanel/DungeonGrid/" + nChildIndex.ToString()).gameObject;
								if(go !=null)
								{
									OnSelectDungeonList(go);
								}
								return;
							}

							// Collection 2 leads back to the main screen instead of selecting a
							// button, first ending the guide sub-step if the guide is at WLSCOPY.
							if(dc.DungeonCollectionId == 2)  //武立生活副本
							{
								if(GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.WLSCOPY)
								{
									GuideManager.Instance.isInSubStep = false;
								}
								mainLogic.SendMessage("OnMainClick");

								return;
							}

							// Move selection to the following button, e.g. from "2" to "3"; if the
							// level check failed, the unchanged index reopens the current
							// collection.
							nChildIndex++;
							break;

						}
					}

				}

				Debug.Log("Level < Request || Other Main Copy New Open");
				GameObject go2 = transform.FindChild("DungeonSelectPanel/DungeonGrid/" + nChildIndex.ToString()).gameObject;
				if(go2 !=null)
				{
					OnSelectDungeonList(go2);
				}

				return;
			}

		}
		else
		{

			// Per server and account key, the same one OnSelectDungeonList writes when a
			// collection is chosen.
			string eKey = card.PlayerAccount.PlayerAccountManager.Instance().LastServerID + card.PlayerAccount.PlayerAccountManager.Instance().AccountID;
			string strTypeScope = PlayerPrefsX.GetStringByScope(eKey, "LastDungeonID");
			foreach (var dungeon in Obj_MyselfPlayer.GetMe().normalDungeonCollections) 
			{

				// With nothing saved, collection 1 is the default and the player's current
				// collection is cleared; otherwise the saved id picks mainDungeon.
				if(string.IsNullOrEmpty(strTypeScope))
				{
					if (dungeon.DungeonCollectionId == 1) 
					{
						Obj_MyselfPlayer.GetMe().curDungeonCollection = null;
						mainDungeon = dungeon;
					}

				}
				else if (dungeon.DungeonCollectionId == Convert.ToInt32(strTypeScope)) 
				{
					mainDungeon = dungeon;
				}
				
			}
			
			// Outside guide mode the saved collection's button is clicked in code, which also
			// calls Refresh; in guide mode Refresh keeps the mainDungeon chosen above.
			if (GameManager.Instance.isGuideMode() == false) {
				int SelectDungeonCollectionID = mainDungeon.listOrder;
				Debug.Log("SelectDungeonCollectionID" + SelectDungeonCollectionID);
				GameObject go = transform.FindChild(
					"DungeonSelectPanel/DungeonGrid/" + SelectDungeonCollectionID.ToString()).gameObject;
				Debug.Log("go+++++" + go.transform.position + " go name:" + go.name);
				if(go !=null)
				{
					OnSelectDungeonList(go);
				}
			} else {
				Refresh();
			}
		}
		
		
	}
	
	void Update () 
	{
		
	}

	void OnEnable()
	{
		// Looked up on every enable, so a recreated MainUILogic is picked up.
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		if( mainLogic == null )
		{
			return;
		}
		scrollBar.scrollValue = 0;
	}

	/// <summary>
	/// Clears both player lists and adds one DungeonCollection per table key; a type of 0 at index
	/// 0 marks a normal collection, any other value an activity collection.
	/// </summary>
	void initDungeon()
	{
		
		Debug.Log("===================== initDungeon =====================");
		Obj_MyselfPlayer.GetMe().normalDungeonCollections.Clear();
		Obj_MyselfPlayer.GetMe().activityDungeonCollections.Clear();

		Hashtable copy_table = TableManager.GetDungeoncollection();
		Debug.Log("copy_table.Count" + copy_table.Count);
		foreach (DictionaryEntry iterator in copy_table) 
		{
			DungeonCollection dungeonCollection = new DungeonCollection( (int)(iterator.Key) );
			if(dungeonCollection.tblDungeon.GetDungeonTypebyIndex( 0 ) == 0 )
			{
				Obj_MyselfPlayer.GetMe().normalDungeonCollections.Add(dungeonCollection);
			}
			else
			{
				Obj_MyselfPlayer.GetMe().activityDungeonCollections.Add(dungeonCollection);
			}
		}
		Debug.Log("Obj_MyselfPlayer.GetMe().normalDungeonCollections.Count = " + Obj_MyselfPlayer.GetMe().normalDungeonCollections.Count);
		
		Debug.Log("===================== initDungeon End =====================");
	}
	

	/// <summary>
	/// Only NORMAL builds buttons; any other type just leaves GridNormal empty.
	/// </summary>
	void CreateDungeonList(DungeonType type)
	{

		Debug.Log("============== CreateDungeonList ==============");
		#region Initial
		GameObject parentObj = GridNormal;
		int childCount = parentObj.transform.childCount;
		for(int i=childCount-1; i>=0; i--)
		{
			Destroy(parentObj.transform.GetChild(i).gameObject);
		}		
		// Destroy takes effect at frame end, so children are detached now to keep later childCount
		// and GetChild calls from seeing the doomed buttons.
		parentObj.transform.DetachChildren();
		parentObj.GetComponent<UIGrid>().repositionNow = true;
		#endregion
		
		
		if(type == DungeonType.NORMAL)
		{
			for(int i=0; i<normalDungeonCollections.Count; i++)
			{
				// PASSED collections are always shown; an OPEN one only when it is first or
				// follows a PASSED one. States PASSED, OPEN, OPEN show the first two.
				bool IsShowDungeon = false;
				if(normalDungeonCollections[i].dungeonState == DungeonState.OPEN)
				{
					if(i == 0)								IsShowDungeon = true;
					else if(normalDungeonCollections[i-1].dungeonState == DungeonState.PASSED)		IsShowDungeon = true;
				}
				else if(normalDungeonCollections[i].dungeonState == DungeonState.PASSED)		IsShowDungeon = true;

				// Assigned to every collection, shown or not, so listOrder equals list position
				// and button names can skip numbers.
				normalDungeonCollections[i].listOrder = i;
				
				if(IsShowDungeon)
				{
					GameObject newItem = ResourceManager.Instance.loadWidget(mainDungeonNormalItem);
					newItem.transform.parent = parentObj.transform;
					newItem.transform.localPosition = Vector3.zero;
					newItem.transform.localScale = Vector3.one;
					// The name carries listOrder so OnSelectDungeonList can parse it back to find
					// the collection.
					newItem.transform.name = normalDungeonCollections[i].listOrder.ToString();
					
					UILabel dunname =  newItem.transform.FindChild("Label").GetComponent<UILabel>();
					dunname.text = LanguageManger.GetWords(normalDungeonCollections[i].tblDungeon.Dungeonname);

					// Name key 11000 marks the guide's button; if the guide waits at COPY it
					// advances once the button exists.
					if(normalDungeonCollections[i].tblDungeon.Dungeonname == 11000)
					{
						guideItem = newItem;
                        if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.COPY)
                        {
                            GuideCopy.Instance.NextStep();
                        }
					}
					
					// Below the collection's PlayerLevel the button loses its UIImageButton and
					// gets no click handler, so it shows but cannot be picked.
					if(Obj_MyselfPlayer.GetMe().level < normalDungeonCollections[i].tblDungeon.PlayerLevel)
					{
						Destroy(newItem.GetComponent<UIImageButton>());
					}
					else
					{
						UIEventListener.Get(newItem).onClick += OnSelectDungeonList;
					}
				}
			}
		}

		// Reposition again so the grid lays out the buttons just added.
		parentObj.GetComponent<UIGrid>().repositionNow = true;

	}


	/// <summary>
	/// Shows as many stars as starNum for 1 to 3 and hides all three otherwise; e.g. 2 turns on
	/// Star1 and Star2 only. If any star lacks a UISprite nothing changes.
	/// </summary>
	public void ShowStarDungeon(GameObject newItem,int starNum)
	{
		Debug.Log("starNum :  " + starNum);
		UISprite star1 = newItem.transform.FindChild("Stars/Star1").gameObject.GetComponent<UISprite>();
		UISprite star2 = newItem.transform.FindChild("Stars/Star2").gameObject.GetComponent<UISprite>();
		UISprite star3 = newItem.transform.FindChild("Stars/Star3").gameObject.GetComponent<UISprite>();
		if(star1 != null && star2 != null && star3 != null)
		{
			switch(starNum)
			{
			case 1:
				star1.gameObject.SetActive(true);
				star2.gameObject.SetActive(false);
				star3.gameObject.SetActive(false);
				break;
			case 2:
				star1.gameObject.SetActive(true);
				star2.gameObject.SetActive(true);
				star3.gameObject.SetActive(false);
				break;
			case 3:
				star1.gameObject.SetActive(true);
				star2.gameObject.SetActive(true);
				star3.gameObject.SetActive(true);
				break;
			default:
				star1.gameObject.SetActive(false);
				star2.gameObject.SetActive(false);
				star3.gameObject.SetActive(false);
				break;
			}
		}
	}
	
	/// <summary>
	/// Negating B compared to A gives A compared to B, so collections sort by startTime ascending,
	/// earlier first.
	/// </summary>
	public static int CompareTo(DungeonCollection dungeonA,DungeonCollection dungeonB)
	{
		return (-1) * dungeonB.startTime.CompareTo(dungeonA.startTime);
	}

	/// <summary>
	/// ACTIVITY only hides the normal grid; an unhandled type keeps the grid as is but still
	/// becomes curActive.
	/// </summary>
	void EnableDungeon(DungeonType type)
	{
		scrollBar.scrollValue = 0;

		switch (type)
		{
		case DungeonType.ACTIVITY:
			GridNormal.SetActive(false);
			break;

		case DungeonType.NORMAL:
			GridNormal.SetActive(true);
			break;

		default:
			break;
		}
		curActive = type;
	}

	public void OnBtnActivity()
	{
		EnableDungeon(DungeonType.ACTIVITY);
	}

	public void OnBtnNormal()
	{
		EnableDungeon(DungeonType.NORMAL);
	}

	public void OnSelectDungeonList(GameObject go)
	{

        if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.COPY)
        {
            GuideCopy.Instance.NextStep();
        }

		// Button names are listOrder numbers set by CreateDungeonList; Start calls this directly
		// with buttons found by the same name.
		int selectIndex = int.Parse(go.name);

		DungeonCollection curSelectDungeon = null;
		if(curActive == DungeonType.NORMAL)
		{
			foreach(DungeonCollection dunCol in normalDungeonCollections)
			{
				if(dunCol.listOrder == selectIndex)
				{
					curSelectDungeon = dunCol;
					break;
				}
			}
		}
		if(curSelectDungeon != null)
		{
			//clear all bg of  normal dungeon
			for(int i = 0; i != GridNormal.transform.childCount; i++)
			{
				GridNormal.transform.GetChild(i).GetComponentInChildren<UISprite>().spriteName = "anniu_4";
			}

			
			Obj_MyselfPlayer.GetMe().curDungeonCollection = curSelectDungeon;

			go.transform.FindChild("DungeonBg").GetComponent<UISprite>().spriteName = "anniu_5";

			// Estimates the button's x from a 189 unit spacing plus the scrolling panel's offset.
			// E.g. listOrder 3 with offset -300 gives 267, at least 200, so the panel shifts left
			// by 267 and its clip x rises by 267; the clip window stays put while the content
			// scrolls the button to about 0.
			Vector3 realPos = new Vector3(curSelectDungeon.listOrder * 189, go.transform.localPosition.y, go.transform.localPosition.z) + GridNormal.transform.parent.localPosition;

			Debug.Log("$$$$$$$$$$realPos$$$$$$$$$$$ " + realPos + "go.transform.localPosition: " + go.transform.localPosition + " GridNormal.transform.parent.localPosition: " + GridNormal.transform.parent.localPosition);
			if(realPos.x > -200 && realPos.x < 200)
			{
				Debug.Log(realPos);
			}
			else if(realPos.x <= -200)
			{
				Debug.Log("realPos.x <= -200:" + GridNormal.transform.parent.localPosition);
				GridNormal.transform.parent.localPosition = new Vector3(GridNormal.transform.parent.localPosition.x - realPos.x, GridNormal.transform.parent.localPosition.y, GridNormal.transform.parent.localPosition.z);
				GridNormal.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(GridNormal.transform.parent.GetComponent<UIPanel>().clipRange.x + realPos.x, GridNormal.transform.parent.GetComponent<UIPanel>().clipRange.y, GridNormal.transform.parent.GetComponent<UIPanel>().clipRange.z, GridNormal.transform.parent.GetComponent<UIPanel>().clipRange.w);
			}
			else if(realPos.x >= 200)
			{
				Debug.Log("realPos.x >= 200:" + GridNormal.transform.parent.localPosition);
				GridNormal.transform.parent.localPosition = new Vector3(GridNormal.transform.parent.localPosition.x - realPos.x, GridNormal.transform.parent.localPosition.y, GridNormal.transform.parent.localPosition.z);
				GridNormal.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(GridNormal.transform.parent.GetComponent<UIPanel>().clipRange.x + realPos.x, GridNormal.transform.parent.GetComponent<UIPanel>().clipRange.y, GridNormal.transform.parent.GetComponent<UIPanel>().clipRange.z, GridNormal.transform.parent.GetComponent<UIPanel>().clipRange.w);
			}

			// Rebuilds the dungeon grid for the new collection, then saves its id under the key
			// Start reads back.
			Refresh();
			string strUsrName = card.PlayerAccount.PlayerAccountManager.Instance().LastServerID;
			PlayerPrefsX.SetStringByScope(strUsrName + card.PlayerAccount.PlayerAccountManager.Instance().AccountID, "LastDungeonID", Convert.ToString(curSelectDungeon.DungeonCollectionId));
		}
		else
		{
			Debug.LogError ("OnSelectDungeonList(), dungeon is null");
		}
	}
	
	public void OnTopLeftBtn()
	{
		if(curActive == DungeonType.NORMAL)
		{
			mainLogic.SendMessage("OnMainClick");
		}
		else
		{
			EnableDungeon(DungeonType.NORMAL);
		}
	}

	/// <summary>
	/// Returns only the largest whole unit, rounded down: 90000 gives "1天", 7200 gives "2小时", 150
	/// gives "2分钟". Zero, negatives and anything under 120 seconds give "1分钟".
	/// </summary>
	string ConvertSecond(int second)
	{
		int day = 0;
		int hour = 0;
		int min = 0;
		string returnStr = string.Empty;
		
		if(second <= 0)	return "1分钟";
		
		day = second / 86400;
		if(day > 0)
		{
			returnStr = day.ToString() + "天";
			return returnStr;
		}
		
		hour = second / 3600;
		if(hour > 0 )
		{
			returnStr = hour.ToString();
			return returnStr + "小时";
		}
		
		min = second / 60;
		if(min > 1)
		{
			returnStr = min.ToString() + "分钟";
			return returnStr;
		}

		return "1分钟";

	}
	public GameObject getGuideItem()
	{
		return guideItem;
	}
	
	public void SetPanelListEnable(bool bEnable)
	{
		collectionDragPanel.enabled = bEnable;
	}
	
	#region 进入子副本场景
	/// <summary>
	/// In guide mode mainDungeon is left as Start set it and not replaced by the player's current
	/// collection.
	/// </summary>
	private void Refresh()
	{
		
		Debug.Log("isGuideMode = " + GameManager.Instance.isGuideMode ());
		Debug.Log("IsFinishGuideMode = " + GuideManager.Instance.IsFinishGuideMode);

		if( GameManager.Instance.isGuideMode()  ==false  )
		{
			mainDungeon = Obj_MyselfPlayer.GetMe().curDungeonCollection;
		}

		if(mainDungeon != null)
		{
			Debug.Log("mainDungeon: " + mainDungeon.Dungeons.Count);
			Debug.Log ("main dungeon name : " + mainDungeon.DungeonCollectionId);
			CreateList();
		}
		else
		{
			Debug.LogError ("main copy is null !");
		}
	}
	/// <summary>
	/// 在进入主副本之后，显示该子副本副本的详细信息列表，可以进行更多操作
	/// </summary>
	void CreateList()
	{
		GameObject parentObj = GridDungeon;
		int childCount = parentObj.transform.childCount;
		for(int i=childCount-1; i>=0; i--)
		{
			Destroy(parentObj.transform.GetChild(i).gameObject);
		}
		// Detached for the same deferred Destroy reason as in CreateDungeonList.
		parentObj.transform.DetachChildren();
		parentObj.GetComponent<UIGrid>().repositionNow = true;
		parentObj.SetActive(true);
		
		if(mainDungeon.tblDungeon.GetDungeonTypebyIndex(0) == 0)//普通副本
		{
			// Walks dungeons from last to first, applying the same PASSED or OPEN-after-PASSED
			// visibility rule as the collection list.
			for(int i = mainDungeon.Dungeons.Count-1; i >= 0; i--)
			{
				bool IsShowDungeon = false;
				if(mainDungeon.Dungeons[i].dungeonState == DungeonState.OPEN)
				{
					if(i == 0)												IsShowDungeon = true;	
					else if(mainDungeon.Dungeons[i-1].dungeonState == DungeonState.PASSED)	IsShowDungeon = true;
				}
				else if(mainDungeon.Dungeons[i].dungeonState == DungeonState.PASSED)		IsShowDungeon = true;
				
				if(IsShowDungeon)
				{
					
					GameObject newItem = ResourceManager.Instance.loadWidget(subDungeonItem);
					newItem.transform.parent = parentObj.transform;
					newItem.transform.localPosition = Vector3.zero;
					newItem.transform.localScale = Vector3.one;
					// Named by dungeonID so OnSelectDungeon can match the click back to its
					// Dungeon.
					newItem.transform.name = mainDungeon.Dungeons[i].dungeonID.ToString();
					
					UISprite cardHead = newItem.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
					UISprite cardHeadFrame = newItem.transform.FindChild("CardIcon/Frame").GetComponent<UISprite>();
					// The icon comes from the card in ListIcon, and the frame from the card's Star
					// value; a missing card or appearance keeps the prefab's icon and frame.
					var dungeonDetail = TableManager.GetDungeonByID(mainDungeon.Dungeons[i].dungeonID);
					var cardDetal = TableManager.GetCardByID(dungeonDetail.ListIcon);
					if(cardDetal != null)
					{
						
						int appearance_ID = cardDetal.Appearance;
						var appearanceDetail = GCGame.Table.TableManager.GetAppearanceByID(appearance_ID);
						
						if(appearanceDetail != null)
						{
							
							AtlasManager.Instance.setHeadName(cardHead,appearanceDetail.HeadIcon);
							
							cardHeadFrame.spriteName = UserCardItem.spriteSquareFrameName[cardDetal.Star];
							
						}
					}
					

					UILabel cardName = newItem.transform.FindChild("LabelName").GetComponent<UILabel>();
					cardName.text = LanguageManger.GetWords(mainDungeon.Dungeons[i].tblDungeonDetail.Dungeonname);

					if(mainDungeon.Dungeons[i].tblDungeonDetail.Dungeonname == 11016)
					{
						guideDungeonItem = newItem;
					}

					UISprite state = newItem.transform.FindChild("State").GetComponent<UISprite>();
					// Passed dungeons show the cleared stamp and their earned stars; open ones
					// show the new stamp and no stars.
					if(mainDungeon.Dungeons[i].dungeonState == DungeonState.PASSED)
					{
						state.spriteName = "zi_yitongguan";
						Debug.Log("~~~~~~~~~~~~~~~~~ star number = " + mainDungeon.Dungeons[i].starNumber);
						ShowStarDungeon(newItem,mainDungeon.Dungeons[i].starNumber);
					}
					else
					{
						state.spriteName = "zi_xinkaiqi";
						ShowStarDungeon(newItem,0);
					}
					
					UILabel power = newItem.transform.FindChild("LabelPower").GetComponent<UILabel>();
					// CostValue shown here is the power OnSelectDungeon later checks against the
					// player's power.
					power.text = mainDungeon.Dungeons[i].tblDungeonDetail.CostValue.ToString();
					
					UILabel exp = newItem.transform.FindChild("LabelExp").GetComponent<UILabel>();
					exp.text = mainDungeon.Dungeons[i].tblDungeonDetail.DungeonExprience.ToString();
					
					UILabel money = newItem.transform.FindChild("LabelMoney").GetComponent<UILabel>();
					money.text = mainDungeon.Dungeons[i].tblDungeonDetail.DungeonMoney.ToString();
					
					
					
					UIEventListener.Get(newItem).onClick += OnSelectDungeon;
				}
			}
		}

		parentObj.GetComponent<UIGrid>().repositionNow = true;

		scrollBar.scrollValue = 0;
	}
	
	/// <summary>
	/// Checks run in order and each failure shows a tip and returns; isNextMainOpened is cleared
	/// first so a value from an earlier pick cannot carry into Start.
	/// </summary>
	public void OnSelectDungeon(GameObject go)
	{
        if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.COPY)
        {
            GuideCopy.Instance.NextStep();
        }
		Obj_MyselfPlayer.GetMe().isNextMainOpened = false;
		// Bag counts as full once the card count reaches bagMax.
		if (Obj_MyselfPlayer.GetMe().cardBagList.Count >= Obj_MyselfPlayer.GetMe().bagMax)
		{
			TipsManager.showMessageByID(74);
			return;
		}
		
		// Adds LeaderBase for each bag card whose cardID fills a team slot; team cards with 10 and
		// 15 total 25, rejected if leadership is 20.
		int leadershipTotal = 0;
		List<UserCardItem> cardBagList = Obj_MyselfPlayer.GetMe().cardBagList;
		for (int i = 0; i < cardBagList.Count;++i)
		{
			for (int j = 0; j < Obj_MyselfPlayer.GetMe().teamMemberArray.Length;++j )
			{
				if (cardBagList[i].cardID == Obj_MyselfPlayer.GetMe().teamMemberArray[j])
				{
					leadershipTotal += GCGame.Table.TableManager.GetCardByID(cardBagList[i].templateID).LeaderBase;
				}
			}
		}
		if (leadershipTotal > Obj_MyselfPlayer.GetMe().leadership)
		{
			TipsManager.showMessageByID(55);
			return;
		}
		
		
		Dungeon curSelectDungeon = null;
		int selectindex = int.Parse(go.name);
		foreach(Dungeon dun in mainDungeon.Dungeons)
		{
			if(dun.dungeonID == selectindex)
			{
				curSelectDungeon = dun;
				break;
			}
		}
		
		
		if(curSelectDungeon != null)
		{
			// Cost above the maximum physical value for the player's level can never be paid, so
			// message 134 is shown instead of a purchase.
			if (curSelectDungeon.tblDungeonDetail.CostValue > TableManager.GetIdexperienceByID(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().level).IDPhysicalValue)
			{
				TipsManager.showMessageByID(134);
				return;
			}

			if (curSelectDungeon.tblDungeonDetail.CostValue > Obj_MyselfPlayer.GetMe().power)
			{
				// A positive gap means a new day, so the count restarts at 1; otherwise it goes
				// up. Price is 50 times the count: 50, then 100, then 150.
				int DayPay =   Obj_MyselfPlayer.GetMe().daysAfterFirstLogin - Obj_MyselfPlayer.GetMe().LastPayEnergyDayFromLogin;
				if(DayPay > 0) //新的一天
				{
					Obj_MyselfPlayer.GetMe().TodayEnergyTime = 1;
				}
				else           //一天购买两次
				{
					Obj_MyselfPlayer.GetMe().TodayEnergyTime++;
				}

				int NeedRMB = 50*Obj_MyselfPlayer.GetMe().TodayEnergyTime;
				// Message 72 shows the price; buy type 2 rides on the Yes button's name for
				// BuySthSure.
				BuySth(72, 2, NeedRMB);
				return;
			}
			
			Obj_MyselfPlayer.GetMe().curDungeon = curSelectDungeon;
			Debug.Log("curSubcopyID:" + curSelectDungeon.dungeonID);

			// If the dungeon's collection is already PASSED, Start later reopens this collection
			// rather than advancing.
			foreach(DungeonCollection dun in Obj_MyselfPlayer.GetMe().normalDungeonCollections) 
			{
				if( dun.DungeonCollectionId == curSelectDungeon.tblDungeonDetail.Dungeonparent && dun.dungeonState == DungeonState.PASSED )
				{
					Debug.Log("Next Main Copy Already Opened");
					Obj_MyselfPlayer.GetMe().isNextMainOpened = true;
					break;
				}
			}

			OnSelectAssistWindow();
		}
		else
		{
			Debug.LogError ("cur selected subcopy is null !");
		}
	}
	private void OnSelectAssistWindow()
	{
		card.net.NetworkSender.Instance().askRandomAssistanceList(OnSelectAssistWindowDone);
	}
	/// <summary>
	/// Sends true to MainUILogic whatever bSuccess is.
	/// </summary>
	private void OnSelectAssistWindowDone(bool bSuccess)
	{
		mainLogic.SendMessage("OnSelectAssistWindowDone",true);
	}

	/// <summary>
	/// The Yes button's name carries the buy type; Yes goes to BuySthSure and No to CancelBuyPower.
	/// </summary>
	public void BuySth(int msgID,int type, int time)
    {
        TipsManager.showMessageByID(msgID,time.ToString());
        TipsManager.getYesButton().name = type.ToString();
        UIEventListener.Get(TipsManager.getYesButton()).onClick += BuySthSure;
		UIEventListener.Get(TipsManager.getNoButton()).onClick += CancelBuyPower;
    }
	
	/// <summary>
	/// Undoes the count increase from OnSelectDungeon so the next offer shows the same price.
	/// </summary>
	private void CancelBuyPower(GameObject button)
	{
		Obj_MyselfPlayer.GetMe().TodayEnergyTime--;
	}


    /// <summary>
    /// dianji que ren 
    /// </summary>
    /// <param name="button"></param>
    public void BuySthSure(GameObject button)
    {
        // The funds check uses the scaled price shown in the dialog.
        if (Obj_MyselfPlayer.GetMe().dollar < 50*Obj_MyselfPlayer.GetMe().TodayEnergyTime)
        {
            // Short of dollars: message 73 offers recharge via GoRecharge, and the count is undone
            // as on cancel.
            TipsManager.showMessageByID(73);
            UIEventListener.Get(TipsManager.getYesButton()).onClick += GoRecharge;
			Obj_MyselfPlayer.GetMe().TodayEnergyTime--;
            return;
        }
       // The buy type is read back from the Yes button's name, e.g. "2".
       NetworkSender.Instance().buySth(BuySthDone, Convert.ToInt32(button.name));
    }

    public void BuySthDone(bool isSuccess)
    {
        if (isSuccess)
        {
            // On success the top bar is refreshed to show the new balances before message 59.
            mainLogic.SendMessage("refreshTopBar");
            TipsManager.showMessageByID(59);
        }
        else
        {
			Debug.LogError("购买失败");
        }
    }

    /// <summary>
    /// 去充值
    /// </summary>
    /// <param name="button"></param>
    public void GoRecharge(GameObject button)
    {
        GameRechargeUI();
    }

    /// <summary>
    /// 打开充值
    /// </summary>
    public void GameRechargeUI()
    {
		// mainLogic is only set in OnEnable, so it is looked up here if still null.
		if( mainLogic == null )
		{
			mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		}
        mainLogic.OnPaymentWindowClick();
    }
	public GameObject getGuideDungeonItem()
	{
		return guideDungeonItem;
	}
	
	public void SetDungeonPanelListEnable(bool bEnable)
	{
		// Turns dragging of the dungeon list on or off, the counterpart of SetPanelListEnable for
		// the collection list.
		dragPanel.enabled = bEnable;
	}

	#endregion
}
