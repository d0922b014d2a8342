/*
 * Shows the details of one card from the player's card bag in a single window, and lets the player
 * toggle the card's protection and open a fate combination window. ShowHeroInfo creates the window
 * at most once until OnBackHeroPageClick clears the static bInshow flag. Each enable reads
 * selectedCardID, and FreshHeroInfo fills the labels from the card item and from the card,
 * appearance, skill and fate tables. OnProtectClick and FreshHeroInfo set the protect button
 * sprite in the same way. OnCombinationClick hides this window while the combination window kept
 * in combinationInfo is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GCGame.Table;
using Games.LogicObject;
using Games.CharacterLogic;

public class HeroInfoController : MonoBehaviour {
    private MainUILogic mainLogic;
    public UITexture iconBig;
    public UISprite Attribute;
    public UISprite AttributeBg;
    public UILabel cardName;
    public UILabel cardLevel;
    public UILabel cardLeaderShip;
    public UILabel cardHP;
    public UILabel cardHPAdd;
    public UILabel cardAttack;
    public UILabel cardAttackAdd;
    public UILabel cardDefence;
    public UILabel cardDefenceAdd;
    public UILabel cardCanUpdate;
    public UILabel otherInfo;
    public UILabel skillLev;
    public GameObject starManage;
    public UILabel skillNormal;
    public UILabel skillSpecial;
    public UILabel skillLeader;
    public UILabel skillPrivate;
    public UILabel skillNormalName;
    public UILabel skillSpecialName;
    public UILabel skillLeaderName;
    public UILabel skillPrivateName;
    public UISprite cardFrame;
    public UILabel cardStory;
    public UILabel[] FateList;
    public UISprite isProtected;
    /// <summary>
    /// Rebuilt from the whole card bag on every protect click; it maps each protected card ID to
    /// its string form for saving.
    /// </summary>
    private Dictionary<long,string> protectedCardIDs;
    private int[] cardTempleteID = new int[]{-1,-1,-1,-1,-1};
    private int selectTempleteID = -1;
    private MainController mainController;
    /// <summary>
    /// Static so that ShowHeroInfo can refuse a second window while one is open;
    /// OnBackHeroPageClick is the only place that resets it.
    /// </summary>
    private static bool bInshow = false;
    /// <summary>
    /// Combination window created on the first OnCombinationClick and reused after that; it is
    /// destroyed along with this window.
    /// </summary>
    private GameObject combinationInfo = null;
    /// <summary>
    /// Set true by FreshHeroInfo when a card with a fate group is shown; OnCombinationClick does
    /// nothing while it is false.
    /// </summary>
    private bool isNeedFate = false;

    /// <summary>
    /// Object that gets a ChangeProtectedState message when this window closes; may be null, in
    /// which case no message is sent.
    /// </summary>
    public static GameObject heroControl = null;

    void Awake() {
    }
	
	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// OnEnable runs on every activation, including after OnCombinationClick has hidden the window,
    /// so the card is redrawn from selectedCardID each time; -1 means no card is selected and the
    /// labels are left as they are.
    /// </summary>
    void OnEnable() {
        // The lookups are done once and kept; they need a scene object named MainUILogic.
        if (mainController == null) {
            mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
            mainController = mainLogic.mainController.GetComponent<MainController>();
        }
        if (Obj_MyselfPlayer.GetMe().selectedCardID != -1) {
            FreshHeroInfo(Obj_MyselfPlayer.GetMe().selectedCardID);
        }
    }

    void OnDisable() {
    }

    /// <summary>
    /// Loads the window prefab under the 2D UI root, centred, pushed to z -200 and at unit scale; a
    /// second call while the first window is open does nothing.
    /// </summary>
    public static void ShowHeroInfo() {
        if (bInshow) {
            return;
        }
        bInshow = true;
        GameObject window = ResourceManager.Instance.LoadWindow("HeroInfoController");
        window.transform.parent = GameObject.Find("UI Root (2D)").transform;
        window.transform.localPosition = new Vector3(0.0f, 0.0f, -200.0f);
        window.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Toggles the selected card's flag and swaps the button sprite, then saves the full list of
    /// protected IDs, not just the changed one. Example: if card 11 is already protected and
    /// selected card 12 is toggled on, both "11" and "12" are saved.
    /// </summary>
    public void OnProtectClick() {
        if (protectedCardIDs == null) {
            protectedCardIDs = new Dictionary<long,string>();
        }
        else {
            protectedCardIDs.Clear();
        }
        List<UserCardItem> cardLst = Obj_MyselfPlayer.GetMe().cardBagList;
        foreach (UserCardItem item in cardLst) {
            if (item.cardID == Obj_MyselfPlayer.GetMe().selectedCardID) {
                item.isProtected = !item.isProtected;
                isProtected.spriteName = item.isProtected == true ? "zi_quxiaobaohu" : "zi_kapaibaohu";
                isProtected.MakePixelPerfect();
            }

            if (item.isProtected == true) {
                protectedCardIDs.Add(item.cardID,item.cardID.ToString());
            }
        }
        if (protectedCardIDs.Count > 0) {
            String[] allProtectedCardIDs = new String[protectedCardIDs.Count];
            int index = 0;
            foreach (long key in protectedCardIDs.Keys) {
                allProtectedCardIDs[index++] = protectedCardIDs[key];
            }
            GameManager.saveProtectedCardsID(allProtectedCardIDs);
        }
        else {
            // With no protected card, a one-element array holding "0" is saved instead of an empty
            // one.
            String[] allProtectedCardIDs = new String[1];
            allProtectedCardIDs[0] = "0";
            GameManager.saveProtectedCardsID(allProtectedCardIDs);
        }
    }

    /// <summary>
    /// Finds the card in the bag by ID and fills the window from it and from the table row of its
    /// template; the loop stops at the first match, and an unknown ID leaves the labels unchanged
    /// while still setting bShowHeroInfo.
    /// </summary>
    public void FreshHeroInfo(long cardID) {
        Obj_MyselfPlayer.GetMe().bShowHeroInfo = true;
        List<UserCardItem> cardLst = Obj_MyselfPlayer.GetMe().cardBagList;
        foreach (UserCardItem item in cardLst) {
            if (item.cardID == cardID) {
                Debug.Log("FreshHeroInfo iconBig = " + iconBig);
                AtlasManager.Instance.setBodyByTempletID(iconBig, item.templateID);
                // The body texture is forced to a fixed 347 by 464 size after the template image
                // is set.
                iconBig.cachedTransform.localScale = new Vector3(347, 464, 1);
                Attribute.spriteName = UserCardItem.elementTypeName[TableManager.GetCardByID((int)item.templateID).Element];
                AttributeBg.spriteName = UserCardItem.elementFrameName[item.quality];
                cardName.text =
                    LanguageManger.GetWords(TableManager.GetAppearanceByID((int)TableManager.GetCardByID((int)item.templateID).Appearance).Name);
                cardStory.text = LanguageManger.GetWords(TableManager.GetAppearanceByID((int)TableManager.GetCardByID((int)item.templateID).Appearance).Story);
                cardLevel.text = item.level + "/" + TableManager.GetCardByID((int)item.templateID).MaxLevel;
                cardFrame.spriteName = UserCardItem.cardFrameName[item.quality];
                cardFrame.MakePixelPerfect();
                
                // The bonus labels show a "+" value only when the bonus is positive; zero or a
                // negative value clears them.
                if (item.GetHpAdd() > 0) {
                    cardHPAdd.text = "+" + item.GetHpAdd();
                }
                else {
                    cardHPAdd.text = string.Empty;
                }
                
                if (item.GetAttackAdd() > 0) {
                    cardAttackAdd.text = "+" + item.GetAttackAdd();
                }
                else {
                    cardAttackAdd.text = string.Empty;
                }
                
                // For a card in the fight array, the opened fates of the five slots are summed per
                // type as percentages and applied on top of GetHp, GetAttack and GetDefence with
                // integer division. Example: HP 1000 with opened HP fates of 10 and 5 gives 1000 +
                // 1000*15/100 = 1150; attack 333 with 10 gives 333 + 33 = 366. Fate types other
                // than attack, defence and HP add nothing.
                if (item.IsInFightArray() == true) {
                    Debug.Log("card IsInFightArray!!! template: " + item.templateID);
                    int atkPercent = 0;
                    int defPercent = 0;
                    int hpPercent = 0;
                    for (int i = 0; i != 5; ++i) {
                        CardFateType fateType = CardFateType.FATE_NONE;
                        int attributeValue = 0;
                        bool isOpened = item.IsCardOpenedFate(i,ref fateType,ref attributeValue);
                        Debug.Log("fatetype:" + fateType + "fatevalue:" + attributeValue);
                        if (isOpened) {
                            if (fateType == CardFateType.FATE_GONGJI) {
                                atkPercent += attributeValue;
                            }
                            else if (fateType == CardFateType.FATE_FANGYU) {
                                defPercent += attributeValue;
                            }
                            else if (fateType == CardFateType.FATE_HP) {
                                hpPercent += attributeValue;
                            }
                        }
                    }
                    int hpAddFromFate = item.GetHp() + item.GetHp() * hpPercent / 100;
                    int atkAddFromFate = item.GetAttack() + item.GetAttack() * atkPercent / 100;
                    int defAddFromFate = item.GetDefence() + item.GetDefence() * defPercent / 100;

                    cardHP.text = hpAddFromFate.ToString();
                    cardAttack.text = atkAddFromFate.ToString();
                    cardDefence.text = defAddFromFate.ToString();
                }
                else {
                    // Outside the fight array no fate bonus applies, and the plain values are
                    // shown.
                    cardHP.text = item.GetHpBase().ToString();
                    cardAttack.text = item.GetAttackBase().ToString();
                    cardDefence.text = item.GetDefence().ToString();
                }
                cardLeaderShip.text = TableManager.GetCardByID((int)item.templateID).LeaderBase.ToString();
                Transform star = starManage.transform;
                int starActivateNum = TableManager.GetCardByID((int)item.templateID).HighStarDisplay;
                // Stars star1 to star6 under starManage are shown up to the card quality and
                // hidden above it; quality 4 shows star1 to star4, and a quality above 6 still
                // shows only six.
                for (int id = 1; id <= 6; id++) {
                    if (id <= item.quality) {
                        UISprite temp = star.FindChild("star" + id).GetComponent<UISprite>();
                        temp.spriteName = "xing";
                        temp.MakePixelPerfect();
                        temp.gameObject.SetActive(true);
                    }
                    else {
                        UISprite temp = star.FindChild("star" + id).GetComponent<UISprite>();
                        temp.gameObject.SetActive(false);
                    }
                }
                Tab_Card card = TableManager.GetCardByID((int)item.templateID);
                Tab_Skill skill = null;
                Tab_SkillDisplay skilldisplay = null;
                // When a skill lookup gives null, the normal and special labels keep whatever they
                // held before. The leader and combination sections instead fall back to a fixed
                // label with empty text.
                skill = TableManager.GetSkillByID(card.SkillComm);
                if (skill != null) {
                    skilldisplay = TableManager.GetSkillDisplayByID((int)skill.Effect);
                    skillNormalName.text = LanguageManger.GetWords(skilldisplay.Name);
                    skillNormal.text = LanguageManger.GetWords(skilldisplay.Describe);
                }

                skill = TableManager.GetSkillByID(card.SkillVol);
                skillLev.text = string.Empty;
                if (skill != null) {
                    skilldisplay = TableManager.GetSkillDisplayByID((int)skill.Effect);
                    skillSpecialName.text = LanguageManger.GetWords(skilldisplay.Name);
                    skillSpecial.text = LanguageManger.GetWords(skilldisplay.Describe);
                    Debug.Log(skillSpecialName.text);
                    // Appends the skill level and its maximum after an NGUI colour tag, so the
                    // name reads like "Name [9d2f07] 3/10".
                    skillSpecialName.text += "[9d2f07] " + item.skillLevel + "/" + skill.SkillMaxlevel;
                    skillLev.gameObject.SetActive(false);
                }

                Tab_Leaderskill leaderskill = TableManager.GetLeaderskillByID((int)card.SkillLeader);
                if (leaderskill != null) {
                    skillLeaderName.text = LanguageManger.GetWords(leaderskill.Name);
                    skillLeader.text = LanguageManger.GetWords(leaderskill.Note);
                }
                else {
                    skillLeaderName.text = "无";
                    skillLeader.text = string.Empty;
                }
                skill = TableManager.GetSkillByID(card.SkillComb);
                if (skill != null) {
                    skilldisplay = TableManager.GetSkillDisplayByID((int)skill.Effect);
                    skillPrivateName.text = LanguageManger.GetWords(skilldisplay.Name);
                    skillPrivate.text = LanguageManger.GetWords(skilldisplay.Describe);
                }
                else {
                    skillPrivateName.text = "无";
                    skillPrivate.text = string.Empty;
                }

                // A card with fate group -1 gets a fixed text in the first slot and blank text in
                // the others. Otherwise each slot takes its fate from the group, and a slot whose
                // fate is -1 is blank. An opened fate is coloured [ff9900] instead of white only
                // when the card is in the fight array.
                bool isInBattleArray = item.IsInFightArray();
                int fateGroup = TableManager.GetCardByID((int)item.templateID).Fategroup;
                for (int i = 0; i != 5;++i) {
                    if (fateGroup == -1) {
                        if (i == 0) {
                            FateList[i].text = "一个没有人缘的家伙";
                        }
                        else {
                            FateList[i].text = string.Empty;
                        }
                        continue;
                    }
                    isNeedFate = true;
                    if (isInBattleArray) {
                        int fate = TableManager.GetFategroupByID(fateGroup).GetFateIndexbyIndex(i);
                        if (fate == -1) {
                            FateList[i].text = string.Empty;
                            continue;
                        }
                        CardFateType fateType = CardFateType.FATE_NONE;
                        int attributeValue = 0;
                        if (item.IsCardOpenedFate(i, ref fateType, ref attributeValue)) {
                            FateList[i].text = "[ff9900]" + LanguageManger.GetWords(TableManager.GetYuanByID(fate).DisplayNameId);
                        }
                        else {
                            FateList[i].text = "[ffffff]" + LanguageManger.GetWords(TableManager.GetYuanByID(fate).DisplayNameId);
                        }
                    }
                    else {
                        int fate = TableManager.GetFategroupByID(fateGroup).GetFateIndexbyIndex(i);
                        if (fate == -1) {
                            FateList[i].text = string.Empty;
                            continue;
                        }

                        FateList[i].text = "[ffffff]" + LanguageManger.GetWords(TableManager.GetYuanByID(fate).DisplayNameId);
                    }
                }
                // A template with NextCard -1 gets one fixed label; any other value gets the
                // other.
                cardCanUpdate.text = TableManager.GetCardByID((int)item.templateID).NextCard == -1 ? "不可精进" : "可精进";
                otherInfo.text =
                    LanguageManger.GetWords(TableManager.GetAppearanceByID((int)TableManager.GetCardByID((int)item.templateID).Appearance).DropDescripe);
                // Sprite chosen the same way as in OnProtectClick, so the button matches the
                // stored flag when the card is shown.
                isProtected.spriteName = item.isProtected == true ? "zi_quxiaobaohu" : "zi_kapaibaohu";
                isProtected.MakePixelPerfect();
                break;
            }
        }
    }

    /// <summary>
    /// Closing notifies heroControl first, then clears both show flags so ShowHeroInfo can open a
    /// new window. It then destroys this window and any combination window it created.
    /// </summary>
    public void OnBackHeroPageClick() {
        if (heroControl!=null) {
            heroControl.SendMessage("ChangeProtectedState");
        }
        bInshow = false;
        Obj_MyselfPlayer.GetMe().bShowHeroInfo = false;
        GameObject.Destroy(gameObject);
        if (this.combinationInfo != null) {
            GameObject.Destroy(this.combinationInfo);
        }
    }

    /// <summary>
    /// Swaps this window for the combination window, and does nothing until a card with a fate
    /// group has been shown. On first use the window is loaded, given this object and the card name
    /// as its title, and cached; later calls reactivate the cached one.
    /// </summary>
    void OnCombinationClick() {
        if (isNeedFate == false) {
            return;
        }
        if (this.combinationInfo == null) {
            GameObject window = ResourceManager.Instance.LoadWindow("CombinationController");
            window.transform.parent = GameObject.Find("UI Root (2D)").transform;
            window.transform.localPosition = new Vector3(0.0f, 0.0f, -200.0f);
            window.transform.localScale = Vector3.one;
            CombinationController conTroller = window.GetComponent<CombinationController>();
            conTroller.cardInfo = gameObject;
            conTroller.labelTitle.text = cardName.text;
            this.combinationInfo = window;
            gameObject.SetActive(false);
        }
        else {
            this.combinationInfo.SetActive(true);
            this.gameObject.SetActive(false);
        }

    }
}
