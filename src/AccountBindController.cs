/*
 * Lets the player bind a name and password to the current account. Each time the panel is enabled,
 * both inputs are cleared. The bind button rejects an empty name or password with a tip, keeps the
 * plain text in fields, sends both Base64-encoded and passes OnBindRet as the reply callback. The
 * return button picks its target window from the player's purchase flag and turns the main
 * controller's top bar back on.
 */
using UnityEngine;
using card.PlayerAccount;
using card.net;

public class AccountBindController : MonoBehaviour {
    MainUILogic mainLogic;
	
	public UIInput userNameInput;
	public UIInput passwordInput;
	
	private string userName;
	private string password;
	
	void Awake()
	{
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
	}

    void Start()
    {
    }
	
	void Update () {
	}
	
	//激活时：刷新输入框
	void OnEnable()
	{
		Refresh();
	}
	
	//刷新：清空帐号密码输入框
	void Refresh()
	{
		userNameInput.text = string.Empty;
		passwordInput.text = string.Empty;
	}	
	
	//点击绑定按钮
	public void OnBindBtnClick()
	{
		if(string.IsNullOrEmpty(userNameInput.text))
		{
			Debug.Log("*****************************************************************");
			TipsManager.showMessageByID(22);
			return ;
		}
		
		if(string.IsNullOrEmpty(passwordInput.text))
		{
			TipsManager.showMessageByID(23);
			return ;
		}
		
		// Kept in fields because OnBindRet only receives a bool and must store these same values
		// on success.
		userName = userNameInput.text;
		password = passwordInput.text;

        string base64Name = Games.CharacterLogic.AccountInfo.Base64Encode(userName);
        string base64Password = Games.CharacterLogic.AccountInfo.Base64Encode(password);
        NetworkSender.Instance().accountBinding(OnBindRet, base64Name, base64Password);
	}
	
	public void OnBindRet(bool bSuccess)
	{
		if(bSuccess)
		{
			// On success the plain text that was sent is saved as the account login, and later
			// logins use the account.
			PlayerAccountManager.Instance().CurrentAccount.account = userName;
			PlayerAccountManager.Instance().CurrentAccount.password = password;
			PlayerAccountManager.Instance().LastURL = HTTPClientAPI.uri.ToString();
	        PlayerAccountManager.Instance().AccountName = userName;
	        PlayerAccountManager.Instance().AccountPassword = password;
	        PlayerAccountManager.Instance().IsLoginByAccount = true;
			TipsManager.showMessageByID(25);
		}
		else
		{
			
		}
		
	}
	
	public void OnReturnBtnClick()
	{
        // Purchasing players go back to the lottery window and others to system settings; the
        // message is sent by name to the MainUILogic found in Awake.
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
	
	public void OnRegisterBtnClick()
	{
		mainLogic.SendMessage("OnRegisterController");
	}
	
	public void OnForgetPassowrdBtn()
	{
	}
}
