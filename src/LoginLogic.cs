/*
 * Drives a login screen. On start it initialises the game and account managers, then restores a
 * remembered account if PlayerPrefs holds one. The login, sign-up and bind handlers validate input
 * through AccountManager, Base64-encode the account and password into the shared
 * m_sAccount/m_sPassword fields, and send them through NetworkSender with a callback. Each
 * callback reads Obj_MyselfPlayer.GetMe().ixriniaCode to learn the actual result, and stores the
 * encoded fields into AccountInfo on success. Starting the game chains three steps: a login, an
 * optional new-user creation and a user-info fetch, before a scene loads. ServerList builds the
 * server rows and picks a default server, and ServerInfo parses one tab-separated server line.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Games.CharacterLogic;
using card.net;
using card.PlayerAccount;

/// <summary>
/// Holds scene references to the login, register and server-list UI objects, plus the credentials
/// last entered.
/// </summary>
public class LoginLogic : MonoBehaviour
{
	public GameObject loginPanel;
	public GameObject serverList;
	public GameObject serverListlBG;
	public GameObject curSelectServerItem;
	
	public GameObject accountLabel;
	public GameObject zhaohaoxinxi;
	public GameObject dengluButton;
	public GameObject zhuxiaoButton;
	public UIInput accountInput;
	public UIInput passwordInput;
	public GameObject loginButton;
	public GameObject signupButton;

	/// <summary>
	/// Between sending a request and its callback, this holds the Base64-encoded account.
	/// OnLoginEnd decodes it back to plain text for the label on success.
	/// </summary>
	private string m_sAccount;
	private string m_sPassword;

	public GameObject registerPanel;
	public UIInput registerAccountInput;
	public UIInput registerPasswordInput;
	public UIInput registerPasswordInout2;
	
	void Start ()//程序启动的时候会执行一次 
	{	
		// Both managers are set up before Init runs, because Init reads AccountManager's current
		// account.
		GameManager.Instance.initGame();
		PlayerAccountManager.Instance().Init();	
		Init();
	}
	
	void Update () 
	{

	}

	/// <summary>
	/// Runs only when PlayerPrefs has a non-empty Account. It decodes the stored value for the
	/// label, takes the password from AccountManager's current account, and swaps dengluButton for
	/// zhuxiaoButton. Otherwise the default UI state is left as it is.
	/// </summary>
	void Init()
	{
		if (!string.IsNullOrEmpty(PlayerPrefs.GetString("Account")))
		{
			m_sAccount = PlayerPrefs.GetString("Account");
			m_sPassword = AccountManager.Instance().CurrentAccountInfo.password;
			accountLabel.GetComponent<UILabel>().text = AccountInfo.Base64Decode(m_sAccount);
			accountLabel.SetActive(true);
			zhaohaoxinxi.SetActive(true);
			dengluButton.SetActive(false);
			zhuxiaoButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// Hides the account label and zhaohaoxinxi. If the server list is expanded (judged by its
	/// background being active), it collapses the list back to the single selected-server item.
	/// </summary>
	void OnOpenLoginPanel()
	{	
		Debug.Log("OnLoginPanel open");
		accountLabel.SetActive(false);
		zhaohaoxinxi.SetActive(false);
		if (serverListlBG.activeSelf)
		{
			serverList.SetActive(false);
			serverListlBG.SetActive(false);
			curSelectServerItem.SetActive(true);
		}
	}
	void OnCloseLoginPanel()
	{
	}

	/// <summary>
	/// Reverses Init's logged-in view. It clears AccountManager's current account and the cached
	/// credentials, empties the label and shows dengluButton instead of zhuxiaoButton.
	/// </summary>
	private void zhuxiao()
	{
		AccountManager.Instance().ClearCurrentAccount();
		m_sAccount = string.Empty;
		m_sPassword = string.Empty;
		accountLabel.GetComponent<UILabel>().text = null;
		accountLabel.SetActive(false);
		zhaohaoxinxi.SetActive(false);
		dengluButton.SetActive(true);
		zhuxiaoButton.SetActive(false);	
		Debug.Log("zhuxiao");
	}
	
	/// <summary>
	/// Both checks run first, then the switches stop at the first non-OK result with a log message.
	/// Only when name and password are both OK are the inputs encoded and sent with FirstLogin,
	/// with OnLoginEnd as the callback.
	/// </summary>
	void OnLogin()//登录 
	{
		AccountManager.AccountState accountState;
		AccountManager.AccountState passwordState;
		accountState = AccountManager.Instance().CheckUserName(accountInput.text);
		passwordState = AccountManager.Instance().CheckPassword(passwordInput.text);
		switch (accountState)
		{
			case AccountManager.AccountState.OK:
				break;
			case AccountManager.AccountState.EMPTY:
				Debug.Log("AccountName is NULL!");
				return;
			default:
				Debug.Log("账号应为5-16位小写字母、数字、下划线组成");
				return;
		}
		switch (passwordState)
		{
			case AccountManager.AccountState.OK:
				break;
			case AccountManager.AccountState.EMPTY:
				Debug.Log("AccountName is NULL!");
				return;
			default:
				Debug.Log("密码应为4-16位，且不包含空格、逗号、单双引号");
				return;
		}

		// The encoded pair is kept in the fields so that OnLoginEnd can put it into AccountInfo
		// once the server answers.
		m_sAccount = accountInput.text;
		m_sPassword = passwordInput.text;
		m_sAccount = AccountInfo.Base64Encode(m_sAccount);
		m_sPassword = AccountInfo.Base64Encode(m_sPassword);
		NetworkSender.Instance().FirstLogin(OnLoginEnd, m_sAccount, m_sPassword ,AccountManager.Instance().GetRmid(), string.Empty, 1, -1);
	}
	
	/// <summary>
	/// bSuccess only says the request completed; the real outcome is the ixriniaCode left on the
	/// player object. Code 0 is success, -1 is a network error, and every other code is ignored.
	/// </summary>
	public void OnLoginEnd(bool bSuccess)
	{ 
		if (bSuccess)
		{
			switch (Obj_MyselfPlayer.GetMe().ixriniaCode)
			{
				//网络通信错误	 
				case -1:
					break;
				//成功  
				case 0:
					// The account record gets the still-encoded account and password. Only after
					// that is m_sAccount decoded for display.
					AccountInfo accountInfo = new AccountInfo();
					accountInfo.accountId = Obj_MyselfPlayer.GetMe().ixriniaAccountId;
					accountInfo.account = m_sAccount;
					accountInfo.password = m_sPassword;
					AccountManager.Instance().CurrentAccountInfo = accountInfo;
					m_sAccount = AccountInfo.Base64Decode(m_sAccount);
					accountLabel.GetComponent<UILabel>().text = m_sAccount;
					// Saves the current server URL and the typed account so that Init can restore
					// the logged-in view on the next start.
					PlayerPrefs.SetString("AreaLastURL", card.net.HTTPClientAPI.uri.ToString());
					PlayerPrefs.SetString("Account", accountInput.text);
					accountLabel.SetActive(true);
					zhaohaoxinxi.SetActive(true);
					dengluButton.SetActive(false);
					zhuxiaoButton.SetActive(true);
					// Plays the panel's transform tween in reverse and enables its fade. When the
					// tween finishes, it calls OnFinishLoginEndClick by name on this object.
					loginPanel.GetComponent<TweenTransform>().enabled = true;
					loginPanel.GetComponent<TweenTransform>().Play(false);
					loginPanel.GetComponent<TweenAlpha>().enabled = true;
					loginPanel.GetComponent<TweenTransform>().callWhenFinished = "OnFinishLoginEndClick";
					loginPanel.GetComponent<TweenTransform>().eventReceiver = gameObject;
					Debug.Log("Login Success!");
					break;
				default:
					break;
			}
		} else
		{
			Debug.Log("Login Error!");
		}	
	}
	
	/// <summary>
	/// Tween-finished callback: hides the panel, then detaches this object as the tween's event
	/// receiver.
	/// </summary>
	void OnFinishLoginEndClick()
	{
		loginPanel.SetActive(false);
		loginPanel.GetComponent<TweenTransform>().eventReceiver = null;
		Debug.Log("OnFinishLoginEndClick!");
	}
	
	/// <summary>
	/// Toggles between two states: expanded (list and background shown, selected item hidden) and
	/// collapsed. The selected item's visibility tells which state is current.
	/// </summary>
	public void OnShowServerList()
	{
		Debug.Log("OnShowServerList");
		if (curSelectServerItem.activeSelf) {
			serverList.SetActive(true);
			serverListlBG.SetActive(true);
			curSelectServerItem.SetActive(false);
		} else
		{
			serverList.SetActive(false);
			serverListlBG.SetActive(false);
			curSelectServerItem.SetActive(true);
		}
	}
	
	/// <summary>
	/// Scans the shared server list for the entry whose m_nIndex equals index, and the first match
	/// supplies the URL. It then collapses the list, applies label and URL, and has AccountManager
	/// select the temporary account for that index.
	/// </summary>
	public void OnSelectServer(int index, string info)
	{
		List<ServerInfo> serverInfos = serverList.GetComponent<ServerList>().GetServerInfos();
		string url = string.Empty;
		foreach (ServerInfo serverInfo in serverInfos)
		{
			if (serverInfo.m_nIndex == index)
			{
				url = serverInfo.m_sURL;
				Debug.Log("Current select url = " + serverInfo.m_sURL);
				break;
			}
		}
		serverList.SetActive(false);
		serverListlBG.SetActive(false);
		curSelectServerItem.SetActive(true);
		SetCurrentServerInfo(info, url);
		AccountManager.Instance().SelectTempAccount(index);
	}
	
	/// <summary>
	/// Updates three places together: the selected item's label, the global HTTP client base URI
	/// and the AreaLastURL preference. new Uri throws for an empty or relative string, so url must
	/// be absolute.
	/// </summary>
	public void SetCurrentServerInfo(string info, string url)
	{
		curSelectServerItem.GetComponentInChildren<UILabel>().text = info;
		card.net.HTTPClientAPI.uri = new Uri(url);
		PlayerPrefs.SetString("AreaLastURL", url);
	}
	
	/// <summary>
	/// Chooses the request by which account exists. A current account logs in with its account ID
	/// and GlobalRmid. Otherwise FirstLogin is sent with empty credentials, the rmid, the account
	/// ID and 0 as the sixth argument, where OnLogin passes 1. The temporary-account branch and the
	/// last branch send identical requests.
	/// </summary>
	void onStartGame()
	{
		Debug.Log("StartGame.");
		if (AccountManager.Instance().CurrentAccountInfo != null)
		{
			NetworkSender.Instance().Login(OnStartGameRet, AccountManager.Instance().GetAccountID(),
			                               PlayerPrefs.GetString("GlobalRmid"), 1);
			Debug.Log("Normal Login");
		}
		else if (AccountManager.Instance().TempAccountInfo != null)
		{
			NetworkSender.Instance().FirstLogin(OnStartGameRet, string.Empty, string.Empty,
			                                    AccountManager.Instance().GetRmid(), AccountManager.Instance().GetAccountID(), 0, -1);
			Debug.Log("Quick Login");
		}
		else
		{
			NetworkSender.Instance().FirstLogin(OnStartGameRet, string.Empty, string.Empty,
			                                    AccountManager.Instance().GetRmid(), AccountManager.Instance().GetAccountID(), 0, -1);
			Debug.Log("First Quick Login");
		}
	}
	/// <summary>
	/// On code 0, a new user first gets a character created with a fixed name and card id 1008, and
	/// user info is fetched after that. An existing user fetches user info straight away. Any other
	/// code ends the chain here.
	/// </summary>
	public void OnStartGameRet(bool bSuccess)
	{
		if (bSuccess)
		{
			switch (Obj_MyselfPlayer.GetMe().ixriniaCode)
			{
				//网路通信错误
				case -1:
					break;	
				//成功
				case 0:
					if (AccountManager.Instance().m_bIsNewUser)
					{
						String userName = "new user";
						int initCardId = 1008;
						NetworkSender.Instance().createNewUser(OnCreateNewUserDone, userName, initCardId);
					} else
					{
						OnGetUserInfo();
					}
					break;
				//失败
				default:
					break;
			}
		} else
		{
			Debug.Log("OnGetUserInfo Error.");
		}
	}
	
	/// <summary>
	/// Continues to the user-info fetch only if creation succeeded.
	/// </summary>
	private void OnCreateNewUserDone(bool isSuccess)
	{
		if (isSuccess)
			OnGetUserInfo();
	}
	
	/// <summary>
	/// Loads MainScene whatever isSuccess is.
	/// </summary>
	private void OnFinishGuideCardChooseDone(bool isSuccess)
	{
        Debug.Log("OnFinishGuideCardChooseDone Success!");
        GameManager.Instance.LoadLevel ("MainScene");
	}
	
	public void OnGetUserInfo()
	{
		NetworkSender.Instance().GetUserInfo(OnGetUserInfoDone);
	}
	/// <summary>
	/// An unfinished previous battle takes priority: it flags the player and loads BattleScene
	/// without looking at ixriniaCode. Otherwise the code is only logged, and MainScene loads for
	/// every code, including -1.
	/// </summary>
	public void OnGetUserInfoDone(bool bSuccess)
	{
		if (bSuccess)
		{
			if(Obj_MyselfPlayer.GetMe().battleData.isLastBattle) 
			{
				Obj_MyselfPlayer.GetMe().isLastBattleNotFinish = true;
				GameManager.Instance.LoadLevel("BattleScene");
			} else
			{
				switch (Obj_MyselfPlayer.GetMe().ixriniaCode)
				{
					//网路通信错误
					case -1:
						Debug.Log("Net Error.");
						break;	
					//成功
					case 0:
						Debug.Log("OnGetUserInfoDone Succenss.");
						break;
					//参数不完整
					case 1:
						break;		
					default:
						Debug.Log("Error");
						break;
				}
				GameManager.Instance.LoadLevel("MainScene");
			}
			Debug.Log("StartGame Succenss.");
		} else 
		{
			Debug.Log("StartGame Error.");	
		}
	}
	
	void OnSignUp()//注册 
	{
		Debug.Log("registerPanel show");
		registerPanel.SetActive(true);
	}
	
	public void OnCloseRegisterPanel()
	{
		Debug.Log("registerPanel hide");
		registerPanel.SetActive(false);
	}
	
	/// <summary>
	/// Same checks as OnLogin, done through checkNameState and checkPasswordState. Both password
	/// fields must also match under string.Compare, which is case-sensitive. The encoded pair is
	/// sent with 2 as the bind type, where OnBindButtonDown sends 1.
	/// </summary>
	public void OnSingUpButtonDown()
	{
		AccountManager.AccountState accountState, passwordState;
		string sAccountName = registerAccountInput.text;
		accountState = AccountManager.Instance().CheckUserName(sAccountName);
		string sPassword = registerPasswordInput.text;
		passwordState = AccountManager.Instance().CheckPassword(sPassword);
		if (!checkNameState(accountState)) return;
		if (!checkPasswordState(passwordState)) return;
		
		string sPassword2 = registerPasswordInout2.text;
		if (string.Compare(sPassword, sPassword2) != 0)
		{
			Debug.Log("两次输入密码不一样");
			return;
		}
		
		m_sAccount = sAccountName;
		m_sPassword = sPassword;
		m_sAccount = AccountInfo.Base64Encode(m_sAccount);
		m_sPassword = AccountInfo.Base64Encode(m_sPassword);

		NetworkSender.Instance().BindIxriniaAccount(OnSingupRet, 2, m_sAccount, m_sPassword, 0);
	}
	
	/// <summary>
	/// On code 0, promotes the temporary account to the current one using the encoded fields. Every
	/// other code is only logged.
	/// </summary>
	public void OnSingupRet(bool bSuccess)
	{
		if (bSuccess)
		{
			switch (Obj_MyselfPlayer.GetMe().ixriniaCode)
			{
				//网络通信错误	
				case -1:
					Debug.Log("Net Error.");
					break;	
				//成功	
				case 0:
					SetBindAccountInfo();
					Debug.Log("Bind Account Success!");
					break;
				//参数不完整
				case 1:
					Debug.Log("参数不完整");
					break;		
				//游戏没有该用户
				case 2:
					Debug.Log("用户不存在");
					break;
				//密码错误
				case 3:
					Debug.Log("密码错误");
					break;
				//账号系统异常
				case 99:
					Debug.Log("账号系统异常");
					break;
				default:
					Debug.Log("OnSingupRet Error.");
					break;
			}
		}
	}
	
	/// <summary>
	/// Reads the same register inputs as sign-up but has no second-password check, and sends 1 as
	/// the bind type.
	/// </summary>
	public void OnBindButtonDown()
	{
		AccountManager.AccountState accountState, passwordState;
		string sAccountName = registerAccountInput.text;
		accountState = AccountManager.Instance().CheckUserName(sAccountName);
		string sPassword = registerPasswordInput.text;
		passwordState = AccountManager.Instance().CheckPassword(sPassword);
		if (!checkNameState(accountState)) return;
		if (!checkPasswordState(passwordState)) return;
		
		m_sAccount = sAccountName;
		m_sPassword = sPassword;
		m_sAccount = AccountInfo.Base64Encode(m_sAccount);
		m_sPassword = AccountInfo.Base64Encode(m_sPassword);

		NetworkSender.Instance().BindIxriniaAccount(OnBindButtonRet, 1, m_sAccount, m_sPassword, 0);
	}
	
	/// <summary>
	/// Same code handling as OnSingupRet. It also logs when the request itself fails.
	/// </summary>
	public void OnBindButtonRet(bool bSuccess)
	{
		if (bSuccess)
		{
			switch (Obj_MyselfPlayer.GetMe().ixriniaCode)
			{
				//网络通信错误
				case -1:
					Debug.Log("Net Error.");
					break;	
				//成功	
				case 0:
					SetBindAccountInfo();
					Debug.Log("OnBindButtonRet Success.");
					break;
				//参数不完整
				case 1:
					Debug.Log("参数不完整");
					break;		
				//游戏没有该用户
				case 2:
					Debug.Log("用户不存在");
					break;
				//密码错误
				case 3:
					Debug.Log("密码错误");
					break;
				//账号系统异常
				case 99:
					Debug.Log("账号系统异常");
					break;	
				default:
					Debug.Log("OnBindButtonRet Error");
					break;
			}
		} else
		{
			Debug.Log("OnBindButtonRet Error.");
		}
	}
	
	/// <summary>
	/// Copies the encoded m_sAccount/m_sPassword left by the preceding bind or sign-up into the
	/// temporary AccountInfo. It then makes that object the current account and clears the temp
	/// slot. It must run before another request overwrites the fields.
	/// </summary>
	public void SetBindAccountInfo()
	{
		AccountInfo curAccountInfo = AccountManager.Instance().TempAccountInfo;
		curAccountInfo.account = m_sAccount;
		curAccountInfo.password = m_sPassword;
		AccountManager.Instance().CurrentAccountInfo = curAccountInfo;
		AccountManager.Instance().ClearTempAccount();
	}
	
	/// <summary>
	/// Maps a check result to a bool and logs why it failed. OK is the only passing value, so any
	/// other state counts as invalid.
	/// </summary>
	private bool checkNameState(AccountManager.AccountState accountState)
	{
		switch (accountState)
		{
			case AccountManager.AccountState.OK:
				return true;
			case AccountManager.AccountState.EMPTY:
				Debug.Log("AccountName is NULL!");
				return false;
			default:
				Debug.Log("账号应为5-16位小写字母、数字、下划线组成");
				return false;
		}
	}
	
	/// <summary>
	/// Password counterpart of checkNameState: only OK passes.
	/// </summary>
	private bool checkPasswordState(AccountManager.AccountState passwordState)
	{
		switch (passwordState)
		{
			case AccountManager.AccountState.OK:
				return true;
			case AccountManager.AccountState.EMPTY:
				Debug.Log("AccountName is NULL!");
				return false;
			default:
				Debug.Log("密码应为4-16位，且不包含空格、逗号、单双引号");
				return false;
		}
	}
}

/// <summary>
/// Shows the downloaded servers as clickable rows and chooses which server to preselect.
/// serverInfos is filled in place by ServerListDownload before DownLoadServerListFinish is called.
/// </summary>
public class ServerList : MonoBehaviour
{
	/// <summary>
	/// Index of the last non-closed server seen while building the rows.
	/// </summary>
	public int currentServerIndex {
		get;
		set;
	}

	public GameObject Grid;
	public GameObject listItem;
	public GateController gateController;
	public List<ServerInfo> serverInfos = new List<ServerInfo>();
    // Use this for initialization
    void Start()
    {
		Debug.Log("ServerList start");
    }

	public List<ServerInfo> GetServerInfos()
	{
		return serverInfos;	
	}
	
	/// <summary>
	/// Creates one row per server under Grid and wires each click to gateController.OnSelectServer.
	/// The default is the server whose URL equals PlayerAccountManager's LastURL, or failing that
	/// the last server in list order that is not Closed. For example, with A (Closed), B (Open), C
	/// (New) and no match, C is chosen.
	/// </summary>
	public void DownLoadServerListFinish()
	{	
		Debug.Log("Get serverlist count = " + serverInfos.Count); 
		string lastURL = PlayerAccountManager.Instance().LastURL;
		string lastServerName = string.Empty;
		string url = string.Empty;
		string lastStateInfo = string.Empty;
		string currentServerName = string.Empty;
		string currentStateInfo = string.Empty;
		int lastServerIndex = 0;
		int index = 0;
		foreach (ServerInfo server in serverInfos)
		{
			GameObject go = GameObject.Instantiate(listItem) as GameObject;
			go.transform.parent = Grid.transform;
			go.transform.localPosition = new Vector3(0, 0, -2);
			go.transform.localScale = Vector3.one;
			
			ServerListItem item = go.GetComponent<ServerListItem>();
			item.SetIndex(server.m_nIndex);
			item.itemClick = gateController.OnSelectServer;
			
			// Row text is the name in white markup followed by the coloured state tag.
			item.SetLabel("[ffffff]"+server.m_sName+"[-]" + getServerStateInfo(server.state));
			index ++;
			
			// An empty LastURL never matches, so a first run uses the open-server fallback.
			if (!string.IsNullOrEmpty(lastURL) && server.m_sURL.CompareTo(lastURL) == 0)
			{
				lastServerName = server.m_sName;
				lastServerIndex = server.m_nIndex;
				lastStateInfo = getServerStateInfo(server.state);
			}
			// Overwritten for every non-closed server, so the last one in list order wins.
			if (server.state != ServerInfo.ServerState.Closed)
			{
				currentServerName = server.m_sName;
				url = server.m_sURL;
				currentServerIndex = server.m_nIndex;
				currentStateInfo = getServerStateInfo(server.state);
			}
		}
		// No saved server matched, so the fallback server's name, URL, index and tag are used.
		if (string.IsNullOrEmpty(lastServerName))
		{
			lastServerName = currentServerName;
			lastURL = url;
			lastServerIndex = currentServerIndex;
			lastStateInfo = currentStateInfo;
		}
		gateController.SetCurrentServerInfo("[ffffff]"+lastServerName+"[-]"+lastStateInfo, lastURL);
		
		// Compares state tag text: the IDs rotate unless the chosen tag is the Closed one. The
		// previous LastServerID moves to LastLastServerID first.
		if (lastStateInfo != getServerStateInfo(ServerInfo.ServerState.Closed))
		{
            PlayerAccountManager.Instance().LastLastServerID = PlayerAccountManager.Instance().LastServerID;
            PlayerAccountManager.Instance().LastServerID = lastServerIndex.ToString ();
		}
		TipsManager.removeMessage();
	}
	
	/// <summary>
	/// Returns NGUI colour-markup tags for display. A value outside the four enum members returns
	/// null.
	/// </summary>
	private string getServerStateInfo(ServerInfo.ServerState state)
	{
		string info = null;
		switch (state)
		{
			case ServerInfo.ServerState.Closed:
				info = "[777777][维护][-]";
				break;
			case ServerInfo.ServerState.Open:
				info = "[eeee00][新服][-]";
				break;
			case ServerInfo.ServerState.New:
				info = "[00ee00][流畅][-]";
				break;
			case ServerInfo.ServerState.Busy:
				info = "[ee0000][爆满][-]";
				break;
		}
		return info;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}


public class ServerInfo
{	
	public int m_nIndex; //服务器列表显示排序
	public string m_sName; //服务器名称
	public string m_sURL;
	public ServerState state;
	
	/// <summary>
	/// Values match the integer in a line's fourth column, which is cast directly, so an unknown
	/// number gives an unnamed enum value rather than an error.
	/// </summary>
	public enum ServerState
	{
		Closed = 0,
		Open = 1,
		New = 2,
		Busy = 3,
	}
	
	public ServerInfo()
	{
		
	}
	
	/// <summary>
	/// Reads the fields in order: index, name, URL, state. int.Parse throws on non-numeric text,
	/// and a line with only three fields throws IndexOutOfRangeException. RequestServerList catches
	/// both per line.
	/// </summary>
	public ServerInfo(string[] strInfo)
	{
		m_nIndex = int.Parse(strInfo[0]);
		m_sName = strInfo[1];
		m_sURL = strInfo[2];
		state = (ServerState)(int.Parse(strInfo[3]));
	}
}
