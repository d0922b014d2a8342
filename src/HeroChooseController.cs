/*
 * Drives a card-selection screen with four lists: cards to level up, material cards to feed them,
 * cards to evolve and cards to strengthen. The player's current cultivate type decides which list
 * opens. For each list, a Calculate method filters and orders the player's card bag, and a Show
 * method builds one pooled row per card. UpdateList gives both methods to a BagItemsPage as
 * callbacks. A click writes the choice back to shared fields on the player object (the hero picked
 * for each mode, and the update material slots) and then notifies MainUILogic by SendMessage.
 * Every built row is tracked in items so resetItems can return it to the pool when the list is
 * disabled or rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;

using GCGame.Table;

using Games.LogicObject;
using Games.GlobeDefine;
using CharacterLogic = Games.CharacterLogic;


/// <summary>
/// Relies on a BagItemsPage on the same object to page its lists; without one, UpdateList still
/// switches grids but builds no rows.
/// </summary>
public class HeroChooseController : MonoBehaviour 
{
	/// <summary>
	/// Upper bound on picked feed materials. FreshMaterialItem refuses a new pick at this count,
	/// FreshAllMaterialItemsState switches unpicked rows to the alternate sprite at this count, and
	/// SetUpdateMaterialAndReturnUpdateWindow writes exactly this many slots of
	/// updateMaterialItems.
	/// </summary>
	private const int maxHeroNum = 6;
    
	/// <summary>
	/// Parent grids for the four lists. EnalbleGrid keeps exactly one of them active, and each Show
	/// method parents its rows under its own grid.
	/// </summary>
	public GameObject gridUpdate;
	public GameObject gridMaterial;
	public GameObject gridEvolution;
	public GameObject gridStrengthen;
    public GameObject backButton;
	
    /// <summary>
    /// Found by name in Start. OnEnable does nothing while this is null, which turns Unity's first
    /// OnEnable call (made before Start) into a no-op.
    /// </summary>
    private MainUILogic mainLogic;
    public UIScrollBar scrollBar;
	private GameObject updateController;
	private GameObject evolutionController;
	private GameObject strengthenController;
	
	public GameObject bottomBar;
    /// <summary>
    /// Cost and experience totals for the material list. They are visible only on the MATERIAL grid
    /// and are rewritten on every pick toggle and after each page load.
    /// </summary>
    public UILabel costMoney;
    public UILabel totalExp;
	public GameObject gbTitle;

    public UIDraggablePanel dragPanel;

	/// <summary>
	/// Pool keys passed to CardListItemPool, one per list. The same key is used to take a row out
	/// of the pool and to push it back.
	/// </summary>
	string updateHeroItem = "CardUpdateItem";
	string materialHeroItem = "CardFoodItem";
	string evolutionHeroItem = "CardEvolutionItem";
	string strengthenHeroItem = "CardStrengthenItem";
    /// <summary>
    /// Key of the last list whose rows were built. resetItems returns every tracked row under this
    /// one key, so items should only hold rows from a single list at a time.
    /// </summary>
    string strCurListItemName;

	/// <summary>
	/// Cast to int for UpdateList and EnalbleGrid, with values 0 to 3 in declaration order.
	/// </summary>
	enum GRID_TYPE
	{
		UPDATE = 0,
		MATERIAL,
		EVOLUTION,
		STRENGTHEN,
	}
	
	/// <summary>
	/// Reloaded from the card bag at the start of each Calculate method, then replaced by that
	/// method's filtered and ordered result.
	/// </summary>
	private List<UserCardItem> cardList;
	/// <summary>
	/// Copied from the player's updateHeroItem in OnEnable. The row holding this same object gets a
	/// checkmark, and the material list leaves this card out.
	/// </summary>
	private UserCardItem updateHero;
	/// <summary>
	/// Working set of feed materials picked on the material grid. It is seeded from the player's
	/// updateMaterialItems in OnEnable and written back only by
	/// SetUpdateMaterialAndReturnUpdateWindow.
	/// </summary>
	private List<UserCardItem> materialList;
    private int materialNum;
	/// <summary>
	/// Read together with chooseItemObj by OkMaterial, which returns early while either one is
	/// null.
	/// </summary>
	private UserCardItem materialCard;
    private GameObject chooseItemObj;
	/// <summary>
	/// Copied from the player in OnEnable, along with strengthenHero. Each is compared by reference
	/// to mark the chosen row in its list.
	/// </summary>
	private UserCardItem evolutionHero;
	private UserCardItem strengthenHero;

	/// <summary>
	/// Every row built by a Show method since the last resetItems, in build order.
	/// </summary>
	private List<GameObject> items = new List<GameObject>();
    GameObject curGrid;

    /// <summary>
    /// Set in Awake.
    /// </summary>
    private Transform cachedTransform;

    TweenTransform tweenTransform;
	TweenAlpha tweenAlpha;

    /// <summary>
    /// Material count just before the most recent add or remove. FreshButton compares it with the
    /// current count to detect the 0-to-1 and 1-to-0 transitions.
    /// </summary>
    int lastSelectedCardCount;

    // for guide 20121114
    int iGuide;
    /// <summary>
    /// Reset per rebuild by CalculateEvolutionCardShowItems and set by ShowEvolutionCardItem when
    /// the stored evolution hero's row is built. OnShowEvolutionCardItemComplete clears the stored
    /// hero while this is still false.
    /// </summary>
    bool bChooseCard = false; // 进阶时是否可以选择卡片，如果外功、内功本身是满级，但是没有进阶材料则此值为false
    /// <summary>
    /// The first row built after each Calculate call for the update, material and strengthen lists
    /// respectively. iGuide moves from 0 to -1 on that first row, so later rows do not overwrite
    /// these. They are exposed through the getGuide methods.
    /// </summary>
    GameObject guideCardItem;
    GameObject guideMaterialItem;
    GameObject guideStrengthenItem;

	void Awake()
	{
		// Cached once for the lifetime of the component.
		cachedTransform = base.transform;
	}
	
	void Start () 
	{
		// GameObject.Find returns null when no object has the name, so the GetComponent call here
		// throws unless MainUILogic exists in the scene.
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		updateController = GameObject.Find("CardUpdateController");
		evolutionController = GameObject.Find("CardEvolutionController");
		strengthenController = GameObject.Find("CardStrengthenController");
		
		cardList = CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList;
		
		materialList = new List<UserCardItem>();
        materialNum = 0;
		
		items = new List<GameObject>();
		// Unity calls OnEnable before Start, while mainLogic and materialList are still null, so
		// that first call returns early. This explicit call does the first real setup and opens
		// the initial list.
		OnEnable();
	}

	private void Update()
	{
        // Runs every frame.
        FreashScroll();
	}

    /// <summary>
    /// Drops the drag panel's vertical drag scale to a tenth while the scroll bar sits exactly at
    /// either end (value 0 or 1), and restores full scale at any position in between.
    /// </summary>
    private void FreashScroll()
    {
        if (scrollBar.scrollValue == 0 || scrollBar.scrollValue == 1)
        {
            dragPanel.scale.y = 0.1f;
        }
        else
        {
            dragPanel.scale.y = 1.0f;
        }
    }

	void OnDisable()
	{
		// Returns all built rows to the pool, so the next OnEnable rebuilds the active list from
		// scratch.
		resetItems();
    }
	
	/// 
    /// 强化页面 卡牌 显示队列计算
    /// 
	public List<UserCardItem> CalculateUpdateShowItems()
	{
		// Builds the hero list for levelling up. Cards already saved as update materials are
		// dropped. Team members come first in team slot order, followed by out-of-team CARD-style
		// cards sorted by UpdateCompareTo. Other card styles appear only when they sit in a team
		// slot.
		cardList = CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList;
		List<UserCardItem> tempList = new List<UserCardItem>();

        // Rearms the guide capture, so the first row built from this list becomes guideCardItem.
        iGuide = 0;
		// 过滤
		foreach(UserCardItem card in cardList)
		{
			bool isInMaterialList = false;
			// Matched by cardID, skipping null material slots.
			foreach(UserCardItem updateMaterialCard in CharacterLogic.Obj_MyselfPlayer.GetMe().updateMaterialItems)
			{
				if(updateMaterialCard != null && updateMaterialCard.cardID == card.cardID)
				{
					isInMaterialList = true;
					break;
				}
			}
			
			if(isInMaterialList) 
				continue;
			else
				tempList.Add(card);		
		}
		
		// 排序
		List<UserCardItem> newCardBagList = new List<UserCardItem>();
		List<UserCardItem> tempCardBagList = new List<UserCardItem>();
		// Each team slot adds at most one card because of the break on first match; empty or
		// unmatched slots add nothing.
		for(int i = 0; i < CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray.Length;i++)
		{
			foreach(UserCardItem card in  tempList)
			{
				if(CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray[i] == card.cardID)
				{
					newCardBagList.Add(card);	
					break;
				}
			}
		}
		
		// Only out-of-team cards reach this group, so team members are never listed twice.
		foreach(UserCardItem card in  tempList)
		{
			if(card.IsInFightArray() == false && card.GetCardStyle() == Constant.CARD_TYPE.CARD)
			{
				tempCardBagList.Add(card);
			}
		}
		
		// UpdateCompareTo orders by quality descending, then templateID ascending, then level
		// descending.
		tempCardBagList.Sort(UpdateCompareTo);
		
		newCardBagList.AddRange(tempCardBagList);
		tempList = newCardBagList;
		
		return tempList;
		
	}

    /// <summary>
    /// 显示强化页面 卡牌 条目
    /// </summary>
    /// <param name="card"></param>
	public void ShowUpdateCardItem(UserCardItem card)
	{	
		// Builds one row for the hero list. A pooled row is parented under gridUpdate, named with
		// the card ID, and filled with icon, name, stats, level and checkbox state.
		GameObject cardItem = CardListItemPool.Instance.GetListItem(updateHeroItem);
		cardItem.transform.parent = gridUpdate.transform;
		cardItem.transform.localPosition = new Vector3(0,0,-1);
		cardItem.transform.localScale = new Vector3(1,1,1);

		// OnSelectUpdateItem parses this name with long.Parse, and ShowHeroInfo reads it from the
		// CardIcon child's parent, so the name must stay the bare card ID.
		cardItem.name = card.cardID.ToString();

        strCurListItemName = updateHeroItem;
        // strCurListItemName is set just before the row is tracked, so resetItems pushes it back
        // under this list's key.
        items.Add(cardItem);
		// Rows come from a pool and may carry state from earlier use, so each visual element below
		// is set explicitly in both branches.
		cardItem.transform.FindChild("Sprite (ban)").GetComponent<UISprite>().spriteName = "wujianglan";
        
		UISprite icon = cardItem.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
		AtlasManager.Instance.setHeadByTempletID(icon,card.templateID);
		
		UILabel name = cardItem.transform.FindChild("LabelName").GetComponent<UILabel>();
        int appearanceNameID = TableManager.GetAppearanceByID(TableManager.GetCardByID(card.templateID).Appearance).Name;
		name.text = LanguageManger.GetWords(appearanceNameID);
		
		// CARD-style rows show stats, level, current/max level and a checkbox; other styles blank
		// all of these.
		if(card.GetCardStyle() == Constant.CARD_TYPE.CARD)
		{
			cardItem.transform.FindChild("Sprite (shengming)").gameObject.SetActive(true);
			UILabel life = cardItem.transform.FindChild("LabelLife").GetComponent<UILabel>();
			
			cardItem.transform.FindChild("Sprite (gongji)").gameObject.SetActive(true);
			UILabel attack = cardItem.transform.FindChild("LabelAttack").GetComponent<UILabel>();
			
			cardItem.transform.FindChild("Sprite (fangyu)").gameObject.SetActive(true);
			UILabel defense = cardItem.transform.FindChild("LabelDefense").GetComponent<UILabel>();
			
			// Team members show stats including fate bonuses. Each opened fate in slots 0 to 4
			// adds its value, as a percentage, to the matching stat total.
			if(card.IsInFightArray())
			{
				int addAttack = 0;
				int addDef = 0;
				int addHp = 0;
				for(int i = 0; i != 5; i ++)
				{
					CardFateType Fate = CardFateType.FATE_NONE;
					int fateValue = 0;
					bool isAva = card.IsCardOpenedFate(i, ref Fate, ref fateValue);
					if(isAva)
					{
						switch(Fate)
						{
						case CardFateType.FATE_GONGJI:addAttack+= fateValue;break;
						case CardFateType.FATE_FANGYU:addDef += fateValue;break;
						case CardFateType.FATE_HP:addHp += fateValue;break;
						}
					}
				}
				
				// Integer arithmetic truncates. For example, a base HP of 1000 with 15 from fates
				// gives 1000 + 15000/100 = 1150, and a base of 333 with 10 gives 333 + 3330/100 =
				// 366.
				int nHp  = card.GetHp()+card.GetHp()*addHp/100;
				int nAtt = card.GetAttack()+card.GetAttack()*addAttack/100;
				int nDef = card.GetDefence()+card.GetDefence()*addDef/100;
				
				life.text = nHp.ToString();
				attack.text = nAtt.ToString();
				defense.text = nDef.ToString();
			}
			else
			{
				life.text = card.GetHp().ToString();
				attack.text = card.GetAttack().ToString();
				defense.text = card.GetDefence().ToString();
			}
			
			cardItem.transform.FindChild("CardIcon/LabelName").gameObject.SetActive(true);
			UILabel level = cardItem.transform.FindChild("CardIcon/LabelLevel").GetComponent<UILabel>();
			level.text = card.level.ToString();
			
			UILabel maxLevel = cardItem.transform.FindChild("LabelMax").GetComponent<UILabel>();
			// Shown as level over the table's MaxLevel, e.g. 25/60.
			maxLevel.text = card.level.ToString() + "/"+TableManager.GetCardByID(card.templateID).MaxLevel;
			
			cardItem.transform.FindChild("Checkbox").gameObject.SetActive(true);
		} 
		else
		{
			cardItem.transform.FindChild("Sprite (shengming)").gameObject.SetActive(false);
			UILabel life = cardItem.transform.FindChild("LabelLife").GetComponent<UILabel>();
			life.text = string.Empty;
			
			cardItem.transform.FindChild("Sprite (gongji)").gameObject.SetActive(false);
			UILabel attack = cardItem.transform.FindChild("LabelAttack").GetComponent<UILabel>();
			attack.text = string.Empty;
			
			cardItem.transform.FindChild("Sprite (fangyu)").gameObject.SetActive(false);
			UILabel defense = cardItem.transform.FindChild("LabelDefense").GetComponent<UILabel>();
			defense.text = string.Empty;
			
			cardItem.transform.FindChild("CardIcon/LabelName").gameObject.SetActive(false);
			UILabel level = cardItem.transform.FindChild("CardIcon/LabelLevel").GetComponent<UILabel>();
			level.text = string.Empty;
			
			UILabel maxLevel = cardItem.transform.FindChild("LabelMax").GetComponent<UILabel>();
			maxLevel.text = string.Empty;
			
			cardItem.transform.FindChild("Checkbox").gameObject.SetActive(false);
		}
		
		UISprite checkIcon = cardItem.transform.FindChild("Checkbox/Checkmark").GetComponent<UISprite>();
		// The checkmark starts hidden and is shown below only for the row of the stored update
		// hero.
		checkIcon.gameObject.SetActive(false);
		// 属性
        UISprite att = cardItem.transform.FindChild("Attribute").GetComponent<UISprite>();
        att.spriteName = card.GetAttributeIconName();
        UISprite attBg = cardItem.transform.FindChild("AttributeBg").GetComponent<UISprite>();
        attBg.spriteName = card.GetAttributeBgByFrameName();
		
		// 卡牌方格品质
        UISprite squareSprite = cardItem.transform.FindChild("CardIcon/Frame").GetComponent<UISprite>();
        squareSprite.spriteName = card.GetSqureFrameName();

        UILabel labelExp = cardItem.transform.FindChild("LabelExp").GetComponent<UILabel>();
        labelExp.gameObject.SetActive(false);

		// Reference comparison against the hero copied from the player in OnEnable.
		if(card == updateHero)
		{
			checkIcon.gameObject.SetActive(true);
		}

        // for guilde
        if (iGuide == 0)
        {
            // Only the first row after the last Calculate call becomes the guide target, because
            // iGuide is 0 only until this point.
            iGuide = -1;
            guideCardItem = cardItem;
        }

        // add event delegate
        if (card.GetCardStyle() == Constant.CARD_TYPE.CARD)
        {
            // On CARD rows, clicking the row selects it as the hero, and clicking the icon opens
            // card info.
            UIEventListener.Get(cardItem).onClick += OnSelectUpdateItem;
            GameObject showCardInfoBtn = cardItem.transform.FindChild("CardIcon").gameObject;
            UIEventListener.Get(showCardInfoBtn).onClick += ShowHeroInfo;
        }
        else
        {
            // Rows of other styles only show a notice on click.
            UIEventListener.Get(cardItem).onClick += OnShowNoticeTips;
        }
	}
	/// <summary>
	/// Shows a fixed notice; the clicked object is ignored.
	/// </summary>
	void OnShowNoticeTips(GameObject tipsObj)
	{
		// 该功能暂未开放
		TipsManager.showMessage("Sorry, 我做不到啊!", "温馨提示");
	}
	// 按照品质排序
	public static int UpdateCompareTo(UserCardItem cardA, UserCardItem cardB)
	{
		// 品质 内功 外功
		// 卡牌进阶时，如果该卡牌也可以进阶，则应优先进阶。
		if(cardB.quality != cardA.quality)
		{
			// Higher quality sorts first.
			return cardB.quality.CompareTo(cardA.quality);
		}
		else
		{
			if(cardB.templateID!= cardA.templateID)
			{
				// With equal quality, -1 * B.CompareTo(A) equals A.CompareTo(B), so the lower
				// templateID sorts first.
				return -1 * cardB.templateID.CompareTo(cardA.templateID);
			}
			else
			{
				// With the same template, the higher level sorts first. For example, equal-quality
				// cards (t12, L3), (t10, L1) and (t10, L7) sort as t10 L7, t10 L1, t12 L3.
				return cardB.level.CompareTo(cardA.level);
			}
		}
	}
	
	/// <summary>
	/// Builds the feed-material list for the chosen update hero. updateHero must be non-null,
	/// because its cardID is read for every card. The hero itself, cards in the first five team
	/// slots, protected cards and EQUIP cards are left out. BOOK cards come first, ordered by
	/// MaterialExpCardCompareTo, and the remaining styles follow, ordered by MaterialCompareTo.
	/// </summary>
	public List<UserCardItem> CalculateUpdateMaterialShowItems()
	{
		cardList = CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList;

        // for UILabel null refrence problem
        costMoney.text = "" + 0;
        // Both totals are zeroed before the page builds rows; OnShowUpdateMaterialCardItemComplete
        // writes the real figures afterwards.
        totalExp.text = "" + 0;

        // Rearms the guide capture for guideMaterialItem.
        iGuide = 0;

        List<UserCardItem> tempCardBagList_0 = new List<UserCardItem>(); // 包含内功，外功以及神将
        List<UserCardItem> tempCardBagList_1 = new List<UserCardItem>(); // 不包含上述卡牌
        foreach (UserCardItem card in cardList)
		{
			if(card.cardID == updateHero.cardID)
				continue;
			
			bool bActive = false;
			
			//出战队列的门客不显示
			for(int i = 0; i < 5; i++)
			{
				// Only indices 0 to 4 are checked, so teamMemberArray needs at least five entries.
				if(CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray[i] == card.cardID)
				{
					bActive = true;
					break;
				}
			}
			
			if (bActive)
				continue;
			
			if (card.isProtected)
				continue;
			
			// BOOK cards go to the first group; every style except BOOK and EQUIP goes to the
			// second.
			if(card.GetCardStyle() == Constant.CARD_TYPE.BOOK)
				tempCardBagList_0.Add(card);
			else if(card.GetCardStyle() != Constant.CARD_TYPE.EQUIP)
				tempCardBagList_1.Add(card);
		}
		
		// The BOOK group is ordered by experience value and the second group by quality; the BOOK
		// group is then placed in front.
		tempCardBagList_0.Sort(MaterialExpCardCompareTo);
		tempCardBagList_1.Sort(MaterialCompareTo);
		tempCardBagList_0.AddRange(tempCardBagList_1);
		
		cardList = tempCardBagList_0;
		
		return cardList;
	}
	
	/// <summary>
	/// Builds one material row under gridMaterial. Unlike the hero list, every style gets a visible
	/// checkbox and an experience label, and every row toggles its pick on click.
	/// </summary>
	public void ShowUpdateMaterialCardItem(UserCardItem card)
	{
		GameObject cardItem = CardListItemPool.Instance.GetListItem(materialHeroItem);
		cardItem.transform.parent = gridMaterial.transform;
		cardItem.transform.localPosition = new Vector3(0,0,-20);
		cardItem.transform.localScale = new Vector3(1,1,1);
		
		cardItem.name = card.cardID.ToString();
		
        // strCurListItemName is set just before the row is tracked, so resetItems pushes it back
        // under the material key.
        strCurListItemName = materialHeroItem;
        items.Add(cardItem);
		
		// The default sprite is restored here; FreshAllMaterialItemsState may later switch it to
		// the alternate sprite once the pick cap is reached.
		cardItem.transform.FindChild("Sprite (ban)").GetComponent<UISprite>().spriteName = "wujianglan";

		UISprite icon = cardItem.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
		AtlasManager.Instance.setHeadByTempletID(icon,card.templateID);
		
		UILabel name = cardItem.transform.FindChild("LabelName").GetComponent<UILabel>();
        int nAppearanceNameID = TableManager.GetAppearanceByID(TableManager.GetCardByID(card.templateID).Appearance).Name;
		name.text = LanguageManger.GetWords(nAppearanceNameID);
		
		if(card.GetCardStyle() == Constant.CARD_TYPE.CARD)
		{
			cardItem.transform.FindChild("Sprite (shengming)").gameObject.SetActive(true);
			UILabel life = cardItem.transform.FindChild("LabelLife").GetComponent<UILabel>();
			
			cardItem.transform.FindChild("Sprite (gongji)").gameObject.SetActive(true);
			UILabel attack = cardItem.transform.FindChild("LabelAttack").GetComponent<UILabel>();
			
			cardItem.transform.FindChild("Sprite (fangyu)").gameObject.SetActive(true);
			UILabel defense = cardItem.transform.FindChild("LabelDefense").GetComponent<UILabel>();
			
			// Same fate percentage bonus as in the hero list: each opened fate in slots 0 to 4
			// adds its value as a percentage.
			if(card.IsInFightArray())
			{
				int addAttack = 0;
				int addDef = 0;
				int addHp = 0;
				for(int i = 0; i != 5; i ++)
				{
					CardFateType Fate = CardFateType.FATE_NONE;
					int fateValue = 0;
					bool isAva = card.IsCardOpenedFate(i, ref Fate, ref fateValue);
					if(isAva)
					{
						switch(Fate)
						{
						case CardFateType.FATE_GONGJI:addAttack+= fateValue;break;
						case CardFateType.FATE_FANGYU:addDef += fateValue;break;
						case CardFateType.FATE_HP:addHp += fateValue;break;
						}
					}
				}
				
				// Truncating integer maths, e.g. a base attack of 250 with 12 from fates gives 250
				// + 3000/100 = 280.
				int nHp  = card.GetHp()+card.GetHp()*addHp/100;
				int nAtt = card.GetAttack()+card.GetAttack()*addAttack/100;
				int nDef = card.GetDefence()+card.GetDefence()*addDef/100;
				
				life.text = nHp.ToString();
				attack.text = nAtt.ToString();
				defense.text = nDef.ToString();
			}
			else
			{
				life.text = card.GetHp().ToString();
				attack.text = card.GetAttack().ToString();
				defense.text = card.GetDefence().ToString();
			}
			
			cardItem.transform.FindChild("CardIcon/LabelName").gameObject.SetActive(true);
			UILabel level = cardItem.transform.FindChild("CardIcon/LabelLevel").GetComponent<UILabel>();
			level.text = card.level.ToString();
		}
		else
		{
			cardItem.transform.FindChild("Sprite (shengming)").gameObject.SetActive(false);
			UILabel life = cardItem.transform.FindChild("LabelLife").GetComponent<UILabel>();
			life.text = string.Empty;
			
			cardItem.transform.FindChild("Sprite (gongji)").gameObject.SetActive(false);
			UILabel attack = cardItem.transform.FindChild("LabelAttack").GetComponent<UILabel>();
			attack.text = string.Empty;
			
			cardItem.transform.FindChild("Sprite (fangyu)").gameObject.SetActive(false);
			UILabel defense = cardItem.transform.FindChild("LabelDefense").GetComponent<UILabel>();
			defense.text = string.Empty;
			
			cardItem.transform.FindChild("CardIcon/LabelName").gameObject.SetActive(false);
			UILabel level = cardItem.transform.FindChild("CardIcon/LabelLevel").GetComponent<UILabel>();
			level.text = string.Empty;
		}
		
		// The checkbox is shown for every style here, unlike the hero list.
		cardItem.transform.FindChild("Checkbox").gameObject.SetActive(true);
		UISprite checkIcon = cardItem.transform.FindChild("Checkbox/Checkmark").GetComponent<UISprite>();
        checkIcon.gameObject.SetActive(false);

		SetListItemEnableState(cardItem, true);
		
		// 属性
        UISprite att = cardItem.transform.FindChild("Attribute").GetComponent<UISprite>();
        att.spriteName = card.GetAttributeIconName();
        UISprite attBg = cardItem.transform.FindChild("AttributeBg").GetComponent<UISprite>();
        attBg.spriteName = card.GetAttributeBgByFrameName();

		// 卡牌方格品质
        UISprite squareSprite = cardItem.transform.FindChild("CardIcon/Frame").GetComponent<UISprite>();
        squareSprite.spriteName = card.GetSqureFrameName();

        UILabel labelExp = cardItem.transform.FindChild("LabelExp").GetComponent<UILabel>();
        labelExp.gameObject.SetActive(true);
        // Experience this card gives as a material is ExpBase times level, e.g. ExpBase 30 at
        // level 4 shows 120. The same product feeds totalExp and MaterialExpCardCompareTo.
        int cardExp = TableManager.GetCardByID(card.templateID).ExpBase * card.level;
        labelExp.text = cardExp.ToString();

		// 恢复界面的选择

        foreach (UserCardItem item in materialList)
        {
            // Restores the checkmark for cards already in materialList. The match is by cardID
            // because rows are rebuilt on every page load.
            if (item.cardID == card.cardID)
            {
                checkIcon.gameObject.SetActive(true);
                break;
            }
        }

        // for guilde
        if (iGuide == 0)
        {
            // The first material row built after CalculateUpdateMaterialShowItems becomes the
            // guide target.
            guideMaterialItem = cardItem;
            iGuide = -1;
        }
	
		GameObject evoItem = cardItem;
		// Every material row toggles its pick on click through OnSelectMaterial.
		UIEventListener.Get(evoItem).onClick += OnSelectMaterial;
		
		GameObject showCardInfoBtn = cardItem.transform.FindChild("CardIcon").gameObject;
        // Icons of CARD rows open full card info; icons of other styles open the simple info
        // popup.
        if (card.GetCardStyle() == Constant.CARD_TYPE.CARD)
            UIEventListener.Get(showCardInfoBtn).onClick += ShowHeroInfo;
        else
            UIEventListener.Get(showCardInfoBtn).onClick += ShowSimpleInfo;
	}

    /// <summary>
    /// Opens a simple info popup for the card whose ID is the clicked icon's parent row name. The
    /// ID is also stored as the player's selectedCardID. If no bag card matches, -1 is passed as
    /// the template.
    /// </summary>
    void ShowSimpleInfo(GameObject button)
    {
        // 获得该卡牌
        CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID = long.Parse(button.transform.parent.name);
        // The scan keeps the last match, which is the only match when card IDs are unique in the
        // bag.
        List<UserCardItem> cardBagList = CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList;
        int nCardTempleID = -1;
        if (CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID != -1)
        {
            foreach (UserCardItem card in cardBagList)
            {
                if (card.cardID == CharacterLogic.Obj_MyselfPlayer.GetMe().selectedCardID)
                    nCardTempleID = card.templateID;
            }
        }

        // The popup is parented to this controller's parent, at z -50 and unit scale.
        GameObject simpleInfoWindow = ResourceManager.Instance.LoadPopUp("SimpleInfoTips");
        simpleInfoWindow.GetComponent<SimpleInfoTips>().cardTempleID = nCardTempleID;
        simpleInfoWindow.transform.parent = base.transform.parent;
        simpleInfoWindow.transform.localPosition = new Vector3(0, 0, -50);
        simpleInfoWindow.transform.localScale = Vector3.one;
    }



    /// <summary>
    /// 按照品质等级进行排序
    /// </summary>
    /// <param name="cardA"></param>
    /// <param name="cardB"></param>
    /// <returns></returns>
    public static int MaterialCompareTo(UserCardItem cardA, UserCardItem cardB)
    {
        // 品质 内功 外功 神将
        if (cardB.quality != cardA.quality)
        {
            // Ascending quality, the reverse of UpdateCompareTo, so lower-quality cards come first
            // as materials.
            return -1 * cardB.quality.CompareTo(cardA.quality);
        }
        else
        {
            if (cardB.templateID != cardA.templateID)
            {
                // Lower templateID first.
                return -1 * cardB.templateID.CompareTo(cardA.templateID);
            }
            else
            {
                // Lower level first, so weaker copies of a template sort ahead of stronger ones.
                return -1 * cardB.level.CompareTo(cardA.level);
            }
        }
    }

    /// <summary>
    /// 按照经验排序
    /// </summary>
    /// <param name="cardA"></param>
    /// <param name="cardB"></param>
    /// <returns></returns>
    public static int MaterialExpCardCompareTo(UserCardItem cardA, UserCardItem cardB)
    {
        // 经验
        int cardExpA = TableManager.GetCardByID(cardA.templateID).ExpBase * cardA.level;
        int cardExpB = TableManager.GetCardByID(cardB.templateID).ExpBase * cardB.level;
        // Larger ExpBase times level sorts first, e.g. 40×5 = 200 before 30×6 = 180.
        return cardExpB.CompareTo(cardExpA);
    }
	
	/// <summary>
	/// Runs after a page of material rows is built. It writes the money and experience totals for
	/// the current picks and then reapplies the cap state to every row.
	/// </summary>
	public void OnShowUpdateMaterialCardItemComplete()
	{
        UserCardItem heroCard = CharacterLogic.Obj_MyselfPlayer.GetMe().updateHeroItem;
        // The money figure shown after a page load comes from the hero's GetUpDateCostMoney, while
        // FreshMaterialItem computes its own figure on each toggle.
        int needMoney = heroCard.GetUpDateCostMoney(materialList);

        int iTotalExp = 0;
        foreach (UserCardItem card in materialList)
        {
            iTotalExp += TableManager.GetCardByID(card.templateID).ExpBase * card.level;
        }

        costMoney.text = needMoney.ToString();
        totalExp.text = iTotalExp.ToString();
        
		FreshAllMaterialItemsState();
	}
	
	/// <summary>
	/// Builds the strengthen list. Team members come first in slot order. Other out-of-team cards
	/// follow, with cards not yet at strengthen maximum ahead of cards that are; each group is
	/// sorted by StrengthCompareTo. No card style is filtered out here.
	/// </summary>
	public List<UserCardItem> CalculateStrengthCardShowItems()
	{
		// Rearms the guide capture for guideStrengthenItem just below.
		cardList = CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList;

        // for guide
        iGuide = 0;

 		
        // 过滤
        List<UserCardItem> newCardBagList = new List<UserCardItem>();
        List<UserCardItem> tempCardBagList = new List<UserCardItem>();
        List<UserCardItem> tempCardBagList_0 = new List<UserCardItem>();
        List<UserCardItem> tempCardBagList_1 = new List<UserCardItem>();

        for (int i = 0; i < CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray.Length; i++)
		{
			foreach(UserCardItem card in  cardList)
			{
				if(CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray[i] == card.cardID)
				{
					newCardBagList.Add(card);	
					break;
				}
			}
		}

        // Only cards outside the team are collected here, so team members are not listed twice.
        foreach (UserCardItem card in cardList)
        {
            if (card.IsInFightArray() == false)
            {
                tempCardBagList.Add(card);
            }
        }

        // 排序
        foreach (UserCardItem card in tempCardBagList)
        {
            // Cards at strengthen maximum go to the second group, which is shown last.
            if (card.IsStrengthMax())
            {
                tempCardBagList_1.Add(card);
            }
            else
            {
                tempCardBagList_0.Add(card);
            }
        }

        // 强化page优先显示强化值低于99的卡牌
        tempCardBagList_0.Sort(StrengthCompareTo);
        // Each group is sorted separately, so the max/not-max split takes priority over quality.
        tempCardBagList_1.Sort(StrengthCompareTo);

        newCardBagList.AddRange(tempCardBagList_0);
        newCardBagList.AddRange(tempCardBagList_1);

        cardList = newCardBagList;

		return cardList;
	}
	
	/// <summary>
	/// Builds one strengthen row under gridStrengthen. This prefab layout differs from the other
	/// lists (Labels/…, Stars, Sprite-Attribute) and has no alternate sprite.
	/// </summary>
	public void ShowStrengthCardItem(UserCardItem card)
	{
		GameObject cardItem = CardListItemPool.Instance.GetListItem(strengthenHeroItem);
		cardItem.transform.parent = gridStrengthen.transform;
		cardItem.transform.localPosition = new Vector3(0,0,-1);
		cardItem.transform.localScale = new Vector3(1,1,1);
		// OnSelectStrengthenItem parses this name, and ShowHeroInfo reads it through the CardIcon
		// child's parent.
		cardItem.name = card.cardID.ToString();
		
		strCurListItemName = strengthenHeroItem;
        items.Add(cardItem);
        
		UISprite icon = cardItem.transform.FindChild("CardIcon/CardIconBtn/Sprite-Icon").GetComponent<UISprite>();
		AtlasManager.Instance.setHeadByTempletID(icon,card.templateID);
		
		UILabel name = cardItem.transform.FindChild("Labels/Label-Name").GetComponent<UILabel>();
        int nAppearanceNameID = TableManager.GetAppearanceByID(TableManager.GetCardByID(card.templateID).Appearance).Name;
		name.text = LanguageManger.GetWords(nAppearanceNameID);
		
		UILabel life = cardItem.transform.FindChild("Labels/Label-Hp-Value").GetComponent<UILabel>();
        // Base value without the strengthen bonus; the bonus appears separately as +N. For
        // example, GetHp 1200 with GetHpAdd 200 shows 1000 and +200.
        life.text = "" + (card.GetHp() - card.GetHpAdd());
		
		UILabel attack = cardItem.transform.FindChild("Labels/Label-Attack-Value").GetComponent<UILabel>();
        attack.text = "" + (card.GetAttack() - card.GetAttackAdd());
		
		UILabel level = cardItem.transform.FindChild("Labels/Label-Level-Value").GetComponent<UILabel>();
		level.text = card.level.ToString();

        UILabel att_num = cardItem.transform.FindChild("Labels/Label-AttSth-Value").GetComponent<UILabel>();
        // Strengthen points shown against a fixed 99, e.g. (37/99); the HP line below uses the
        // same form.
        att_num.text = "(" + card.addQualityAtt.ToString() + "/99)";

        UILabel hp_num = cardItem.transform.FindChild("Labels/Label-HpSth-Value").GetComponent<UILabel>();
        hp_num.text = "(" + card.addQualityHp.ToString() + "/99)";
		
		cardItem.transform.FindChild("Checkbox").gameObject.SetActive(true);
		UISprite checkIcon = cardItem.transform.FindChild("Checkbox/Checkmark").GetComponent<UISprite>();
        checkIcon.gameObject.SetActive(false);
		
        UISprite cardAtt = cardItem.transform.FindChild("Sprite-Attribute").GetComponent<UISprite>();
        cardAtt.spriteName = card.GetAttributeIconName();

        UILabel hpStrengthen = cardItem.transform.FindChild("Labels/Label-HpStrengh-Value").GetComponent<UILabel>();
        hpStrengthen.text = "+" + card.GetHpAdd().ToString();
        // A zero bonus hides its +0 label; the attack bonus below follows the same rule.
        if (card.GetHpAdd() == 0)
            hpStrengthen.gameObject.SetActive(false);
        else
            hpStrengthen.gameObject.SetActive(true);

        Transform stars = cardItem.transform.FindChild("Stars");
        // Seven star slots: stars 1 up to quality are shown and the rest hidden. For example,
        // quality 4 shows star_1 to star_4, and any quality of 7 or more shows all seven.
        for (int i = 1; i <= 7; i++)
        {
            if (i <= card.quality)
            {
                GameObject star = stars.FindChild("star_" + i).gameObject;
                star.SetActive(true);
            }
            else
            {
                GameObject star = stars.FindChild("star_" + i).gameObject;
                star.SetActive(false);
            }
        }

        UILabel attackStrengthen = cardItem.transform.FindChild("Labels/Label-AttackStrengh-Value").GetComponent<UILabel>();
        attackStrengthen.text = "+" + card.GetAttackAdd().ToString();

        if (card.GetAttackAdd() == 0)
            attackStrengthen.gameObject.SetActive(false);
        else
            attackStrengthen.gameObject.SetActive(true);

		// Reference comparison against the strengthen hero copied in OnEnable.
		if(card == strengthenHero)
		{
			checkIcon.gameObject.SetActive(true);
		}

        // for guilde
        if (iGuide == 0)
        {
            iGuide = -1;
            guideStrengthenItem = cardItem;
        }

        // Clicking the row selects it as the strengthen hero; clicking its icon opens card info.
        UIEventListener.Get(cardItem).onClick += OnSelectStrengthenItem;
        GameObject showCardInfoBtn = cardItem.transform.FindChild("CardIcon").gameObject;

        UIEventListener.Get(showCardInfoBtn).onClick += ShowHeroInfo;
	}
	
	// 按照品质等级进行排序
	public static int StrengthCompareTo(UserCardItem cardA, UserCardItem cardB)
	{
		// 品质 内功 外功
		// 卡牌进阶时，如果该卡牌也可以进阶，则应优先进阶。
		if(cardB.quality != cardA.quality)
		{
			// Same order as UpdateCompareTo: quality descending, then templateID ascending, then
			// level descending.
			return cardB.quality.CompareTo(cardA.quality);
		}
		else
		{
			if(cardB.templateID!= cardA.templateID)
			{
				return -1 * cardB.templateID.CompareTo(cardA.templateID);
			}
			else
			{
				return cardB.level.CompareTo(cardA.level);
			}
		}
	}
	
    //门客进阶需要一个主门客和一个装备门客（*）每个门客都有满足条件的进阶对象，同时还需有一定数量的进阶材料
    //所有的卡片都可以做主卡
    public List<UserCardItem> CalculateEvolutionCardShowItems()
    {
        // Rearms iGuide, although no evolution row is captured as a guide target.
        iGuide = 0;

        // Cleared on every rebuild; only ShowEvolutionCardItem sets it again.
        bChooseCard = false;

        cardList = CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList;
        List<UserCardItem> tempCardBagList_0 = new List<UserCardItem>();
        List<UserCardItem> tempCardBagList_1 = new List<UserCardItem>();
        List<UserCardItem> newCardBagList = new List<UserCardItem>();

        // Splits the bag into ready cards (full level, a NextCard other than -1, and enough
        // materials) and cards that have a NextCard but are not ready. Cards whose NextCard is -1
        // go into neither list and are not shown.
        foreach (UserCardItem card in cardList)
        {
            if (card.IsFullLevel()
            && TableManager.GetCardByID(card.templateID).NextCard != -1
            && CheckEvolutionMaterialEnough(card))
                tempCardBagList_0.Add(card);
            else
            {
                if (TableManager.GetCardByID(card.templateID).NextCard != -1)
                    tempCardBagList_1.Add(card);

                continue;
            }
        }
        List<UserCardItem> bubianziList1 = new List<UserCardItem>();
        List<UserCardItem> bubianziList2 = new List<UserCardItem>();
        // Not-ready team members come first, in slot order, then not-ready out-of-team cards
        // sorted by EvolutionCompareTo.
        for (int i = 0; i < CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray.Length; i++)
        {
            foreach (UserCardItem card in tempCardBagList_1)
            {
                if (CharacterLogic.Obj_MyselfPlayer.GetMe().teamMemberArray[i] == card.cardID)
                {
                    bubianziList1.Add(card);
                    break;
                }
            }
        }

        foreach (UserCardItem card in tempCardBagList_1)
        {
            if (card.IsInFightArray() == false)
            {
                bubianziList2.Add(card);
            }
        }

        bubianziList2.Sort(EvolutionCompareTo);
        bubianziList1.AddRange(bubianziList2);

        // Ready cards are sorted and placed ahead of every not-ready card, team members included.
        tempCardBagList_0.Sort(EvolutionCompareTo);
        tempCardBagList_0.AddRange(bubianziList1);
        cardList = tempCardBagList_0;


        return cardList;
    }

    /// <summary>
    /// Builds one evolution row under gridEvolution. It shows stats with the same fate bonuses as
    /// the other lists, a level/max label and a status label explaining whether the card can
    /// evolve.
    /// </summary>
    public void ShowEvolutionCardItem(UserCardItem card)
    {
        GameObject cardItem = CardListItemPool.Instance.GetListItem(evolutionHeroItem);
        cardItem.transform.parent = gridEvolution.transform;
        cardItem.transform.localPosition = new Vector3(0, 0, -1);
        cardItem.transform.localScale = new Vector3(1, 1, 1);

        cardItem.name = card.cardID.ToString();

        strCurListItemName = evolutionHeroItem;
        items.Add(cardItem);
        cardItem.transform.FindChild("Sprite (ban)").GetComponent<UISprite>().spriteName = "wujianglan";

        UISprite icon = cardItem.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
		AtlasManager.Instance.setHeadByTempletID(icon,card.templateID);

        UILabel name = cardItem.transform.FindChild("LabelName").GetComponent<UILabel>();
        int nAppearanceNameID = TableManager.GetAppearanceByID(TableManager.GetCardByID(card.templateID).Appearance).Name;
        name.text = LanguageManger.GetWords(nAppearanceNameID);

        UILabel life = cardItem.transform.FindChild("LabelLife").GetComponent<UILabel>();
        UILabel attack = cardItem.transform.FindChild("LabelAttack").GetComponent<UILabel>();
        UILabel defense = cardItem.transform.FindChild("LabelDefense").GetComponent<UILabel>();
        // Stats use the same truncating fate percentage as the hero list.
        if (card.IsInFightArray())
        {
            int addAttack = 0;
            int addDef = 0;
            int addHp = 0;
            for (int i = 0; i != 5; i++)
            {
                CardFateType Fate = CardFateType.FATE_NONE;
                int fateValue = 0;
                bool isAva = card.IsCardOpenedFate(i, ref Fate, ref fateValue);
                if (isAva)
                {
                    switch (Fate)
                    {
                        case CardFateType.FATE_GONGJI: addAttack += fateValue; break;
                        case CardFateType.FATE_FANGYU: addDef += fateValue; break;
                        case CardFateType.FATE_HP: addHp += fateValue; break;
                    }
                }
            }

            int nHp = card.GetHp() + card.GetHp() * addHp / 100;
            int nAtt = card.GetAttack() + card.GetAttack() * addAttack / 100;
            int nDef = card.GetDefence() + card.GetDefence() * addDef / 100;

            life.text = nHp.ToString();
            attack.text = nAtt.ToString();
            defense.text = nDef.ToString();
        }
        else
        {
            life.text = card.GetHp().ToString();
            attack.text = card.GetAttack().ToString();
            defense.text = card.GetDefence().ToString();
        }

        UILabel level = cardItem.transform.FindChild("CardIcon/LabelLevel").GetComponent<UILabel>();
        level.text = card.level.ToString();
        UILabel maxLevel = cardItem.transform.FindChild("LabelMax").GetComponent<UILabel>();
        maxLevel.gameObject.SetActive(true);
        // Shown as level over the table's MaxLevel, e.g. 40/40 for a full-level card.
        maxLevel.text = card.level.ToString() + "/" + TableManager.GetCardByID(card.templateID).MaxLevel.ToString();

        UILabel evolution = cardItem.transform.FindChild("LabelEvolution").GetComponent<UILabel>();
        evolution.gameObject.SetActive(true);
        // Status checks run in priority order: ready, then no next card, then level too low, then
        // otherwise materials short. For example, a full-level card with a NextCard but one
        // missing material falls through to the last branch. Green marks only the ready case.
        if (card.IsFullLevel()
            && TableManager.GetCardByID(card.templateID).NextCard != -1
            && CheckEvolutionMaterialEnough(card) == true)
        {
            evolution.text = "可精进";
            evolution.color = Color.green;
            maxLevel.color = Color.green;
        }
        else if (TableManager.GetCardByID(card.templateID).NextCard == -1)
        {
            evolution.text = "不可精进";
            evolution.color = Color.red;
            maxLevel.color = Color.white;
        }
        else if (!card.IsFullLevel())
        {
            evolution.text = "等级不足";
            evolution.color = Color.red;
            maxLevel.color = Color.red;
        }
        else
        {
            evolution.text = "材料不足";
            evolution.color = Color.red;
            maxLevel.color = Color.red;
        }
		
		
		// 属性
        UISprite att = cardItem.transform.FindChild("Attribute").GetComponent<UISprite>();
        att.spriteName = card.GetAttributeIconName();
        UISprite attBg = cardItem.transform.FindChild("AttributeBg").GetComponent<UISprite>();
        attBg.spriteName = card.GetAttributeBgByFrameName();

		// 卡牌方格品质
        UISprite squareSprite = cardItem.transform.FindChild("CardIcon/Frame").GetComponent<UISprite>();
        squareSprite.spriteName = card.GetSqureFrameName();

        cardItem.transform.FindChild("Checkbox").gameObject.SetActive(true);
        UISprite checkIcon = cardItem.transform.FindChild("Checkbox/Checkmark").GetComponent<UISprite>();
        checkIcon.gameObject.SetActive(false);

        // Seeing the stored evolution hero among the built rows keeps it selected after
        // OnShowEvolutionCardItemComplete.
        if (card == evolutionHero)
        {
            bChooseCard = true;
            checkIcon.gameObject.SetActive(true);
        }

        // Only cards with a next form get the select handler; every row's icon still opens card
        // info.
        if (TableManager.GetCardByID(card.templateID).NextCard != -1)
        {
            UIEventListener.Get(cardItem).onClick += OnSelectEvolutionItem;
        }

        GameObject showCardInfoBtn = cardItem.transform.FindChild("CardIcon").gameObject;
        UIEventListener.Get(showCardInfoBtn).onClick += ShowHeroInfo;
    }

    public static int EvolutionCompareTo(UserCardItem cardA, UserCardItem cardB)
    {
        // 品质 内功 外功
        // 卡牌进阶时，如果该卡牌也可以进阶，则应优先进阶。
        if (cardB.quality != cardA.quality)
        {
            // Same order as UpdateCompareTo: quality descending, then templateID ascending, then
            // level descending.
            return cardB.quality.CompareTo(cardA.quality);
        }
        else
        {
            if (cardB.templateID != cardA.templateID)
            {
                return -1 * cardB.templateID.CompareTo(cardA.templateID);
            }
            else
            {
                return cardB.level.CompareTo(cardA.level);
            }
        }
    }

    /// <summary>
    /// Decides whether the bag holds the materials to evolve this card. Each of the evolve row's
    /// five slots names a required templateID, with -1 meaning no requirement. For each slot, the
    /// first bag card with that template that is out of the team, unprotected and not already
    /// claimed by another slot is claimed. The result is true when every slot with a requirement
    /// was filled.
    /// </summary>
    private bool CheckEvolutionMaterialEnough(UserCardItem heroCardItem)
    {
        // 获取配置表材料索引
        int nCardTempletID = heroCardItem.templateID;
        // The card table's Star value is used as the evolve table ID.
        int nEvolveID = TableManager.GetCardByID(nCardTempletID).Star;
        int evolveID = nEvolveID;

        // 获取用户表材料物品
        UserCardItem[] userCardGrid = new UserCardItem[5];
        int[] cardGrid = new int[5];
        for (int i = 0; i < 5; i++)
        {
            cardGrid[i] = -1;
            userCardGrid[i] = null;
        }

        // 遍历配置材料
        for (int i = 0; i < 5; i++)
        {
            // Example: slots need templates 101, 101, -1, -1, -1 and the bag holds one eligible
            // 101. Slot 0 claims it, slot 1 finds it already claimed and stays null, so the result
            // is false.
            cardGrid[i] = TableManager.GetEvolveByID(evolveID).GetCardIDbyIndex(i);
            // 遍历用户卡牌背包
            foreach (UserCardItem userCard in CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList)
            {
                // 如果用户卡牌背包卡牌 不是正在上阵以及没有锁定 且卡牌模板ID相同
                if (userCard.IsInFightArray() == false &&
                userCard.isProtected == false &&
                userCard.templateID == cardGrid[i])
                {
                    // 遍历已经存入的材料模块
                    bool isSame = false; ;
                    // All five slots are checked, so one bag card can never satisfy two slots.
                    for (int j = 0; j < 5; j++)
                    {
                        if (userCardGrid[j] != null &&
                        userCardGrid[j].cardID == userCard.cardID)
                            isSame = true;
                    }
                    // 如果卡牌不同
                    if (isSame == false)
                    {
                        userCardGrid[i] = userCard;
                        break;
                    }
                }
            }
        }

        // 计算是否满足
        bool isEnough = true;
        for (int i = 0; i < 5; i++)
        {
            // A slot only counts as missing when it had a requirement; -1 slots are ignored.
            if ((cardGrid[i] != -1) && (userCardGrid[i] == null))
            {
                isEnough = false;
                break;
            }
        }

        return isEnough;
    }

    /// <summary>
    /// Called once rows are built. It clears the player's stored evolution hero when that card's
    /// row was not built in this rebuild.
    /// </summary>
    public void OnShowEvolutionCardItemComplete()
    {
        if (bChooseCard == false)
            Games.CharacterLogic.Obj_MyselfPlayer.GetMe().evolutionHeroItem = null;
    }

    /// <summary>
    /// Callback from BagItemsPage; the drag mode is ignored and all rows are always cleared.
    /// </summary>
    public void OnDragonFinishedClearItemsFun(UIDraggablePanel.DragonMode dragonMode)
    {
        resetItems();
    }

    /// <summary>
    /// Returns each tracked row to the pool under strCurListItemName and clears items. It then asks
    /// the grid that held the rows to reposition. The parent used is the one of the last non-null
    /// tracked row that had a parent, and that object must carry a UIGrid.
    /// </summary>
    void resetItems()
	{
        GameObject listItemsParent = null;
		foreach(GameObject listItem in items)
		{
            if (listItem != null)
            {
                if (listItem.transform.parent != null)
                {
                    listItemsParent = listItem.transform.parent.gameObject;
                }

                CardListItemPool.Instance.DestroyItemAndPushToPool(listItem, strCurListItemName);
            }
		}

		items.Clear();

        // With no tracked rows there is no parent, and no reposition is requested.
        if (listItemsParent != null)
        {
            listItemsParent.GetComponent<UIGrid>().repositionNow = true;
        }
	}
	
	/// <summary>
	/// Shows or hides the cost and experience labels together.
	/// </summary>
	private void ShowSelectWindowBottom(bool bShow)
	{
		costMoney.gameObject.SetActive(bShow);
		totalExp.gameObject.SetActive(bShow);
	}
	
	/// <summary>
	/// Points the BagItemsPage at the chosen list's callbacks and starts paging. All four callbacks
	/// are reassigned every time, so the completion callback of the previous list is replaced; it
	/// is null for the hero and strengthen lists.
	/// </summary>
	void UpdateList(int type)
	{
		GameObject parent = null;
        // Without a BagItemsPage on this object, the branches below assign nothing and no list is
        // built.
        BagItemsPage page = base.transform.GetComponent<BagItemsPage>();
        // type is a GRID_TYPE value cast to int; any other value builds nothing.
        if (type == (int)GRID_TYPE.UPDATE)
        {
            parent = gridUpdate;
            if (page != null)
            {
                page.onCalculateShowItemsFunction = CalculateUpdateShowItems;
                page.onDragonFinishedClearItemsFun = OnDragonFinishedClearItemsFun;
                page.onShowCardItemFunction = ShowUpdateCardItem;
                page.onShowCardItemCompleteFunction = null;
                page.StartBagItemPages();
            }
        }
        else if (type == (int)GRID_TYPE.MATERIAL)
        {
            parent = gridMaterial;
            if (page != null)
            {
                page.onCalculateShowItemsFunction = CalculateUpdateMaterialShowItems;
                page.onDragonFinishedClearItemsFun = OnDragonFinishedClearItemsFun;
                page.onShowCardItemFunction = ShowUpdateMaterialCardItem;
                page.onShowCardItemCompleteFunction = OnShowUpdateMaterialCardItemComplete;
                page.StartBagItemPages();
            }
        }
		else if(type == (int)GRID_TYPE.EVOLUTION)
		{
            parent = gridEvolution;
            if (page != null)
            {
                page.onCalculateShowItemsFunction = CalculateEvolutionCardShowItems;
                page.onDragonFinishedClearItemsFun = OnDragonFinishedClearItemsFun;
                page.onShowCardItemFunction = ShowEvolutionCardItem;
                page.onShowCardItemCompleteFunction = OnShowEvolutionCardItemComplete;
                page.StartBagItemPages();
            }
        }
		else if(type == (int)GRID_TYPE.STRENGTHEN)
		{
            parent = gridStrengthen;
            if (page != null)
            {
                page.onCalculateShowItemsFunction = CalculateStrengthCardShowItems;
                page.onDragonFinishedClearItemsFun = OnDragonFinishedClearItemsFun;
                page.onShowCardItemFunction = ShowStrengthCardItem;
                page.onShowCardItemCompleteFunction = null;
                page.StartBagItemPages();
            }
		}
	}
	/// <summary>
	/// Resets the scroll bar to its start, activates only the chosen grid, shows the cost and
	/// experience labels only for MATERIAL, and rebuilds that list. An int outside 0 to 3 changes
	/// nothing but the scroll bar.
	/// </summary>
	private void EnalbleGrid(int grid)
	{
        // A new list always starts scrolled to its beginning.
        scrollBar.scrollValue = 0.0f;
		switch(grid)
		{
		case (int)GRID_TYPE.UPDATE:
			gridMaterial.SetActive(false);
			gridEvolution.SetActive(false);
			gridStrengthen.SetActive(false);
            gridUpdate.SetActive(true);
			ShowSelectWindowBottom(false);
			UpdateList((int)GRID_TYPE.UPDATE);
			break;
		case (int)GRID_TYPE.MATERIAL:
			gridUpdate.SetActive(false);
			gridEvolution.SetActive(false);
			gridStrengthen.SetActive(false);
            gridMaterial.SetActive(true);
			ShowSelectWindowBottom(true);
			UpdateList((int)GRID_TYPE.MATERIAL);
			break;
		case (int)GRID_TYPE.EVOLUTION:
			gridUpdate.SetActive(false);
			gridMaterial.SetActive(false);
			gridStrengthen.SetActive(false);
            gridEvolution.SetActive(true);
			ShowSelectWindowBottom(false);
			UpdateList((int)GRID_TYPE.EVOLUTION);
			break;
		case (int)GRID_TYPE.STRENGTHEN:
			gridUpdate.SetActive(false);
			gridEvolution.SetActive(false);
			gridMaterial.SetActive(false);
            gridStrengthen.SetActive(true);
			ShowSelectWindowBottom(false);
			UpdateList((int)GRID_TYPE.STRENGTHEN);
			break;
		}
	}
	
    /// <summary>
    /// Reloads selection state from the player each time the screen is shown and opens the list
    /// matching curCultivateType. Any other cultivate type leaves the grids as they were.
    /// </summary>
    void OnEnable()
    {
		// Unity's first call arrives before Start sets mainLogic; at that point materialList is
		// still null too.
		if(mainLogic == null)
		{
			return;
		}


        // The update hero is refreshed from the player before any list is built, so the checkmark
        // and material filtering use the current choice.
        updateHero = CharacterLogic.Obj_MyselfPlayer.GetMe().updateHeroItem;


        // 进入强化选择 watch out null object!
		lastSelectedCardCount = 0;
		materialList.Clear();
		// Null slots are skipped, so materialList is compacted. After the loop,
		// lastSelectedCardCount is one less than the number of materials, or 0 when there are
		// none.
		for(int i = 0; i < CharacterLogic.Obj_MyselfPlayer.GetMe().updateMaterialItems.Length; i ++)
		{
            if (CharacterLogic.Obj_MyselfPlayer.GetMe().updateMaterialItems[i] != null)
            {
                lastSelectedCardCount = materialList.Count;
                materialList.Add(CharacterLogic.Obj_MyselfPlayer.GetMe().updateMaterialItems[i]);
            }
		}
		
		
		// Taken before the switch below rebuilds the lists that compare rows against these heroes.
		evolutionHero = CharacterLogic.Obj_MyselfPlayer.GetMe().evolutionHeroItem;

		strengthenHero = CharacterLogic.Obj_MyselfPlayer.GetMe().strengthenHeroItem;

		// In UPDATE mode, the player's isSelectHero chooses between the hero list and its material
		// list.
		switch(CharacterLogic.Obj_MyselfPlayer.GetMe().curCultivateType)
		{
		case CultivateType.UPDATE:
            // 判断当前界面是升级卡牌界面还是选择升级材料界面
            if( CharacterLogic.Obj_MyselfPlayer.GetMe().isSelectHero )
                OnBtnUpdate();
            else
                OnBtnMaterial();
			break;
		case CultivateType.EVOLUTION:
			OnBtnEvolution();
			break;
		case CultivateType.STRENGTHEN:
			OnBtnStrengthen();
			break;
		}
    }
	
    /// <summary>
    /// Going back to hero selection discards unsaved material picks.
    /// </summary>
    public void OnBtnUpdate()
    {
        lastSelectedCardCount = 0;
        materialList.Clear();
        materialNum = 0;
        EnalbleGrid((int)GRID_TYPE.UPDATE);
    }

    /// <summary>
    /// Opens the material list. If the player already has saved materials, it also slides the
    /// bottom bar forward and hides the main bottom bar with BottomBarSwitch(false).
    /// </summary>
    public void OnBtnMaterial()
    {
        // The grid is rebuilt before the check below; the check reads the saved slots, not
        // materialList.
        EnalbleGrid((int)GRID_TYPE.MATERIAL);
		
		//判断是否选择了升级卡牌 然后再做后面的事情
		bool bIsSelectUpdateCard = false;
		foreach(UserCardItem card in CharacterLogic.Obj_MyselfPlayer.GetMe().updateMaterialItems)
		{
			if(card != null)
			{
				bIsSelectUpdateCard = true;
				break;
			}
		}
		
		// Any single non-null saved slot is enough to show the bar.
		if(bIsSelectUpdateCard)
		{
			ActiveAnimation.Play(bottomBar.animation, AnimationOrTween.Direction.Forward);
			GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch",false);
		}		
    }

    public void OnBtnEvolution()
    {
        EnalbleGrid((int)GRID_TYPE.EVOLUTION);
    }
	
	public void OnBtnStrengthen()
    {
        EnalbleGrid((int)GRID_TYPE.STRENGTHEN);
    }

    // 点击返回按钮按钮 关闭弹窗
    public void OnReturnButtonClick()
    {
		// Each cultivate type returns through its own MainUILogic message.
		if(CharacterLogic.Obj_MyselfPlayer.GetMe().curCultivateType == CultivateType.UPDATE)
		{
            Debug.Log("Bottom Moveing");
			// In UPDATE mode, the two player flags record which bottom bar is showing. Here the
			// card bar is moved back to offset y -125, and the main bar is restored if it was
			// hidden.
			if(CharacterLogic.Obj_MyselfPlayer.GetMe().isCardSellSetAppear == true)
			{
				bottomBar.transform.FindChild("offset").localPosition = new Vector3(0,-125,0);
				CharacterLogic.Obj_MyselfPlayer.GetMe().isCardSellSetAppear = false;
			}
			if(CharacterLogic.Obj_MyselfPlayer.GetMe().isMainSetAppear == false)
			{
				GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch",true);
				CharacterLogic.Obj_MyselfPlayer.GetMe().isMainSetAppear = true;
			}
			// Returns to the update window without saving materialList; saving happens only on
			// confirm.
			mainLogic.SendMessage("OnEatingCardSelectedClick");
		}
		else if(CharacterLogic.Obj_MyselfPlayer.GetMe().curCultivateType == CultivateType.EVOLUTION)
		{
			mainLogic.SendMessage("OnEvolutionCardSelectedClick");
		}
		else if(CharacterLogic.Obj_MyselfPlayer.GetMe().curCultivateType == CultivateType.STRENGTHEN)
		{
			mainLogic.SendMessage("OnCardStrengthenWindow");
		}
    }

    // 确定按钮 执行操作 
    void OnComfirmButtonClick()
    {
		Debug.Log("=============== OnComfirmButtonClick ================");
		
		// Only UPDATE mode commits anything here. If any pick has quality 6 or more, tip 107 is
		// shown, committing waits for its yes button, and this method returns before FreshButton.
		if (CharacterLogic.Obj_MyselfPlayer.GetMe().curCultivateType == CultivateType.UPDATE)
		{
			bool bStopSetUpdateHero = false;
			for(int i = 0; i < materialList.Count; i++)
			{
				// For example, picks of quality 3, 5 and 6 stop at the third and ask first; picks
				// of 3 and 5 commit at once.
				if(materialList[i].quality >= 6)
				{
					bStopSetUpdateHero = true;
					break;
				}
			}
			
			if(bStopSetUpdateHero)
			{
				TipsManager.showMessageByID(107);
				// Added to the tip's yes button; SetUpdateMaterialAndReturnUpdateWindow ignores
				// its argument.
				UIEventListener.Get(TipsManager.getYesButton()).onClick += SetUpdateMaterialAndReturnUpdateWindow;
				return;
			}
			else
			{
				SetUpdateMaterialAndReturnUpdateWindow(null);
			}
		}
		// Reached when no confirmation was needed or in modes other than UPDATE.
		FreshButton();
		Debug.Log("=============== OnComfirmButtonClick End ================");

    }

	/// <summary>
	/// Saves the picks and returns to the update window.
	/// </summary>
	void SetUpdateMaterialAndReturnUpdateWindow(GameObject btn)
	{
		Debug.Log("=============== setUpdateMaterialAndReturnUpdateWindow ===============");
		// Copies materialList into the player's first maxHeroNum material slots and nulls the
		// rest. For example, three picks fill slots 0 to 2 and clear 3 to 5. updateMaterialItems
		// must have at least maxHeroNum entries.
		for (int i = 0; i < maxHeroNum; i++)
		{
			if (i < materialList.Count)
				CharacterLogic.Obj_MyselfPlayer.GetMe().updateMaterialItems[i] = materialList[i];
			else
                CharacterLogic.Obj_MyselfPlayer.GetMe().updateMaterialItems[i] = null;
		}
		
		// Same bottom bar restore as OnReturnButtonClick, done before leaving the window.
		if (CharacterLogic.Obj_MyselfPlayer.GetMe().isCardSellSetAppear == true)
		{
			bottomBar.transform.FindChild("offset").localPosition = new Vector3(0, -125, 0);
			CharacterLogic.Obj_MyselfPlayer.GetMe().isCardSellSetAppear = false;
		}
		if (CharacterLogic.Obj_MyselfPlayer.GetMe().isMainSetAppear == false)
		{
			GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch", true);
			CharacterLogic.Obj_MyselfPlayer.GetMe().isMainSetAppear = true;;
		}
		mainLogic.SendMessage("OnEatingCardSelectedClick");
		Debug.Log("=============== setUpdateMaterialAndReturnUpdateWindow End ===============");
	}

    // 选择目标卡牌 最后反馈到界面图像显示
    public void OnSelectUpdateItem(GameObject go)
    {
        // Advances the guide on this click while it is at the CRAFT step.
        if( GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.CRAFT )
            GuideUpdate.Instance.NextStep();

        // Row names are card IDs. A lookup miss leaves the stored hero unchanged, but MainUILogic
        // is still notified.
        UserCardItem card = CharacterLogic.Obj_MyselfPlayer.GetMe().GetUserCardByGUID(long.Parse(go.name));
        if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.CRAFT)
            GuideManager.Instance.SetTempletID(card.templateID);
        if (card != null)
            CharacterLogic.Obj_MyselfPlayer.GetMe().updateHeroItem = card;
        mainLogic.SendMessage("OnEatingCardSelectedClick");
    }

    /// <summary>
    /// Toggles one material pick on its row, then reapplies the cap state to all rows, recomputes
    /// cost and experience, and updates the bottom bar.
    /// </summary>
    void FreshMaterialItem(UserCardItem material_item, GameObject go)
    {
        // At the cap only new picks are refused, with tip 162; removing an existing pick still
        // works.
        if (materialList.Count >= maxHeroNum && materialList.Contains(material_item) == false)
        {
            TipsManager.showMessageByID(162);
            return;
        }
        go.transform.FindChild("Checkbox").gameObject.SetActive(true);

        // lastSelectedCardCount captures the count before the change in both branches, so
        // FreshButton can see the transition.
        if (materialList.Contains(material_item))
        {
			lastSelectedCardCount = materialList.Count;
            materialList.Remove(material_item);
            UISprite checkIcon = go.transform.FindChild("Checkbox/Checkmark").GetComponent<UISprite>();
            checkIcon.gameObject.SetActive(false);
        }
        else
        {
			lastSelectedCardCount = materialList.Count;
            materialList.Add(material_item);
            UISprite checkIcon = go.transform.FindChild("Checkbox/Checkmark").GetComponent<UISprite>();
            checkIcon.gameObject.SetActive(true);
        }

        // Runs after the list changes, so the cap check inside sees the new count.
        FreshAllMaterialItemsState();

        int iCost = 0;
        int iTotalExp = 0;
        UserCardItem heroCard = CharacterLogic.Obj_MyselfPlayer.GetMe().updateHeroItem;
        foreach (UserCardItem userCard in materialList)
        {
            iTotalExp += TableManager.GetCardByID(userCard.templateID).ExpBase * userCard.level;
            if (userCard.addQualityHp + userCard.addQualityAtt > 0)
            {
                // Each material costs hero level × 100. If the material has any strengthen points,
                // 10000 per point is added for the material and 10000 per point for the hero. For
                // example, a level-20 hero with 3 points and a material with 2 points cost 2000 +
                // 20000 + 30000 = 52000; a material with no points costs 2000.
                iCost += heroCard.level * 100 + (userCard.addQualityAtt + userCard.addQualityHp) * 10000 + (heroCard.addQualityAtt + heroCard.addQualityHp) * 10000;
            }
            else
            {
                iCost += heroCard.level * 100;
            }
        }

        costMoney.text = iCost.ToString();
        totalExp.text = iTotalExp.ToString();

        FreshButton();
    }
	/// <summary>
	/// Animates the bottom bar only when picks start or end: a count of 1 after 0 plays forward and
	/// hides the main bar, and a count of 0 after 1 plays in reverse and shows it. Other changes,
	/// such as 2 to 3, leave both bars alone. The two player flags are kept in step with which bar
	/// is showing.
	/// </summary>
	public void FreshButton()
	{
		Debug.Log("=============== FreshButton ==============");
		Debug.Log("materialList.Count = " + materialList.Count);
		Debug.Log("lastSelectedCardCount = " + lastSelectedCardCount);
		// Both conditions depend on lastSelectedCardCount having been set by the last toggle.
		if (materialList.Count == 1 && lastSelectedCardCount == 0)
		{
			ActiveAnimation.Play(bottomBar.animation, AnimationOrTween.Direction.Forward);
			CharacterLogic.Obj_MyselfPlayer.GetMe().isCardSellSetAppear = true;
			GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch", false);
			CharacterLogic.Obj_MyselfPlayer.GetMe().isMainSetAppear = false;
		}
		else if (materialList.Count == 0 && lastSelectedCardCount == 1)
		{
			// Reverse play slides the card bar back before the main bar returns.
			ActiveAnimation.Play(bottomBar.animation, AnimationOrTween.Direction.Reverse);
			CharacterLogic.Obj_MyselfPlayer.GetMe().isCardSellSetAppear = false;
			GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch", true);
			CharacterLogic.Obj_MyselfPlayer.GetMe().isMainSetAppear = true;
		}
		Debug.Log("=============== FreshButton End ==============");
	}
	
    /// <summary>
    /// Click handler on material rows. It resolves the row name to a bag card and toggles its pick,
    /// or logs and returns when the ID is not in the bag.
    /// </summary>
    public void OnSelectMaterial(GameObject go)
    {
        if( GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.CRAFT )
            GuideUpdate.Instance.NextStep();
        // The guide step is advanced before the lookup, so it moves on even when the lookup fails.
        UserCardItem card = CharacterLogic.Obj_MyselfPlayer.GetMe().GetUserCardByGUID(long.Parse(go.name));

        if (card == null)
        {
            Debug.LogError("OnSelectMaterial(), select item is null !");
            return;
        }

        FreshMaterialItem(card, go);
    }

    // 选择材料 并显示 / 隐藏 选中状态
    public void OkMaterial(GameObject button)
    {
        // Both fields must be set elsewhere before this does anything.
        if ((materialCard == null) || (chooseItemObj == null))
            return;
        FreshMaterialItem(materialCard, chooseItemObj);
    }

    /// <summary>
    /// Walks every child of gridMaterial, each named with a card ID. At the cap, picked rows keep
    /// the default sprite and unpicked rows get the alternate one. Below the cap, every row is
    /// reset to the default. Rows whose ID is not in the bag are logged and skipped.
    /// </summary>
    public void FreshAllMaterialItemsState()
    {
        GameObject parent = gridMaterial;
        Debug.Log("Material count = " + materialList.Count);
        
        // The comparison is with >=, so the alternate sprite applies from the sixth pick onward.
        if (materialList.Count >= maxHeroNum)
        {
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                GameObject card = (parent.transform.GetChild(i)).gameObject;
                // long.Parse throws on any child whose name is not numeric, so gridMaterial must
                // hold only card rows.
                UserCardItem material_item = CharacterLogic.Obj_MyselfPlayer.GetMe().GetUserCardByGUID(long.Parse(card.transform.name));
                if (material_item == null)
                {
                    Debug.LogError("OnSelectMaterial(), selected material is null");
                    continue;
                }
                
                if (materialList.Contains(material_item))
                {
					card.transform.FindChild("Sprite (ban)").GetComponent<UISprite>().spriteName = "wujianglan";
                    SetListItemEnableState(card, true);
                }
                else
                {
					card.transform.FindChild("Sprite (ban)").GetComponent<UISprite>().spriteName = "wujianglan_2";
                    SetListItemEnableState(card, false);
                }
            }
        }
        else
        {
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                GameObject card = (parent.transform.GetChild(i)).gameObject;
                UserCardItem material_item = CharacterLogic.Obj_MyselfPlayer.GetMe().GetUserCardByGUID(long.Parse(card.transform.name));
                if (material_item == null)
                {
                    Debug.LogError("OnSelectMaterial(), selected material is null");
                    continue;
                }
				// Below the cap every row is reset, which undoes the alternate sprite once a pick
				// is removed.
				card.transform.FindChild("Sprite (ban)").GetComponent<UISprite>().spriteName = "wujianglan";
                SetListItemEnableState(card, true);
            }
        }
    }

	
	public void CancelMaterial(GameObject button)
	{
    }

    private void SetListItemEnableState(GameObject gObj, bool bEnable)
    {
    }

    /// <summary>
    /// Handler on a row's CardIcon child. The parent row's name is the card ID, which is matched
    /// against the bag before the card info tip opens with that card's templateID. Nothing opens
    /// when no card matches.
    /// </summary>
    public void ShowHeroInfo(GameObject selectedItem)
    {
        // The parsed ID is narrowed to int before being compared with cardID.
        int nCardID = (int)long.Parse(selectedItem.transform.parent.name);
        for (int i = 0; i < CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList.Count; i++)
        {
            if (nCardID == CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList[i].cardID)
            {
                TipsManager.showCardInfoMessage(nCardID, CharacterLogic.Obj_MyselfPlayer.GetMe().cardBagList[i].templateID);
                break;
            }
        }
    }

    /// <summary>
    /// Stores the clicked card as the evolution hero when the lookup finds it, then returns to the
    /// evolution window either way.
    /// </summary>
    public void OnSelectEvolutionItem(GameObject go)
	{
		UserCardItem card = CharacterLogic.Obj_MyselfPlayer.GetMe().GetUserCardByGUID(long.Parse(go.name));
        if (card != null)
        {
            CharacterLogic.Obj_MyselfPlayer.GetMe().evolutionHeroItem = card;
        }

        mainLogic.SendMessage("OnEvolutionCardSelectedClick");
    }

    /// <summary>
    /// Stores the clicked card as the strengthen hero when the lookup finds it, then returns to the
    /// strengthen window either way.
    /// </summary>
    public void OnSelectStrengthenItem(GameObject go)
	{
		UserCardItem card = CharacterLogic.Obj_MyselfPlayer.GetMe().GetUserCardByGUID(long.Parse(go.name));    
        if (card != null)
        {
            CharacterLogic.Obj_MyselfPlayer.GetMe().strengthenHeroItem = card;
        }

        mainLogic.SendMessage("OnCardStrengthenWindow");
	}

    // for guilde
    public GameObject getGuideCardItem()
    {
        // Null until an update hero row has been built.
        return guideCardItem;
    }

    // for guilde
    public GameObject getGuideMaterialItem()
    {
        // Null until a material row has been built.
        return guideMaterialItem;
    }

    // for guilde
    public GameObject getGuideConfirmButton()
    {
        // Looked up by path on every call. FindChild returns null when the path is absent, so
        // .gameObject would then throw.
        return base.transform.FindChild("CommitSet/offset/CommitButton").gameObject;
    }

    // for guilde
    public GameObject getGuideStrengthenItem()
    {
        // Null until a strengthen row has been built.
        return guideStrengthenItem;
    }

    /// <summary>
    /// Turns dragging of the list on or off without hiding it.
    /// </summary>
    public void SetPanelListEnable(bool bEnable)
    {
        dragPanel.enabled = bEnable;
    }
}
