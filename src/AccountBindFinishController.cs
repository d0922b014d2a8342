/*
 * Shows the bound account name, read from the account manager once in Start; its return button
 * sends the main UI logic the lottery or system-settings message according to the player's
 * purchase flag and shows the main top bar again.
 */
using UnityEngine;
using card.PlayerAccount;
using card.net;

public class AccountBindFinishController : MonoBehaviour {

    MainUILogic mainLogic;

    public UILabel account;

	// Use this for initialization
	void Start () {
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();

        account.text = PlayerAccountManager.Instance().AccountName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnReturnBtnClick()
    {
        if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().isPurchase)
        {
            mainLogic.SendMessage("OnLotteryWindowClick");
        }
        else
        {
            mainLogic.SendMessage("OnSystemSettingClick"); 
        }
        GameObject.FindGameObjectWithTag("MainController").GetComponent<MainController>().SwitchTopBar(true);
    }
}
