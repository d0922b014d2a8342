/*
 * Lets the player enter an activation code, sends it to the server and, on success, walks through
 * the granted rewards one tip dialog at a time. ShowPanel loads the widget, and OnGet sends the
 * typed code with Ret_OnGet as the reply callback. Ret_OnGet refreshes the main controller's user
 * info, closes the panel and starts ShowNextTips at the first reward found on the player object.
 * resultSteps holds the current stage, and each tip that is shown hooks its Yes button to
 * NextStep, which advances that stage.
 */
using UnityEngine;
using Games.CharacterLogic;
using Games.LogicObject;
using card.net;
using GCGame.Table;

public class ActiveCodePanel : MonoBehaviour
{
    public UIInput labelInput;
    /// <summary>
    /// Reward stage to show next: 0 money, 1 dollar, 2 cards, 3 free-text message; stages with
    /// nothing to show are skipped.
    /// </summary>
    private int resultSteps = 0;

    // Use this for initialization
	void Start () 
    {
	
	}

    /// <summary>
    /// Static so callers need no instance; the widget is attached as a sibling of parentObj and
    /// placed at z -550 with unit scale.
    /// </summary>
    public static void ShowPanel(GameObject parentObj)
    {
        GameObject panelObj = ResourceManager.Instance.loadWidget("ActiveCodePanel");
        panelObj.transform.parent = parentObj.transform.parent;
        panelObj.transform.localPosition = new Vector3(0, 0, -550);
        panelObj.transform.localScale = Vector3.one;
    }

	// Update is called once per frame
	void Update () 
    {

	}

    private void CloseActiveCodePanel()
    {
        GameObject.Destroy(this.gameObject);
    }

    private void OnGet()
    {
        string code = ((UIInput)this.labelInput).GetComponent<UIInput>().text;
        // Empty input only shows tip 146 and sends nothing to the server.
        if (code.Length == 0)
        {
            TipsManager.showMessageByID(146);
        }
        else
        {
            // The result arrives later through Ret_OnGet rather than as a return value here.
            NetworkSender.Instance().VertifyActiveCode(Ret_OnGet, code);
            Debug.Log("activeCode: " + code);
        }
    }

    private void Ret_OnGet(bool bSuccess)
    {
        if (bSuccess)
        {
            GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
            CloseActiveCodePanel();

            // A value of -1 marks a money or dollar reward as absent, and the first reward present
            // picks the starting stage; for example, acMoney -1 and acDollar 50 start at stage 1.
            if (Obj_MyselfPlayer.GetMe().acMoney != -1)
            {
                resultSteps = 0;
                ShowNextTips();
                return;
            }

            if (Obj_MyselfPlayer.GetMe().acDollar != -1)
            {
                resultSteps = 1;
                ShowNextTips();
                return;
            }

            if (Obj_MyselfPlayer.GetMe().acCardIDList.Count > 0)
            {
                resultSteps = 2;
                ShowNextTips();
                return;
            }

            if (!string.IsNullOrEmpty(Obj_MyselfPlayer.GetMe().acMsg))
            {
                resultSteps = 3;
                ShowNextTips();
                return;
            }
        }
    }

    /// <summary>
    /// Hooked to each tip's Yes button; moving past stage 3 shows nothing, since the switch has no
    /// case beyond it.
    /// </summary>
    private void NextStep(GameObject button)
    {
        resultSteps += 1;
        ShowNextTips();
    }

    private void ShowNextTips()
    {
        switch (resultSteps)
        {
            // Each stage either shows its tip and waits for Yes, or sets the next stage and
            // recurses; for example, after Yes on stage 1, an empty card list makes stage 2 set 3
            // and recurse straight into the message.
            case 0:
                if (Obj_MyselfPlayer.GetMe().acMoney != -1)
                {
                    TipsManager.showMessageByID(150, Obj_MyselfPlayer.GetMe().acMoney.ToString());
                    UIEventListener.Get(TipsManager.getYesButton()).onClick += NextStep;
                    return;
                }
                else
                {
                    resultSteps = 1;
                    ShowNextTips();
                    break;
                }
            case 1:
                if (Obj_MyselfPlayer.GetMe().acDollar != -1)
                {
                    TipsManager.showMessageByID(167, Obj_MyselfPlayer.GetMe().acDollar.ToString());
                    UIEventListener.Get(TipsManager.getYesButton()).onClick += NextStep;
                    return;
                }
                else
                {
                    resultSteps = 2;
                    ShowNextTips();
                    break;
                }
            case 2:
                if (Obj_MyselfPlayer.GetMe().acCardIDList.Count > 0)
                {
                    string msg = "激活码兑换成功\n成功领取到";
                    // Appends every granted card's name in angle brackets, looked up through the
                    // card, appearance and language tables.
                    foreach (int id in Obj_MyselfPlayer.GetMe().acCardIDList)
                    {
                        int nameId = TableManager.GetAppearanceByID(TableManager.GetCardByID(id).Appearance).Name;//取武将名称id 

                        string name = LanguageManger.GetWords(nameId);        //取武将对应的语言包文本

                        msg += "<" + name + ">";
                    }
                    msg += "!";
                    TipsManager.showMessage(msg, "恭喜！");
                    UIEventListener.Get(TipsManager.getYesButton()).onClick += NextStep;
                    return;
                }
                else
                {
                    resultSteps = 3;
                    ShowNextTips();
                    break;
                }
            // The message tip hooks no NextStep, so the chain of tips ends here.
            case 3:
                if (!string.IsNullOrEmpty(Obj_MyselfPlayer.GetMe().acMsg))
                {
                    TipsManager.showMessage(Obj_MyselfPlayer.GetMe().acMsg, "恭喜！");
                }
                break;
        }
    }
}
