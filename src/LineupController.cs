/*
 * Builds a ranking list from ActivityList.activityRankItem. It clears the grid, loads one
 * RankingItem widget per entry, stacks the widgets by collider height and fills their labels and
 * card icon. Each entry's RankName is set to its 1-based position; ShowPlayerInfo later reads this
 * back from a row's rank label to find the entry and show up to six lineup levels. OnReturn sends
 * RankReturnback to the domination collection.
 */
using UnityEngine;
using System;
using Games.GlobeDefine;
using card;
using GCGame.Table;
using Games.LogicObject;

public class LineupController : MonoBehaviour {

	public DominationCollection dominationConllection;
	public UIButton btnReturn;
	public GameObject objGrid;
	public GameObject panelPlayerLinePanel;

	// Use this for initialization
	void Start () {
		ShowLineup ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowLineup()
	{
		panelPlayerLinePanel.gameObject.SetActive(false);

		int count = 0;

		// Unity defers Destroy to the end of the frame, so DetachChildren removes the old rows
		// from the grid at once, before the new rows are added.
		foreach (Transform item in objGrid.transform){
			Destroy(item.gameObject);
		}
		objGrid.transform.DetachChildren ();
		objGrid.GetComponent<UIGrid> ().repositionNow = true;

		foreach (ActivityRankItem rankItem in ActivityDominationManager.Instance().ActivityList.activityRankItem) {
			GameObject prefab = ResourceManager.Instance.loadWidget("RankingItem");
			prefab.transform.parent = objGrid.transform;
			// Rows stack downward by collider height. For example, with a height of 100, the third
			// row (count 2) sits at y = -200.
			prefab.transform.localPosition = ( Vector3.zero + new Vector3 ( 0, -prefab.GetComponent<BoxCollider>().size.y * count , 0 ) );
			prefab.transform.localScale = Vector3.one;

			count ++;

			// Assigned after the increment, so the first entry gets rank 1. Any value the entry
			// had is overwritten.
			rankItem.RankName = count;

			prefab.transform.FindChild ("LabelChuangguan").gameObject.GetComponent<UILabel> ().text = "总闯关数：" 
				+ rankItem.TotalCustomCount.ToString ();

			// EnterRankDay is a string parsed as an integer. Zero or less leaves the label empty,
			// and non-numeric text throws.
			if( int.Parse(rankItem.EnterRankDay) > 0 )
			{
				prefab.transform.FindChild ("LabelJinbang").gameObject.GetComponent<UILabel> ().text = "连续进榜：" 
					+ rankItem.EnterRankDay.ToString ();
			}
			else
			{
				prefab.transform.FindChild ("LabelJinbang").gameObject.GetComponent<UILabel> ().text = string.Empty;
			}
			prefab.transform.FindChild ("LabelLevel").gameObject.GetComponent<UILabel> ().text = "等级：" 
				+ rankItem.Level.ToString ();
			prefab.transform.FindChild ("LabelName").gameObject.GetComponent<UILabel> ().text = rankItem.Name.ToString ();
			prefab.transform.FindChild ("LabelRank").gameObject.GetComponent<UILabel> ().text = rankItem.RankName
				.ToString ();
			prefab.transform.FindChild ("LabelStar").gameObject.GetComponent<UILabel> ().text = "得星：" 
				+ rankItem.GetStar.ToString ();

			//卡头
			UISprite iconHeader = prefab.transform.FindChild ("CardIcon/Icon").GetComponent<UISprite> ();
			Debug.Log ( "rankItem.cardTempleteID: " + rankItem.cardTempleteID );
			AtlasManager.Instance.setHeadByTempletID (iconHeader, rankItem.cardTempleteID);

			UISprite quality = prefab.transform.FindChild("CardIcon/Frame").GetComponent<UISprite>();
			quality.spriteName = UserCardItem.spriteSquareFrameName [GCGame.Table.TableManager.GetCardByID(rankItem.cardTempleteID).Star];

			// The lineup button is hidden, though its click handler is still attached below.
			prefab.transform.FindChild ("btnLineup").gameObject.SetActive (false);

			UIEventListener.Get(prefab.transform.FindChild ("btnLineup").gameObject).onClick += OnLineup;
		}
	}

	/// <summary>
	/// 返回按钮回调函数
	/// </summary>
	public void OnReturn()
	{
		Debug.Log ("On return button is clicked.");
		dominationConllection.gameObject.SendMessage ("RankReturnback");
	}

	public void OnLineup(GameObject gObj)
	{
		ShowPlayerInfo ( gObj );
	}

	public void ShowPlayerInfo(GameObject gObj)
	{
		// Reads the rank label of the row that holds the clicked button.
		string gObjName = gObj.transform.parent.FindChild ("LabelRank").gameObject.GetComponent<UILabel> ().text;

				// Everything after a "排名：" prefix is taken as the rank; the label written above holds
				// the number alone, and then IndexOf gives -1 and the whole text is kept.
				gObjName = gObjName.Substring(gObjName.IndexOf("：") + 1);

				Debug.Log("gobjName = " + gObjName);

		string str = "DraggableCard";

		ActivityInfo activityInfo = ActivityDominationManager.Instance ().ActivityList;

		// Matches on the rank number parsed as a long, which ShowLineup wrote as the 1-based
		// position.
		ActivityRankItem rankItem = activityInfo.activityRankItem.Find(delegate(ActivityRankItem aRank) {
			return aRank.RankName == long.Parse(gObjName);
		});

		panelPlayerLinePanel.gameObject.SetActive(true);

		// Clears all six slots first, so a shorter lineup does not leave the previous player's
		// levels showing.
		for( int i = 0; i < 6; i++)
		{
			panelPlayerLinePanel.transform.FindChild (str + i.ToString () + "/Label").gameObject.GetComponent<UILabel> ().text = string.Empty;
		}

		int count = 0;

		foreach (LineupItem item in rankItem.PlayerLineupList) {
			panelPlayerLinePanel.transform.FindChild (str + count.ToString () + "/Label").gameObject.GetComponent<UILabel> ().text = "等级：" + item.Level.ToString ();
			count ++;
		}
	}

	public void OnLineupOK()
	{
		panelPlayerLinePanel.gameObject.SetActive (false);
	}

	//对外刷新方法
	public void RefreshUI ()
	{
		Debug.Log ( "LineupController Refresh" );
		ShowLineup ();
	}


}
