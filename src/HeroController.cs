/*
 * Drives a scrollable list of the player's cards, mostly heroes. It hands BagItemsPage the ordered
 * card list through callbacks, builds each row from a pooled item, and returns the rows to the
 * pool when the page is disabled or a drag finishes. The page slides and fades between the left
 * and center anchors of MainUILogic, coordinated with the team page through callbacks in both
 * directions. Clicking a hero row records the card and row so the hero info page and
 * ChangeProtectedState can act on them later.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Games.GlobeDefine;
using Games.LogicObject;
using Games.CharacterLogic;
using GCGame.Table;


public class HeroController : MonoBehaviour
{
	
	public GameObject listParent;
	
	public UILabel cardNumLabel;
	
	private MainUILogic mainLogic;
	
	/// <summary>
	/// Pool key used both to take rows in ShowCardItem and to return them in resetItems, so both
	/// must use the same value.
	/// </summary>
	private string listItem = "HeroItem";
	
	/// <summary>
	/// Every row created by ShowCardItem, kept so resetItems can hand each one back to the pool.
	/// </summary>
	private List<GameObject> items = new List<GameObject> ();
	
	private List<UserCardItem> cardList;
	
	private TweenTransform tweenTransform;
	
	private TweenAlpha tweenAlpha;
	
	private Transform cachedTransform;
	
	public UIScrollBar scrollBar;
	
	public UIDraggablePanel dragPanel;

	/// <summary>
	/// Static, so it is shared by all instances; ShowHeroInfo sets it and ChangeProtectedState
	/// reads it without a null check.
	/// </summary>
	public static GameObject curChooseItem=null;

	public MainUILogic.PosEnum curApperaPos{get;set;}
	void Awake ()
	{
		curApperaPos = MainUILogic.PosEnum.LEFTPOS;
		// Requires a scene object named "MainUILogic" carrying that component; later code uses
		// mainLogic without checking it.
		mainLogic = GameObject.Find ("MainUILogic").GetComponent<MainUILogic>();
		cachedTransform = transform;
		BagItemsPage itemPage = cachedTransform.GetComponent<BagItemsPage>();
		if(itemPage != null)
		{
			// Hooks the list page to this controller and clears the friends callback, so the page
			// is fed hero data only.
			itemPage.onCalculateShowItemsFunction += this.CalculateShowItems;
			itemPage.onDragonFinishedClearItemsFun += this.OnDragonFinishedClearItemsFun;
			itemPage.onShowCardItemFunction += this.ShowCardItem;
			itemPage.onCalculateShowFriendsItemsFunction = null;
		}
	}

	void Start ()
	{
	}
	
	void OnDisable()
	{
		// Returning rows on disable means the next enable rebuilds the list from current card
		// data.
		resetItems();
	}
		
	void OnEnable ()
	{
		if (mainLogic != null) {
			GameObject teamContr = mainLogic.getController (MainUILogic.ChildIndex.TeamController);
			if (teamContr != null) {
				// Plain assignment replaces any earlier handler, so only this page is moved in
				// when the team page finishes moving out.
				teamContr.GetComponent<TeamController>().teamMoveOutFinished = this.NeedToMoveIn;
			} 
		}
		if (cachedTransform != null)
		{
			cachedTransform.GetComponent<BagItemsPage>().StartBagItemPages();
		}
	}
	
	// call when team page move it self out 
	public void NeedToMoveIn ()
	{

		// At the center the page snaps into place. Otherwise it slides from the left anchor to the
		// center in 0.4s while fading from alpha 0 to 1 over 0.9s. The empty finish name means no
		// message is sent when the slide ends.
		if (curApperaPos == MainUILogic.PosEnum.CENTERPOS) {
			transform.localPosition = mainLogic.CenterPos.localPosition;
		} else {
			Debug.Log ("Hero page moving !");
			tweenTransform = gameObject.GetComponent<TweenTransform> ();
			TweenTransform tempTran = TweenTransform.Begin (gameObject, 0.4f, mainLogic.LeftPos, mainLogic.CenterPos);
			tempTran.callWhenFinished = string.Empty;
			tweenAlpha = gameObject.GetComponent<TweenAlpha>();
			gameObject.GetComponent<UIPanel>().alpha = 0;
			TweenAlpha.Begin(gameObject, 0.9f, 1);
		}
	}
	
	private void NeedToMoveOut(MainUILogic.PosEnum finalPos)
	{
		// Stores the target position. Center hides the page at once; otherwise the slide is
		// reversed and the team controller receives OnHeroMoveOutFinished when it ends, while
		// alpha fades to 0 over 0.4s.
		curApperaPos = finalPos;
		if (curApperaPos == MainUILogic.PosEnum.CENTERPOS) {
			gameObject.SetActive(false);
		} else {
			tweenTransform = gameObject.GetComponent<TweenTransform>();
			tweenTransform.delay = 0.0f;
			TweenTransform tempTran = TweenTransform.Begin (gameObject, 0.4f, mainLogic.CenterPos, mainLogic.LeftPos);
			tempTran.eventReceiver = mainLogic.getController(MainUILogic.ChildIndex.TeamController);
			tempTran.callWhenFinished = "OnHeroMoveOutFinished";
			
			tweenAlpha = gameObject.GetComponent<TweenAlpha>();
			tweenAlpha.delay = 0.0f;
			gameObject.GetComponent<UIPanel>().alpha = 1;
			TweenAlpha.Begin(gameObject, 0.4f, 0);
		}
	}
	
	void Update ()
	{
		FreashScroll ();
	}

	void FreashScroll ()
	{
		// Runs every frame. At either end of the scrollbar (value 0 or 1) the vertical drag scale
		// drops to 0.1, which damps further dragging; anywhere between, it is restored to 1.
		if (scrollBar.scrollValue == 0||scrollBar.scrollValue == 1) {
			dragPanel.scale.y = 0.1f;	
		} else {
			dragPanel.scale.y = 1f;
		}
	}
	
	public void resetItems ()
	{
		foreach(GameObject item in items)
		{
			if(item != null)
			{
				CardListItemPool.Instance.DestroyItemAndPushToPool(item, listItem);
			}
		}
		// Clearing after the loop keeps already-pooled rows from being returned a second time.
		items.Clear();
	}
	
	/// <summary>
	/// Calculates the show items.
	/// </summary>
	/// <returns>
	/// The show items.
	/// </returns>
	public List<UserCardItem> CalculateShowItems()
	{
		// Team members come first, in teamMemberArray order; each slot takes the first card with a
		// matching cardID, and slots with no match are skipped. Hero cards outside the fight array
		// follow, sorted. Other non-hero cards are left out. Example: team [7,3], with hero 9 and
		// non-hero 5 in the bag, gives [7,3,9].
		cardList = Obj_MyselfPlayer.GetMe ().cardBagList;
		List<UserCardItem> fightList = new List<UserCardItem>();
		List<UserCardItem> alreadyList = new List<UserCardItem>();
		for(int i = 0;i<Obj_MyselfPlayer.GetMe().teamMemberArray.Length;i++)
		{
			foreach (UserCardItem card in cardList) {
				if(Obj_MyselfPlayer.GetMe().teamMemberArray[i] == card.cardID)
				{
					fightList.Add(card);
					break;
				}
			}
		}
		foreach (UserCardItem card in cardList) {
			if(!card.IsInFightArray() && card.GetCardStyle() == (int)CardStyleType.CARD_STYLE_HERO)
			{
				alreadyList.Add(card);
			}
		}
		alreadyList.Sort(CompareTo);
		fightList.AddRange (alreadyList);
		return fightList;
	}

	/// <summary>
	/// Orders by quality descending, then level descending, then templateID ascending. Example:
	/// equal quality and level, A.templateID 200 and B.templateID 100: 100.CompareTo(200) is -1,
	/// negated to 1, so B sorts before A.
	/// </summary>
	public static int CompareTo (UserCardItem cardA,UserCardItem cardB)
	{
		if(cardB.quality != cardA.quality)
		{
			return cardB.quality.CompareTo(cardA.quality);
		}
		else if(cardB.level != cardA.level)
		{
			return cardB.level.CompareTo(cardA.level);
		}
		else 
		{
			//templete id 越小排越前面
			return -1*cardB.templateID.CompareTo(cardA.templateID);
		}
	}
	
	/// <summary>
	/// 添加卡片显示项方法
	/// </summary>
	/// <param name='card'>
	/// Card.
	/// </param>
	public void ShowCardItem(UserCardItem card)
	{
		// A null card produces no row.
		if(card == null)
		{
			return;
		}
		//需求包括help和changebigmonster两页,所以使用加载池中相关联控件item（带脚本）方式
#region
		GameObject item = CardListItemPool.Instance.GetListItem(listItem);
		item.transform.parent = listParent.transform;
		item.transform.localPosition = new Vector3(0, 0, -2);
		item.transform.localScale = new Vector3(1, 1, 1);
		// The row name carries the cardID; ShowHeroInfo parses it back with long.Parse, so it must
		// stay numeric.
		item.name = card.cardID.ToString();
		items.Add(item);
#endregion
		//-----------------------判断显示-------------
		//修改#1:血量，攻击，防御，替换ban的sprite
		if(card.GetCardStyle()==(int)CardStyleType.CARD_STYLE_HERO)
		{
			// Hero rows open the hero info page; other cards only show a tip.
			UIEventListener.Get (item).onClick += ShowHeroInfo;
		}
		else
		{
			UIEventListener.Get (item).onClick += ShowWarningTips;
		}
		UISprite sprite = item.transform.FindChild ("Sprite (ban)").GetComponent<UISprite> ();
		sprite.spriteName = "wujianglan";
		UILabel nameLabel = item.transform.FindChild ("LabelName").GetComponent<UILabel> ();
		
		// The displayed name goes card table, then Appearance entry, then the language table.
		int TabelID = TableManager.GetAppearanceByID(TableManager.GetCardByID(card.templateID).Appearance).Name;
		nameLabel.text = LanguageManger.GetWords(TabelID);
		if(card.GetCardStyle()==(int)CardStyleType.CARD_STYLE_HERO)
		{
			///增加血量，攻击，防御属性......
			item.transform.FindChild("Sprite (shengming)").gameObject.SetActive(true);
			UILabel lifeLabel = item.transform.FindChild("LabelLife").GetComponent<UILabel>();
			
			item.transform.FindChild("Sprite (gongji)").gameObject.SetActive(true);
			UILabel attackLabel = item.transform.FindChild("LabelAttack").GetComponent<UILabel>();
			
			item.transform.FindChild("Sprite (fangyu)").gameObject.SetActive(true);
			UILabel defenceLabel = item.transform.FindChild("LabelDefense").GetComponent<UILabel>();

			if(card.IsInFightArray())
			{
				Debug.Log("card IsInFightArray!!! template: "+card.templateID);
				int AttackPlus = 0,DefencePlus = 0,HPPlus = 0;
				
				// Checks the five fate slots, 0 to 4. Each opened attack, defence or HP fate adds
				// its value as a percentage bonus.
				for(int i = 0; i != 5; ++i)
				{
					CardFateType fateType = CardFateType.FATE_NONE;
					int fateValue = 0;
					bool isOpened = card.IsCardOpenedFate(i,ref fateType,ref fateValue);
					Debug.Log("fatetype:"+fateType+"fatevalue:"+fateValue);
					if(isOpened)
					{
						switch(fateType)
						{
							case CardFateType.FATE_GONGJI:
							AttackPlus += fateValue;
							break;
							
							case CardFateType.FATE_FANGYU:
							DefencePlus += fateValue;
							break;
							
							case CardFateType.FATE_HP:
							HPPlus += fateValue;
							break;
						}
					}
				}
				// Integer math truncates the bonus. Example: HP 1000 with HPPlus 15 gives 1000 +
				// 15000/100 = 1150; attack 333 with 10 gives 333 + 33 = 366.
				int HP = card.GetHp () + card.GetHp () * HPPlus/100;
				int attack = card.GetAttack () + card.GetAttack () * AttackPlus/100;
				int defence = card.GetDefence () + card.GetDefence () * DefencePlus/100;
				lifeLabel.text = HP.ToString ();
				attackLabel.text = attack.ToString ();
				defenceLabel.text = defence.ToString ();
				Debug.Log("card plus value!!! card.GetHp(): "+card.GetHp()+"card.GetAttack():"+card.GetAttack()+"card.GetDefence():"+card.GetDefence());
				Debug.Log("card plus value!!! HPPlus: "+HPPlus+"AttackPlus:"+AttackPlus+"DefencePlus:"+DefencePlus);
				Debug.Log("card plus value!!! lifeLabel: "+lifeLabel.text+"attackLabel:"+attackLabel.text+"defenceLabel:"+defenceLabel.text);
			}
			else
			{
				lifeLabel.text = card.GetHp().ToString();
				attackLabel.text = card.GetAttack().ToString();
				defenceLabel.text = card.GetDefence().ToString();
			}
			///增加血量，攻击，防御属性......
			//加显示英雄级别
			item.transform.FindChild("CardIcon/LabelName").gameObject.SetActive(true);
			UILabel levelLabel = item.transform.FindChild ("CardIcon/LabelLevel").GetComponent<UILabel> ();
			levelLabel.text = card.level.ToString();
		}		
		else
		{
			// Pooled rows may still show a previous hero's stats, so non-hero rows hide the icons
			// and blank the text explicitly.
			item.transform.FindChild("Sprite (shengming)").gameObject.SetActive(false);
			item.transform.FindChild("LabelLife").GetComponent<UILabel>().text = string.Empty;
			
			item.transform.FindChild("Sprite (gongji)").gameObject.SetActive(false);
			item.transform.FindChild("LabelAttack").GetComponent<UILabel>().text = string.Empty;
			
			item.transform.FindChild("Sprite (fangyu)").gameObject.SetActive(false);
			item.transform.FindChild("LabelDefense").GetComponent<UILabel>().text = string.Empty;
			
			///不增加血量，攻击，防御属性......
			item.transform.FindChild("CardIcon/LabelName").gameObject.SetActive(false);
			UILabel levelLabel = item.transform.FindChild ("CardIcon/LabelLevel").GetComponent<UILabel> ();
			levelLabel.text = string.Empty;
		}
		//=======================判断显示==============
		UISprite attributeSprite = item.transform.FindChild ("Attribute").GetComponent<UISprite> ();
		attributeSprite.spriteName = card.GetAttributeIconName ();
		
		UISprite pinbgspriteattributeSprite = item.transform.FindChild ("AttributeBg").GetComponent<UISprite> ();
		pinbgspriteattributeSprite.spriteName = card.GetAttributeBgByFrameName();

		UISprite pinSprite = item.transform.FindChild ("CardIcon/Frame").GetComponent<UISprite> ();
		pinSprite.spriteName = card.GetSqureFrameName();
		UISprite charactorSprite = item.transform.FindChild ("CardIcon/Icon").GetComponent<UISprite> ();
		AtlasManager.Instance.setHeadByTempletID (charactorSprite, card.templateID);
		
		UILabel isInTeamLabel = item.transform.FindChild ("LabelIsInTeam").GetComponent<UILabel> ();
		bool isAlreadyInTeam = false;
		// Membership is matched by cardID against teamMemberArray; a match sets the in-team label.
		for (int i = 0;i<Obj_MyselfPlayer.GetMe().teamMemberArray.Length; i++) {
			if (Obj_MyselfPlayer.GetMe().teamMemberArray [i] == card.cardID) {
				isAlreadyInTeam = true;
			}
		}
		// The lock marker mirrors isProtected; ChangeProtectedState later updates it for the
		// selected row.
		if (card.isProtected) {
			item.transform.FindChild ("suoding").gameObject.SetActive(true);
		}else
			item.transform.FindChild ("suoding").gameObject.SetActive (false);
		
		if(isAlreadyInTeam)
		{
			isInTeamLabel.text = "已上阵";
		}
		else
		{
			isInTeamLabel.text = string.Empty;
		}
	}
	
	public void ShowWarningTips(GameObject selectedItem)
	{
		TipsManager.showMessage("白字黑字写得这么明白，我只是打酱油的啊！别再点我啦！","温馨提示");
	}

	public void ShowHeroInfo(GameObject selectedItem)
	{
		//人物列表的选中buddyID用作携带参数传给webservice
		Obj_MyselfPlayer.GetMe().selectedCardID = long.Parse(selectedItem.transform.name);
		curChooseItem = selectedItem;
		HeroInfoController.heroControl = gameObject;
		mainLogic.SendMessage("LoadHeroInfoUI");
	}
	
	public void OnDragonFinishedClearItemsFun(UIDraggablePanel.DragonMode dragonMode)
	{
		// The drag mode is ignored; any finished drag clears the rows.
		resetItems();
	}
	
	/// <summary>
	/// 改变卡片保护状态的函数
	/// </summary>
	public void ChangeProtectedState()
	{
		// Re-reads the selected card and syncs the lock marker on the row last chosen in
		// ShowHeroInfo. It requires both to have been set there.
		UserCardItem card = Obj_MyselfPlayer.GetMe().GetUserCardByGUID(Obj_MyselfPlayer.GetMe().selectedCardID);
		if(card.isProtected)
		{
			curChooseItem.transform.FindChild("suoding").gameObject.SetActive(true);
		}
		else
		{
			curChooseItem.transform.FindChild("suoding").gameObject.SetActive(false);
		}
	}
	
	void OnSellPageClick()
	{
		// Forwards the click to MainUILogic, which handles the sell page.
		mainLogic.SendMessage("OnSellPageClick");
	}
}
