/*
 * Shows either the login button or the logged-in account name. Start first shows the account state
 * when the player is already logged in by account, then hides both widgets on any platform other
 * than PLATFORM_ALIPAY. GameAccountShow displays the stored AccountName, while ShowCurAccount
 * Base64-decodes CurrentAccount.account. OnLogout resets the widgets and clears the stored account
 * and login flag.
 */
using System;
using UnityEngine;
using Games.LogicObject;
using card.PlayerAccount;
using Games.CharacterLogic;
using card.net;
using Games.GlobeDefine;

public class GameAccount : MonoBehaviour {
    public UILabel account;
    public GameObject login;
    public GameObject loginFinished;

    LoginUILogic loginLogic;

	void Start () {
        loginLogic = GameObject.Find("LoginUILogic").GetComponent<LoginUILogic>();

        if (PlayerAccountManager.Instance().IsLoginByAccount)
        {
            Debug.Log("Is Login Account?");
            GameAccountShow();
        }
        // This runs after GameAccountShow, so on other platforms it overrides what that call
        // showed; on Alipay, login is activated even if GameAccountShow had just hidden it.
        if (PlatfomDefine.Instance().mPlatform != PlatfomDefine.PlatformType.PLATFORM_ALIPAY)
        {
            login.SetActive(false);
            loginFinished.SetActive(false);
        }
        else
        {
            login.SetActive(true);
        }
	}

    //打开登录界面
    void OnOpenLoginPanel()
    {
        Debug.Log("OnLoginPanel open");
        // Forwards OnLoginClick to LoginUILogic through SendMessage before opening the account
        // login UI, then hides the login button.
        loginLogic.SendMessage("OnLoginClick");

        PlayerAccountManager.Instance().ShowGameLogin();
        login.SetActive(false);
    }

    public void GameAccountShow()
    {
        
        if (PlayerAccountManager.Instance().IsLoginByAccount)
        {
            Debug.Log("Is Login Account?");
            loginFinished.gameObject.SetActive(true);
            login.SetActive(false);
            Debug.Log("AccountName = " + PlayerAccountManager.Instance().AccountName);
            // A null or empty AccountName shows as an empty label.
            account.text = string.IsNullOrEmpty(PlayerAccountManager.Instance().AccountName) ? string.Empty : PlayerAccountManager.Instance().AccountName;
        }
        else
        {
            Debug.Log("Is Login Account?");
            loginFinished.gameObject.SetActive(false);
            login.SetActive(true);
            Debug.Log("AccountName = " + PlayerAccountManager.Instance().AccountName);
            account.text = string.Empty;
        }
    }

    public void ShowCurAccount()
    {
        if(!String.IsNullOrEmpty(PlayerAccountManager.Instance().CurrentAccount.account))//for login very first time
        {
            login.SetActive(false);
            loginFinished.SetActive(true);
            string accountName = PlayerAccountManager.Instance().CurrentAccount.account;
            // The stored account is Base64-encoded, so it is decoded before display.
            accountName = AccountInfo.Base64Decode(accountName);
            account.text = accountName;
        }
        else
        {
            login.SetActive(true);
            loginFinished.SetActive(false);
        }
    }

    public void OnLogout()
    {
        account.text = string.Empty;
        loginFinished.gameObject.SetActive(false);
        login.SetActive(true);

        PlayerAccountManager.Instance().RemoveAccount();
        // Clearing the flag makes Start's IsLoginByAccount check false on the next load.
        PlayerAccountManager.Instance().IsLoginByAccount = false;
    }

	// Update is called once per frame
	void Update () {

	}
}
