/*
 * Shows the battle settlement screen once its object is enabled, using the player's last battle
 * data. OnEnable fills the labels, the stars, the dropped cards and items, and the experience bar.
 * Update then counts money and experience up over about fifty frames, fades the dropped items in
 * one after another and runs the experience bar through any gained levels. Clicks on the
 * background move through a chain of handlers: the level-up panel first, then a new-hero window or
 * the next settle window. Each handler removes itself before it adds the next one. OnDisable
 * resets the counters so the next settlement starts from zero.
 */
using UnityEngine;
using Games.LogicObject;
using GCGame.Table;
using Games.CharacterLogic;
using CharacterLogic = Games.CharacterLogic;
using Games.GlobeDefine;
using System.Collections.Generic;

public class SettleController : MonoBehaviour
{

    private MainUILogic mainUILogic;

    public UILabel DungeonType;
    public UILabel DungeonCollection;
    public UILabel Dungeon;
    public UILabel moneyCount;
    public UILabel expCount;
    public UILabel levelValue;
    public UILabel trophy;
    public UISlider expProgress;
    public GameObject BattleTrophys;
    public GameObject[] TrophyItems;
    public GameObject backGround;
    public GameObject levelUpData;
    public UISprite star1;
    public UISprite star2;
    public UISprite star3;

    /// <summary>
    /// Drops of the last battle, taken from battleData in OnEnable and read again by SetDropCard
    /// and OnMainWindow.
    /// </summary>
    private List<DropBag> dropBags;

    /// <summary>
    /// Money and experience count-up state for Update: the target total, the value shown so far and
    /// the step added each frame.
    /// </summary>
    private int moneyMax = 0;
    private int moneyNow = 0;
    private int moneyCut = 0;
    private int expMax = 0;
    private int expNow = 0;
    private int expCut = 0;
    private int nexLevelExp = 0;
    /// <summary>
    /// Trophy slots filled by SetDropCard, in the order Update fades them in; goodIndex is the next
    /// slot to start.
    /// </summary>
    private List<GameObject> goodsItems = new List<GameObject>();
    private int goodIndex = 0;

    /// <summary>
    /// Experience needed for the level the bar starts at, used only for the bar's first value.
    /// </summary>
    private int lastLevelExp = 0;
    /// <summary>
    /// True only after a won battle, while Update is still moving the experience bar; it is set
    /// back to false once the bar reaches its final value.
    /// </summary>
    private bool AniStart = false;
    /// <summary>
    /// Level shown on the label while the bar runs; Update raises it one step at a time until it
    /// reaches the player's level.
    /// </summary>
    private int nowLev = 0;

    public GameObject FailSet;

    void Start()
    {
    }

    void OnEnable()
    {
        // Bottom bar buttons are switched off while the settlement is shown; the click handlers
        // switch them on again when the screen is left.
        GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch", false);//新手引导
        mainUILogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
        Debug.Log("OnEnable SettleController");
        //enable this object ， updateUI
        if (CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isPlayed)
        {
            // A lost battle zeroes addExp, so the level-up test below then compares exp with zero
            // and nothing is counted up.
            if (CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isWin == false)
            {
                CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.addExp = 0;
                FailSet.SetActive(true);
            }
            else
            {
                FailSet.SetActive(false);
            }

            //levelUp settle program for displaying data seperately in the process of leveling up in one settlement
            if (CharacterLogic.Obj_MyselfPlayer.GetMe().exp - CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.addExp < 0)
            {
                nowLev = CharacterLogic.Obj_MyselfPlayer.GetMe().lastLevel;
                levelValue.text = nowLev.ToString();
                lastLevelExp = TableManager.GetIdexperienceByID(CharacterLogic.Obj_MyselfPlayer.GetMe().lastLevel).IDExperience;
                // Only on a level-up, and only when the new level is 16, flashLunJian is sent to
                // the main UI logic.
                if (CharacterLogic.Obj_MyselfPlayer.GetMe().level == 16)
                {
                    mainUILogic.SendMessage("flashLunJian");
                }
            }
            else
            {
                nowLev = CharacterLogic.Obj_MyselfPlayer.GetMe().level;
                levelValue.text = nowLev.ToString();
                lastLevelExp = TableManager.GetIdexperienceByID(CharacterLogic.Obj_MyselfPlayer.GetMe().level).IDExperience;
            }

            // The bar starts at the exp held before the battle. Example: lastExp 80 with a
            // threshold of 100 for the starting level gives 0.8.
            expProgress.sliderValue = (float)CharacterLogic.Obj_MyselfPlayer.GetMe().lastExp / (float)lastLevelExp;
            nexLevelExp = TableManager.GetIdexperienceByID(CharacterLogic.Obj_MyselfPlayer.GetMe().level).IDExperience;

            Debug.Log("nexLevelExp=" + nexLevelExp);
            DungeonCollection.text = LanguageManger.GetWords(TableManager.GetDungeoncollectionByID(CharacterLogic.Obj_MyselfPlayer.GetMe().curDungeonCollection.DungeonCollectionId).Dungeonname);
            Dungeon.text = LanguageManger.GetWords(TableManager.GetDungeonByID(CharacterLogic.Obj_MyselfPlayer.GetMe().curDungeon.dungeonID).Dungeonname);
            dropBags = CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.winDropBags;
            BattleTrophys.gameObject.SetActive(false);

            // Count-up targets are set only on a win; after a loss all stay 0, so Update keeps
            // showing "0".
            if (CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isWin)
            {
                AniStart = true;
                moneyMax = 0;

                foreach (DropBag bag in dropBags)
                {
                    Debug.Log("bag.type=" + bag.type);
                    if (bag.type == DropType.MONEY && bag.val > 0)
                    {
                        moneyMax += bag.val;
                    }
                }
                Debug.Log("moneyMax=" + moneyMax);
                // The step is a fiftieth of the total, but at least 1, so the count-up takes about
                // fifty frames. Example: 1234 money gives a step of 24; 30 money gives 0, which
                // becomes 1, so it takes thirty frames.
                moneyCut = moneyMax / 50;
                if (moneyCut == 0)
                {
                    moneyCut = 1;
                }

                expCount.text = CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.addExp.ToString();
                expMax = CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.addExp;
                expCut = expMax / 50;
                if (expCut == 0)
                {
                    expCut = 1;
                }

                // Has to run before the newTemplateID check below, because SetDropCard adds new
                // heroes to that list, and that list decides which click handler is attached.
                SetDropCard();
            }

            // On a level-up the first background click opens nothing new. OnMainWindow closes the
            // level-up panel and then attaches the next handler.
            if (CharacterLogic.Obj_MyselfPlayer.GetMe().exp - CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.addExp < 0)
            {
                Debug.Log("Obj_MyselfPlayer.GetMe().exp-Obj_MyselfPlayer.GetMe().battleData.addExp < 0");
                SoundManager.Instance.PlayEffectSound("upgrade");
                levelUpData.SetActive(true);
                RefreshLevUpData();
                trophy.text = "升级啦";
                UIEventListener.Get(backGround).onClick += OnMainWindow;
            }
            else
            {
                Debug.Log("Obj_MyselfPlayer.GetMe().exp-Obj_MyselfPlayer.GetMe().battleData.addExp >= 0");
                SoundManager.Instance.PlayEffectSound("reward");
                levelUpData.SetActive(false);
                // New heroes take priority over the normal confirm step. A lost battle with no new
                // heroes attaches no handler here.
                if (CharacterLogic.Obj_MyselfPlayer.GetMe().newTemplateID.Count > 0)
                {
                    Debug.Log("Obj_MyselfPlayer.GetMe().newTemplateID.Count: " + CharacterLogic.Obj_MyselfPlayer.GetMe().newTemplateID.Count);
                    UIEventListener.Get(backGround).onClick += HeroInfoWindowClick;
                }
                else if (CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isWin)
                {
                    UIEventListener.Get(backGround).onClick += OnConfirmButtonClick;
                }

                if (CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isWin)
                {
                    bool isNeedShow = false;
                    // The trophy panel is shown when at least one card or item dropped; money
                    // drops alone do not count.
                    foreach (DropBag bag in dropBags)
                    {
                        if (bag.type == DropType.CARD || bag.type == DropType.TIEM)
                        {
                            isNeedShow = true;
                        }
                    }
                    Debug.Log("Obj_MyselfPlayer.GetMe().exp-Obj_MyselfPlayer.GetMe().battleData.addExp >= 0 :isNeedShow: " + isNeedShow);
                    if (isNeedShow)
                    {
                        trophy.text = "获得战利品";
                        BattleTrophys.gameObject.SetActive(true);
                    }
                    else
                    {
                        trophy.text = string.Empty;
                        BattleTrophys.gameObject.SetActive(false);
                    }
                }
            }
        }
        // Stars are set even when no battle was played.
        showResultStar();
        GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
    }
    
    /// <summary>
    /// Shows one, two or three stars for LevelStar. Any other value leaves all three hidden. The
    /// animation on the stars' shared parent is then played from the start.
    /// </summary>
    public void showResultStar()
    {
        star1.gameObject.SetActive(false);
        star2.gameObject.SetActive(false);
        star3.gameObject.SetActive(false);


        Debug.Log("showResultStar LevelStar = " + CharacterLogic.Obj_MyselfPlayer.GetMe().LevelStar);
        switch (CharacterLogic.Obj_MyselfPlayer.GetMe().LevelStar)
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
            default :
                break;
        }

        if (star1.transform.parent)
        {
            GameObject obj = star1.transform.parent.gameObject;
            obj.animation.Play();
        }
    }

    /// <summary>
    /// Resets the count-up and fade state so that re-enabling the object starts a new settlement
    /// from zero. Both labels show "0" until Update next runs.
    /// </summary>
    void OnDisable()
    {
        moneyCount.text = "0";
        expCount.text = "0";
        moneyNow = 0;
        moneyMax = 0;
        moneyCut = 0;
        expNow = 0;
        expMax = 0;
        expCut = 0;
        goodsItems.Clear();
        goodIndex = 0;
        AniStart = false;
    }

    /// <summary>
    /// Attaches the background click handler with the same priority as OnEnable: level-up panel,
    /// then new-hero window, then the confirm step on a win. It reads only player data, not its
    /// argument.
    /// </summary>
    public void FinishBattleDone(bool bSuccess)
    {
        if (CharacterLogic.Obj_MyselfPlayer.GetMe().exp - CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.addExp < 0)
        {
            UIEventListener.Get(backGround).onClick += OnMainWindow;
        }
        else if (CharacterLogic.Obj_MyselfPlayer.GetMe().newTemplateID.Count > 0)
        {
            Debug.Log("Obj_MyselfPlayer.GetMe().newTemplateID.Count: " + CharacterLogic.Obj_MyselfPlayer.GetMe().newTemplateID.Count);
            UIEventListener.Get(backGround).onClick += HeroInfoWindowClick;

        }
        else if (CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isWin)
        {
            UIEventListener.Get(backGround).onClick += OnConfirmButtonClick;
        }
    }

    /// <summary>
    /// Second step of the click chain after a level-up. It removes itself so it runs only once,
    /// swaps the level-up panel for the trophy panel, then attaches the next handler. The handler
    /// added here is meant for a later click, since the delegate being invoked was read before the
    /// change.
    /// </summary>
    public void OnMainWindow(GameObject go)
    {
        Debug.Log("settle: Click to LevelUp");
        SoundManager.Instance.PlayEffectSound("reward");
        UIEventListener.Get(backGround).onClick -= OnMainWindow;
        levelUpData.SetActive(false);

        bool isNeedShow = false;
        foreach (DropBag bag in dropBags)
        {
            if (bag.type == DropType.CARD || bag.type == DropType.TIEM)
            {
                isNeedShow = true;
            }
        }
        Debug.Log("OnMainWindow :isNeedShow: " + isNeedShow);
        if (isNeedShow)
        {
            trophy.text = "获得战利品";
            BattleTrophys.gameObject.SetActive(true);
        }
        else
        {
            trophy.text = string.Empty;
            BattleTrophys.gameObject.SetActive(false);
        }

        if (CharacterLogic.Obj_MyselfPlayer.GetMe().newTemplateID.Count > 0)
        {
            Debug.Log("Obj_MyselfPlayer.GetMe().newTemplateID.Count: " + CharacterLogic.Obj_MyselfPlayer.GetMe().newTemplateID.Count);
            UIEventListener.Get(backGround).onClick += HeroInfoWindowClick;

        }
        else if (CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.isWin)
        {
            UIEventListener.Get(backGround).onClick += OnConfirmButtonClick;
        }
    }

    /// <summary>
    /// Fills the trophy slots with the card and item drops, in drop order. All slots are hidden
    /// first, so slots left over from a larger earlier drop do not stay visible. Drops beyond the
    /// number of slots are logged as an error and not shown. Each filled slot goes into goodsItems
    /// for the fade-in in Update.
    /// </summary>
    private void SetDropCard()
    {
        //set prize card ,like a log
        
        List<DropBag> drop= new List<DropBag>();
        foreach (DropBag bag in dropBags)
        {
            if (bag.type == DropType.CARD || bag.type == DropType.TIEM)
            {
                drop.Add(bag);
            }
        }
        if (drop.Count > 0)
        {
            for (int j = 0; j < TrophyItems.Length; j++)
            {
                TrophyItems[j].gameObject.SetActive(false);
            }
            for (int i = 0; i < drop.Count; i++)
            {
                if (i >= TrophyItems.Length)
                {
                    Debug.LogError("drop bag too much !" + drop.Count);
                    break;
                }
                if (drop[i].type == DropType.CARD)
                {
                    TrophyItems[i].gameObject.SetActive(true);
                    // Each slot needs children named Icon and Item: Icon shows a card, and Item
                    // shows an item sprite.
                    TrophyItems[i].transform.FindChild("Icon").gameObject.SetActive(true);
                    TrophyItems[i].transform.FindChild("Item").gameObject.SetActive(false);
                    TrophyItems[i].GetComponent<CardIcon>().SetCardTemplateID(drop[i].val, 0);

                    //调用CharacterLogic中的方法判断是否是新的英雄，且使之变为老的
                    if (CharacterLogic.Obj_MyselfPlayer.GetMe().ChangeHeroInfoState(drop[i].val, 2))
                    {
                        CharacterLogic.Obj_MyselfPlayer.GetMe().newTemplateID.Add(drop[i].val);
                    }
                }
                else if (drop[i].type == DropType.TIEM)
                {
                    TrophyItems[i].gameObject.SetActive(true);
                    TrophyItems[i].transform.FindChild("Icon").gameObject.SetActive(false);
                    TrophyItems[i].transform.FindChild("Item").gameObject.SetActive(true);
                    // The item sprite name comes from the item table by the drop's value.
                    TrophyItems[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName = TableManager.GetItemByID(drop[i].val).Icon;
                }

                goodsItems.Add(TrophyItems[i]);
            }
        }
        else
        {
            BattleTrophys.gameObject.SetActive(false);
        }
        Debug.Log("SetDropCard :isNeedShow: " + BattleTrophys.gameObject.activeSelf);
    }

    /// <summary>
    /// Runs every frame, even while nothing is animating. The money and experience labels step
    /// toward their totals, trophy slots fade in one at a time, and the experience bar moves while
    /// AniStart is set.
    /// </summary>
    void Update()
    {
        // The last step would overshoot, so the label jumps to the exact total instead. Example:
        // at 1224 with a step of 24 and a total of 1234, the label shows 1234.
        if (moneyNow + moneyCut < moneyMax)
        {
            moneyNow += moneyCut;
            moneyCount.text = moneyNow.ToString();
        }
        else
        {
            moneyCount.text = moneyMax.ToString();
        }

        if (expNow + expCut < expMax)
        {
            expNow += expCut;
            expCount.text = expNow.ToString();
        }
        else
        {
            expCount.text = expMax.ToString();
        }

        if (goodIndex < goodsItems.Count)
        {
            // The first slot starts at once. Each later slot waits until the previous slot's Frame
            // alpha reaches 0.8, so the fades overlap slightly. Each slot needs TweenAlpha on its
            // Frame, Icon and Item children.
            if (goodIndex == 0)
            {
                goodsItems[goodIndex].transform.FindChild("Frame").GetComponent<TweenAlpha>().enabled = true;
                goodsItems[goodIndex].transform.FindChild("Icon").GetComponent<TweenAlpha>().enabled = true;
                goodsItems[goodIndex].transform.FindChild("Item").GetComponent<TweenAlpha>().enabled = true;
                goodIndex++;
            }
            else if (goodsItems[goodIndex - 1].transform.FindChild("Frame").GetComponent<TweenAlpha>().alpha >= 0.8)
            {
                goodsItems[goodIndex].transform.FindChild("Frame").GetComponent<TweenAlpha>().enabled = true;
                goodsItems[goodIndex].transform.FindChild("Icon").GetComponent<TweenAlpha>().enabled = true;
                goodsItems[goodIndex].transform.FindChild("Item").GetComponent<TweenAlpha>().enabled = true;
                goodIndex++;
            }
        }

        if (AniStart)
        {
            // For each gained level the bar fills at half its length per second, about two seconds
            // per level. Once it reaches 1 it is emptied and the level label goes up by one.
            if (nowLev < CharacterLogic.Obj_MyselfPlayer.GetMe().level)
            {
                if (expProgress.sliderValue >= 1f)
                {
                    nowLev++;
                    levelValue.text = nowLev.ToString();
                    expProgress.sliderValue = 0f;
                }
                expProgress.sliderValue += Time.deltaTime * 0.5f;
            }
            else if (nowLev == CharacterLogic.Obj_MyselfPlayer.GetMe().level)
            {
                // At the final level the bar climbs to exp divided by that level's threshold and
                // stops there exactly. AniStart is then cleared so the bar no longer moves.
                // Example: exp 40 with a threshold of 200 stops the bar at 0.2.
                if (expProgress.sliderValue + Time.deltaTime * 0.5f < (float)CharacterLogic.Obj_MyselfPlayer.GetMe().exp / (float)TableManager.GetIdexperienceByID(CharacterLogic.Obj_MyselfPlayer.GetMe().level).IDExperience)
                {
                    expProgress.sliderValue += Time.deltaTime * 0.5f;
                }
                else
                {
                    expProgress.sliderValue = (float)CharacterLogic.Obj_MyselfPlayer.GetMe().exp / (float)TableManager.GetIdexperienceByID(CharacterLogic.Obj_MyselfPlayer.GetMe().level).IDExperience;
                    AniStart = false;
                }
            }
        }
    }

    #region ButtonEvents

    /// <summary>
    /// Opens the evolution tab. The main controller is told to switch to another page and disable
    /// its button, and the bottom bar is switched back on.
    /// </summary>
    private void OnEvolutionClick()
    {
        mainUILogic.SendMessage("OnEvolutionTabClick");
        GameObject winGo = GameObject.FindGameObjectWithTag("MainController");
        winGo.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        winGo.GetComponent<MainController>().DisableButton();
        GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch", true);//新手引导
    }

    /// <summary>
    /// Same as the evolution step, but opens the level-up tab.
    /// </summary>
    private void OnLevelUpClick()
    {
        mainUILogic.SendMessage("OnLevelupTabClick");
        GameObject winGo = GameObject.FindGameObjectWithTag("MainController");
        winGo.GetComponent<MainController>().ButtonState = MainController.BottomBarState.OTHER_PAGE;
        winGo.GetComponent<MainController>().DisableButton();
        GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch", true);//新手引导
    }

    /// <summary>
    /// Same page switch, but opens the shop and marks the bottom bar as on the shop page.
    /// </summary>
    private void OnLotteryClick()
    {
        mainUILogic.SendMessage("OnShopClick");
        GameObject winGo = GameObject.FindGameObjectWithTag("MainController");
        winGo.GetComponent<MainController>().ButtonState = MainController.BottomBarState.SHOP_PAGE;
        winGo.GetComponent<MainController>().DisableButton();
        GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch", true);//新手引导
    }

    /// <summary>
    /// Last step of the chain for a won battle with no new heroes. It removes itself, opens the
    /// friendship settle window and switches the bottom bar back on.
    /// </summary>
    private void OnConfirmButtonClick(GameObject go)
    {
        Debug.Log("settle: Click to OnFriendShipSettleWindow");
        UIEventListener.Get(backGround).onClick -= OnConfirmButtonClick;
        mainUILogic.SendMessage("OnFriendShipSettleWindow");
        GameObject.FindGameObjectWithTag("MainController").SendMessage("BottomBarSwitch", true);//新手引导
    }

    /// <summary>
    /// Removes itself and sets heroWindowState to 1 before asking for the hero detail window. This
    /// is the path taken when SetDropCard recorded at least one new hero.
    /// </summary>
    private void HeroInfoWindowClick(GameObject go)
    {
        UIEventListener.Get(backGround).onClick -= HeroInfoWindowClick;
        CharacterLogic.Obj_MyselfPlayer.GetMe().heroWindowState = 1;
        mainUILogic.SendMessage("OnHeroInfoDetailWindow");
    }


    /// <summary>
    /// Fills the level-up panel with before and after values. The before values come from the
    /// player's last* fields. The after energy comes from the experience table row for the new
    /// level, and the other after values come from the player's current limits. After values are
    /// wrapped in NGUI colour tags, and the closing tag switches the text colour back. Child labels
    /// are looked up by name under levelUpData.
    /// </summary>
    private void RefreshLevUpData()
    {
        UILabel labelEnergyBefore = levelUpData.transform.FindChild("LabelEnergyBefore").GetComponent<UILabel>();
        labelEnergyBefore.text = CharacterLogic.Obj_MyselfPlayer.GetMe().lastPower.ToString();

        UILabel labelCardlimitBefore = levelUpData.transform.FindChild("LabelCardlimitBefore").GetComponent<UILabel>();
        labelCardlimitBefore.text = CharacterLogic.Obj_MyselfPlayer.GetMe().lastHero.ToString();

        UILabel labelEnableBefore = levelUpData.transform.FindChild("LabelEnableBefore").GetComponent<UILabel>();
        labelEnableBefore.text = CharacterLogic.Obj_MyselfPlayer.GetMe().lastLeaderShip.ToString();

        UILabel labelFriendlimitBefore = levelUpData.transform.FindChild("LabelFriendlimitBefore").GetComponent<UILabel>();
        labelFriendlimitBefore.text = CharacterLogic.Obj_MyselfPlayer.GetMe().lastFriend.ToString();

        UILabel labelEnergyAfter = levelUpData.transform.FindChild("LabelEnergyAfter").GetComponent<UILabel>();
        labelEnergyAfter.text = "[44af1d]" + TableManager.GetIdexperienceByID(CharacterLogic.Obj_MyselfPlayer.GetMe().level).IDPhysicalValue.ToString() + "[000000]";

        UILabel labelCardlimitAfter = levelUpData.transform.FindChild("LabelCardlimitAfter").GetComponent<UILabel>();
        labelCardlimitAfter.text = "[44af1d]" + CharacterLogic.Obj_MyselfPlayer.GetMe().bagMax.ToString() + "[000000]";

        UILabel labelEnableAfter = levelUpData.transform.FindChild("LabelEnableAfter").GetComponent<UILabel>();
        labelEnableAfter.text = "[44af1d]" + CharacterLogic.Obj_MyselfPlayer.GetMe().leadership.ToString() + "[000000]";

        UILabel labelFriendlimitAfter = levelUpData.transform.FindChild("LabelFriendlimitAfter").GetComponent<UILabel>();
        labelFriendlimitAfter.text = "[44af1d]" + CharacterLogic.Obj_MyselfPlayer.GetMe().friendNumMax.ToString() + "[000000]";
    }

    #endregion
}
