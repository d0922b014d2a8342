/*
 * Implements a clickable server row. It keeps the server's m_nIndex and label text, and on click
 * reports both through the itemClick delegate, which ServerList points at the gate controller's
 * OnSelectServer.
 */
using UnityEngine;
using card.net;

public class ServerListItem : MonoBehaviour 
{
	public UILabel label;
	public int Index{
		get;
		protected set;
	}
	public enum ItemType
	{	
		SERVER_LIST,
		MAIN_ITEM
	}
	
	public ItemClick itemClick;
	public delegate void ItemClick(int index, string info);	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SetIndex( int index)
	{
		Index = index;
	}
	
	/// <summary>
	/// Counts the click under Btn-2, then passes the index and current label text to the listener
	/// if one is set.
	/// </summary>
	void OnClickItem()
	{
		PlayerPrefsX.StatisticsIncrease("Btn-2");
		Debug.Log("Item:" + Index);
		if( itemClick != null )
		{
			itemClick(Index, label.text);
		}		
	}
	
	public void SetLabel(string strInfo)
	{
		label.text = strInfo;
	}
	
	public string GetLabel()
	{
		return label.text;
	}
}
