/*
 * Runs a three-card character selection screen. Start fills each slot from the card and appearance
 * tables, routes clicks to cardChange, and preselects the middle card. cardChange grays all cards,
 * highlights the chosen one, reverses the previous card's animation, plays a light transition,
 * stores the template ID in GuideManager, shows the card's feature text and moves the frame over
 * the button. The create-user paths read that stored ID and send a create request. needGuide, set
 * before sending, decides in the callback whether to finish the card-choose guide step locally or
 * report a guide skip to the server before MainScene loads.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObject;
using Games.CharacterLogic;
using GCGame.Table;
using GCGame;
using card.net;

public class CharacterSelectController : MonoBehaviour {
    public GameObject[] CardTextures;
    public UILabel[] CardLabels;
    public UISprite[] CardIcons;

    LoginUILogic loginLogic;
    /// <summary>
    /// The three template IDs fill slots 0, 1 and 2 in order; each case in cardChange hardcodes its
    /// slot (1026 to 0, 1038 to 1, 1031 to 2), so both places must change together.
    /// </summary>
    private int[] defultCardTempleID = new int[3] { 1026, 1038, 1031};
    private int lastCardId = -1;
    public GameObject[] CardButtons;

    string LastCardName;
    public UILabel CardDis;

    public GameObject lightEffect;

    public GameObject frame;

    bool needGuide = false;

	void Start () {
        loginLogic = GameObject.Find("LoginUILogic").GetComponent<LoginUILogic>();

        // 默认卡初始化
        for (int i = 0; i < defultCardTempleID.Length; i++)
        {
            // Looks up the card row by template ID, then its Appearance row, and shows the
            // localized name; the same two lookups are repeated below for the head icon.
            CardLabels[i].text = LanguageManger.GetWords(GCGame.Table.TableManager.GetAppearanceByID(GCGame.Table.TableManager.GetCardByID(defultCardTempleID[i]).Appearance).Name);
            AtlasManager.Instance.setHeadName(CardIcons[i], GCGame.Table.TableManager.GetAppearanceByID(GCGame.Table.TableManager.GetCardByID(defultCardTempleID[i]).Appearance).HeadIcon);
            // 为每张卡添加点击事件
            UIEventListener.Get(CardButtons[i]).onClick = cardChange;
            // The button is renamed to its template ID because cardChange parses item.name back
            // with int.Parse; any other name would make that parse throw.
            CardButtons[i].name = defultCardTempleID[i].ToString();
            // 为卡牌模型添加名字，用于选择动作
            CardTextures[i].GetComponentInChildren<UISprite>().spriteName = defultCardTempleID[i].ToString();

            // 默认中间的卡是选中
            if (i == 1)
            {
                // At this point LastCardName is still unset, so cardChange skips the reverse
                // animation and light effect and simply records the middle card as selected.
                cardChange(CardButtons[1]);
            }
        }

        GuideManager.Instance.checkGuideState();

        SoundManager.Instance.PlayBackgroundMusic("guide");

        // Stores the same value cardChange already wrote when preselecting the middle card.
        LastCardName = CardTextures[1].name;

	}

    /// <summary>
    /// OnLeftCharSelect picks slot 2 and OnRightCharSelect picks slot 0, so the slot order runs
    /// opposite to these handler names.
    /// </summary>
    void OnLeftCharSelect()
    {
        cardChange(CardButtons[2]);
    }

    void OnMiddleCharSelect()
    {
        cardChange(CardButtons[1]);
    }

    void OnRightCharSelect()
    {
        cardChange(CardButtons[0]);
    }

    void cardChange(GameObject item) {

        Debug.Log("cardChange: " + item.name);

        // A non-numeric name throws here; a number matching no case skips the visual change but
        // still updates GuideManager and moves the frame.
        int itemCardIndex = int.Parse(item.name);
        switch (itemCardIndex)
        {
            case 1026:
                // Each slot bumps its own counter ("Btn5", "Btn6", "Btn7") before the reselect
                // check, so clicking the already-selected card is still counted.
                PlayerPrefsX.StatisticsIncrease("Btn" + 5.ToString());

                // Reselecting the current card returns early, which also skips the GuideManager
                // update, the feature text and the frame move further down.
                if (LastCardName == CardTextures[0].name)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(LastCardName))
                {
                    // LastCardName must name a direct child of this object. The light clip depends
                    // on the previous side: for example, from "LeftChar" to slot 0, lightLeftRight
                    // plays forward.
                    ActiveAnimation.Play(this.gameObject.transform.FindChild(LastCardName).animation, AnimationOrTween.Direction.Reverse);
                    if (LastCardName == "LeftChar")
                    {
                        ActiveAnimation.Play(lightEffect.animation, "lightLeftRight", AnimationOrTween.Direction.Forward);
                    }
                    else if (LastCardName == "MiddleChar")
                    {
                        ActiveAnimation.Play(lightEffect.animation, "lightRightMiddle", AnimationOrTween.Direction.Reverse);
                    }
                }
                // All three sprites are grayed first, then only the selected one is set back to
                // white.
                for (int i = 0; i < 3; i++)
                {
                    CardTextures[i].GetComponentInChildren<UISprite>().color = Color.gray;
                }

                CardTextures[0].GetComponentInChildren<UISprite>().color = Color.white;

                ActiveAnimation.Play(CardTextures[0].animation, AnimationOrTween.Direction.Forward);
                LastCardName = CardTextures[0].name;

                break;
            case 1038:
                PlayerPrefsX.StatisticsIncrease("Btn" + 6.ToString());

                if (LastCardName == CardTextures[1].name)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(LastCardName))
                {
                    ActiveAnimation.Play(this.gameObject.transform.FindChild(LastCardName).animation, AnimationOrTween.Direction.Reverse);
                    if (LastCardName == "LeftChar")
                    {
                        ActiveAnimation.Play(lightEffect.animation, "lightLeftMiddle", AnimationOrTween.Direction.Forward);
                    }
                    else if (LastCardName == "RightChar")
                    {
                        ActiveAnimation.Play(lightEffect.animation, "lightRightMiddle", AnimationOrTween.Direction.Forward);
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    CardTextures[i].GetComponentInChildren<UISprite>().color = Color.gray;
                }

                CardTextures[1].GetComponentInChildren<UISprite>().color = Color.white;

                ActiveAnimation.Play(CardTextures[1].animation, AnimationOrTween.Direction.Forward);
                LastCardName = CardTextures[1].name;

                break;
            case 1031:
                PlayerPrefsX.StatisticsIncrease("Btn" + 7.ToString());
                if (LastCardName == CardTextures[2].name)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(LastCardName))
                {
                    ActiveAnimation.Play(this.gameObject.transform.FindChild(LastCardName).animation, AnimationOrTween.Direction.Reverse);
                    if (LastCardName == "RightChar")
                    {
                        ActiveAnimation.Play(lightEffect.animation, "lightLeftRight", AnimationOrTween.Direction.Reverse);
                    }
                    else if (LastCardName == "MiddleChar")
                    {
                        ActiveAnimation.Play(lightEffect.animation, "lightLeftMiddle", AnimationOrTween.Direction.Reverse);
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    CardTextures[i].GetComponentInChildren<UISprite>().color = Color.gray;
                }

                CardTextures[2].GetComponentInChildren<UISprite>().color = Color.white;

                ActiveAnimation.Play(CardTextures[2].animation, AnimationOrTween.Direction.Forward);
                LastCardName = CardTextures[2].name;
                break;
            default:
                break;
        }

        // OnSelectHeroClick, StartGuide and SkipGuide later read this ID to create the user.
        GuideManager.Instance.SetTempletID(itemCardIndex);

        // 卡牌特性
        int cardFeatureSID = -1;
        // Maps each template to its feature-text string ID; an unmatched template keeps -1, and
        // the check below then leaves the previous text in place.
        switch (itemCardIndex)
        {
            case 1026:
                cardFeatureSID = 73000;
                break;
            case 1038:
                cardFeatureSID = 73002;
                break;
            case 1031:
                cardFeatureSID = 73001;
                break;
            default:
                break;
        }

        if (cardFeatureSID != -1) {
            CardDis.text = LanguageManger.GetWords(cardFeatureSID);
        }

        // The frame copies the clicked button's local position, shifted by -10 on z.
        frame.transform.localPosition = item.transform.localPosition + new Vector3(0,0,-10);
    }

    void OnSelectHeroClick()
    {
        Debug.Log("+++++++++00000000000+++++++++++++000000000++++++++++++++OnSelectHeroClick" + GuideManager.Instance.selectedTempletID);

        PlayerPrefsX.StatisticsIncrease("Btn" + 9.ToString());

        // needGuide must be set before the request, because OnCreateNewUserDone reads it when the
        // response arrives.
        needGuide = true;
        OnCreateNewUser(GuideManager.Instance.selectedTempletID);
    }

    void OnCreateNewUser(int cardTempletId)
    {
        // Every new user is created with this fixed name; only the template ID varies.
        string charactorName = "我叫无名氏";
        Debug.Log("+++++++++00000000000+++++++++++++000000000++++++++++++++OnCreateNewUser");
        NetworkSender.Instance().createNewUser(OnCreateNewUserDone, charactorName, cardTempletId);
    }

    public void StartGuide(GameObject button)
    {
        needGuide = true;
        Debug.Log("+++++++++00000000000+++++++++++++000000000++++++++++++++StartGuide");
        OnCreateNewUser(GuideManager.Instance.selectedTempletID);
    }

    public void SkipGuide(GameObject button)
    {
        needGuide = false;
        Debug.Log("+++++++++00000000000+++++++++++++000000000++++++++++++++SkipGuide");
        OnCreateNewUser(GuideManager.Instance.selectedTempletID);
    }

    void OnCreateNewUserDone(bool isSuccess)
    {
        Debug.Log("-------------OnCreateNewUserDone---------------");
        // isSuccess is not read, so both branches go on toward MainScene whatever the result.
        if (needGuide)
        {
            Debug.Log("===================OnCreateNewUserDone===================");
            GuideManager.Instance.FinishedStep(GuideManager.GUIDE_STEP.CARD_CHOOSE);
            GameManager.Instance.LoadLevel("MainScene");
        }
        else
        {
            // The skip path reports SKIP_GUIDE to the server and loads MainScene only from
            // OnFinishGuideCardChooseDone, which also ignores isSuccess.
            NetworkSender.Instance().guideFinishStep(OnFinishGuideCardChooseDone, GuideManager.GUIDE_STEP.SKIP_GUIDE);
        }
    }

    void OnFinishGuideCardChooseDone(bool isSuccess)
    {
        GameManager.Instance.LoadLevel("MainScene");
    }

	// Update is called once per frame
	void Update () {
	}
}
