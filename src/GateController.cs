/*
 * Runs the server-select screen and the chain of requests that starts a game session. The toggles
 * and OnSelectServer switch between the server list and the current-server item, store the chosen
 * server's index and URL in PlayerAccountManager and point HTTPClientAPI.uri at it. onStartGame
 * picks a login path from the PlatfomDefine platform. Each request names the next handler as its
 * callback, so control passes through the 360, account or UID handlers to OnStartGameRet. From
 * there it goes to the guide window, or through OnGetUserInfo, OnGetUserInfoDone and
 * VerifyChargeEnd to a scene load. Session state lives in the PlayerAccountManager and
 * Obj_MyselfPlayer singletons, not in fields here.
 */
using UnityEngine;
using System.Collections.Generic;
using card.net;
using Games.CharacterLogic;

public class GateController : MonoBehaviour {
	/// <summary>
	/// Found by name in Start; OnStartGameRet sends OnGuideWindow to it when the guide is at its
	/// first step.
	/// </summary>
	private LoginUILogic loginLogic;

	/// <summary>
	/// Shown alternately with serverList; its child UILabel holds the server name text that
	/// onStartGame matches to find the URL.
	/// </summary>
	public GameObject curSelectServerItem;
	public GameObject serverList;
	public UILabel versionNumber;

	public GameObject ResourceDownloader;
	public GameObject StartButton;
	// Use this for initialization
	void OnEnable ()
    {
	}
	/// <summary>
	/// Resets activity info and records the scene name as soon as the login screen starts; the
	/// version label is "V" followed by DeviceHelper's version string.
	/// </summary>
	void Start () {
		loginLogic = GameObject.Find ("LoginUILogic").GetComponent<LoginUILogic>();
		GameManager.Instance.sceneName = "LoginScene";
        ActivityDominationManager.Instance().ResetActivityInfo();
        versionNumber.text = "V" + DeviceHelper.GetVersionNumber();
    }

    /// <summary>
    /// Whichever object is active now decides the result: if the current-server item is showing,
    /// the list opens and the item hides, otherwise the reverse, so repeated calls alternate.
    /// </summary>
    public void OnShowServerList(){
		Debug.Log ("OnShowServerList");
		if (curSelectServerItem.activeSelf) {
			serverList.SetActive (true);
			curSelectServerItem.SetActive (false);
		} else {
			serverList.SetActive (false);
			curSelectServerItem.SetActive (true);
		}
	}
  
	/// <summary>
	/// true hides the start button and server item while the downloader runs; false restores them
	/// and asks the account manager to show the game account.
	/// </summary>
	public void BeginToDownloadResource(bool loadRes)
	{
		if(loadRes)
		{
			ResourceDownloader.SetActive(true);
			StartButton.SetActive(false);
			curSelectServerItem.SetActive (false);
		}
		else
		{
			ResourceDownloader.SetActive(false);
			StartButton.SetActive(true);
			curSelectServerItem.SetActive (true);
            card.PlayerAccount.PlayerAccountManager.Instance().ShowGameAccount();
		}
	}

	/// <summary>
	/// The first list entry whose m_nIndex equals index supplies the URL. An entry with state 0
	/// makes the method return before anything changes, so the list stays open and the previous
	/// server stays selected.
	/// </summary>
	public void OnSelectServer(int index, string info){
		GameObject serverListPanel = serverList.transform.FindChild ("ServerListPanel").gameObject;
		List<ServerInfo> infoObj = serverListPanel.GetComponent<ServerList>().GetServerInfos();
		string inforURL = string.Empty;
		foreach (ServerInfo svrInfo in infoObj) {
			if(svrInfo.m_nIndex == index)
			{
				if(svrInfo.state == 0)
				{
					return;
				}
				inforURL = svrInfo.m_sURL;
				Debug.Log("Current select url = " +  svrInfo.m_sURL);
				break;
			}
		}
		serverList.SetActive (false);

		curSelectServerItem.SetActive (true);
        // Stored as the decimal string of index, e.g. 7 becomes "7"; onStartGame compares it with
        // LastLastServerID and Statistics parses it back with int.Parse.
        card.PlayerAccount.PlayerAccountManager.Instance().LastServerID = index.ToString();

        card.PlayerAccount.PlayerAccountManager.Instance().LastURL = inforURL;
		SetCurrentServerInfo (info, inforURL);
		// Init runs only after LastServerID, LastURL and HTTPClientAPI.uri all describe the new
		// server.
		card.PlayerAccount.PlayerAccountManager.Instance().Init();
        // Only PLATFORM_ALIPAY shows the game account as soon as a server is picked.
        if(PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_ALIPAY)
        {
            card.PlayerAccount.PlayerAccountManager.Instance().ShowGameAccount();
        }
	}

	/// <summary>
	/// url must be an absolute URI string, otherwise the System.Uri constructor throws before
	/// LastURL is written. GameLogin.OnLoginEnd later copies this uri back into LastURL.
	/// </summary>
	public void SetCurrentServerInfo(string info, string url){
		curSelectServerItem.GetComponentInChildren<UILabel> ().text = info;

		HTTPClientAPI.uri = new System.Uri(url);
        card.PlayerAccount.PlayerAccountManager.Instance().LastURL = url;
	}

    /// <summary>
    /// Prepares player state for the chosen server, refreshes LastURL from the label, then starts
    /// the platform's first login request. Platforms other than the three listed do nothing beyond
    /// a log line.
    /// </summary>
    private void onStartGame()
    {
        PlayerPrefsX.StatisticsIncrease("Btn-1");
		string sCurrentServerID = card.PlayerAccount.PlayerAccountManager.Instance().LastServerID;
		string lastServerID = card.PlayerAccount.PlayerAccountManager.Instance().LastLastServerID;
		ServerList serverListPanel = serverList.transform.FindChild ("ServerListPanel").GetComponent<ServerList>();
		// A different server from the previous one, e.g. "5" after "3", clears the saved battle
		// arrays and the FlashDungeon flag. The same server keeps them.
		if (lastServerID != sCurrentServerID) {
			Obj_MyselfPlayer.GetMe().ClearBattleArraySet();
			MainController.FlashDungeon = false;
		}
		// The in-memory receipt is reset on every start, before any login request.
		Obj_MyselfPlayer.GetMe().ResetMemReceipt();
		GameObject serverListPanel2 = serverList.transform.FindChild ("ServerListPanel").gameObject;
		List<ServerInfo> infoObj = serverListPanel2.GetComponent<ServerList>().GetServerInfos();
		string inforURL = string.Empty;
		string currentName = curSelectServerItem.GetComponentInChildren<UILabel>().text;
		Debug.Log ("currentName = " + currentName);
		// The URL is found again from the label text: the server whose name, in the colour marks
		// the list puts around it, appears in the label.
		if (!string.IsNullOrEmpty (currentName)) {
			foreach (ServerInfo svrInfo in infoObj) {
				Debug.Log ("infoObj.m_sName = " + svrInfo.m_sName);
				// The closing "[-]" must follow the name, so a label "[ffffff]S1[-]" matches an
				// entry named S1 but not one named S12. The first match in list order wins. If
				// none matches, LastURL keeps its earlier value.
				int nPos = currentName.IndexOf("[ffffff]" + svrInfo.m_sName + "[-]");
				Debug.Log ("nPos = " + nPos);
				if(nPos >= 0)
				{
					card.PlayerAccount.PlayerAccountManager.Instance().LastURL = svrInfo.m_sURL;
					Debug.Log("Current select url = " +  svrInfo.m_sURL);
					break;
				}
			}
		}
		if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_91) {
			Debug.Log("onStartGame -- Platform = 91 ");
			// Without an AndroidHelper object the PLATFORM_91 branch does nothing.
			if(GameObject.Find("AndroidHelper"))
			{
				GameObject android91Login = GameObject.Find("AndroidHelper").gameObject;
				// SendMessage calls the receiver at once, so whatever the Android91IsLogined
				// handler writes is in place before mIsLogin91 is read below.
				android91Login.SendMessage("Android91IsLogined");
				if(PlatfomDefine.Instance().mIsLogin91)
				{
					android91Login.SendMessage("Android91GetUIN");//取得UIN
					android91Login.SendMessage("Android91GetName");//取得1st昵称，将用作角色名
					// An empty AccountID goes through UIDPlayerLogin with the Base64 nickname,
					// whose reply handler then calls normalLogin. Otherwise normalLogin is called
					// directly with the UIN.
					if(card.PlayerAccount.PlayerAccountManager.Instance().AccountID == string.Empty)
					{
						Debug.Log("onStartGame -- Platform = 91 AccountID = '' ");
                        string platformName = PlatfomDefine.Instance().GetPlatformName();
						string stringNickName = card.PlayerAccount.PlayerAccountManager.Instance().Name91;
						string nickEnc = AccountInfo.Base64Encode(stringNickName);
						card.net.NetworkSender.Instance ().UIDPlayerLogin (new card.net.UIListener.OnReceive(OnUIDPlayerLoginEnd), card.PlayerAccount.PlayerAccountManager.Instance().RMid,
						                                                   card.PlayerAccount.PlayerAccountManager.Instance().UIN, nickEnc, platformName);//取得账号ID并检查账号是否存在
						Debug.Log("UIDPlayer Login");
					}
					else 
					{
						Debug.Log("onStartGame -- Platform = 91 AccountID != '' ");
                        string platformName = PlatfomDefine.Instance().GetPlatformName();
						Debug.Log("UIN = " + card.PlayerAccount.PlayerAccountManager.Instance().UIN);
						card.net.NetworkSender.Instance ().normalLogin (new card.net.UIListener.OnReceive (OnStartGameRet), 
						                                                card.PlayerAccount.PlayerAccountManager.Instance().RMid, 
						                                                card.PlayerAccount.PlayerAccountManager.Instance().UIN,
						                                                card.PlayerAccount.PlayerAccountManager.Instance().AccountID, platformName);//正常登陆
						Debug.Log("+Normal Login");
					}
				}
				else
				{
					Debug.Log("onStartGame -- Platform = 360 not login 91");
					android91Login.SendMessage("Android91Login");//账号登陆
				}
			}
		}
		else if (PlatfomDefine.Instance ().mPlatform == PlatfomDefine.PlatformType.PLATFORM_360) {
			Debug.Log("onStartGame -- Platform = 360 ");
			string authcode = card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mAuthCode;
			// With an auth code the flow continues in FinishSendAuthCode and OnLogin360End.
			// Without one the AndroidHelper is asked to start a login, and nothing else happens
			// here.
			if(!string.IsNullOrEmpty(authcode))
			{
				Debug.Log ("360 author code = " + authcode);
				card.net.NetworkSender.Instance().Login360AuthCode( new card.net.UIListener.OnReceive(FinishSendAuthCode), authcode);
			}
			else
			{
				Debug.Log ("360 author code = " + authcode);
				//auth_code为空，到360登陆界面进行登陆授权
				if(GameObject.Find("AndroidHelper"))
				{
					GameObject android360Helper = GameObject.Find ("AndroidHelper").gameObject;
					android360Helper.SendMessage ("Android360Login");//账号登陆		
				}
				else
				{
					Debug.Log("Error : Can not find AndroidHelper gameObject!!");
				}
			}
		}
        else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_ALIPAY)
        {
            // Checked before AccountID, so a session that logged in with an account always
            // re-sends that login and ends in OnLoginAccountEnd. Otherwise an empty AccountID uses
            // quickLogin, and any other AccountID uses normalLogin with UID.
            if (card.PlayerAccount.PlayerAccountManager.Instance().IsLoginByAccount)
            {
                // GameLogin stores these decoded, so they are encoded again to match the Base64
                // form the account login sent originally.
                string accountName = AccountInfo.Base64Encode(card.PlayerAccount.PlayerAccountManager.Instance().AccountName);
                string accountPassword = AccountInfo.Base64Encode(card.PlayerAccount.PlayerAccountManager.Instance().AccountPassword);

                Debug.Log("Account login account = " + card.PlayerAccount.PlayerAccountManager.Instance().AccountName);

                card.net.NetworkSender.Instance().AccountLogin(new card.net.UIListener.OnReceive(OnLoginAccountEnd), accountName, accountPassword);
            }
            else if (card.PlayerAccount.PlayerAccountManager.Instance().AccountID == string.Empty)
            {
                card.net.NetworkSender.Instance().quickLogin(new card.net.UIListener.OnReceive(OnStartGameRet), card.PlayerAccount.PlayerAccountManager.Instance().RMid);
                Debug.Log("Quick Login");
            }
            else
            {
                //正常登陆
                string platformName = PlatfomDefine.Instance().GetPlatformName();
                card.net.NetworkSender.Instance().normalLogin(new card.net.UIListener.OnReceive(OnStartGameRet),
                                                                     card.PlayerAccount.PlayerAccountManager.Instance().RMid,
                                                                     card.PlayerAccount.PlayerAccountManager.Instance().UID,
                                                                     card.PlayerAccount.PlayerAccountManager.Instance().AccountID, platformName);
                Debug.Log("+Normal Login");
            }
        }
        else{
			Debug.Log("Else platform");
		}
    }

	/// <summary>
	/// The user-info request follows only when the send succeeded and the manager reports
	/// mIsAuthCodeSuccess; in every other case the chain stops here silently.
	/// </summary>
	public void FinishSendAuthCode(bool isSuccess){
		if(isSuccess)
		{
			Debug.Log("-- FinishSendAuthCode -- Success");
			if(card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mIsAuthCodeSuccess)
			{
				card.net.NetworkSender.Instance().Get360UserInfo( new card.net.UIListener.OnReceive(OnLogin360End), card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mAuthCode);
			}
		}

	}

	/// <summary>
	/// Same branching as the PLATFORM_91 path, but keyed on mIsGetUserInfo and using mUID360 in
	/// place of the UIN.
	/// </summary>
	public void OnLogin360End(bool isSuccess){
		if (isSuccess) {
			Debug.Log("-- OnLogin360End -- Success");
			if(card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mIsGetUserInfo)
			{
				Debug.Log ("onStartGame -- Platform = 360 has login 360 account");
				if(card.PlayerAccount.PlayerAccountManager.Instance().AccountID == string.Empty)
				{
					Debug.Log ("onStartGame -- Platform = 360 account id = ''");
                    string platformName = PlatfomDefine.Instance().GetPlatformName();
                    string nicknameEnc = AccountInfo.Base64Encode(card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mNickName);
                    card.net.NetworkSender.Instance().UIDPlayerLogin(new card.net.UIListener.OnReceive(OnUIDPlayerLoginEnd), card.PlayerAccount.PlayerAccountManager.Instance().RMid,
						                                                   card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mUID360, nicknameEnc, platformName);//取得账号ID并检查账号是否存在
						
                    Debug.Log("UIDPlayer Login");
				}
				else 
				{
					Debug.Log("onStartGame -- Platform = 360 account id != ''");
                    string platformName = PlatfomDefine.Instance().GetPlatformName();
					Debug.Log("UIN = " + card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mUID360);
					card.net.NetworkSender.Instance().normalLogin (new card.net.UIListener.OnReceive (OnStartGameRet), 
					                                                card.PlayerAccount.PlayerAccountManager.Instance().RMid, 
					                                                card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mUID360,
					                                                card.PlayerAccount.PlayerAccountManager.Instance().AccountID, platformName);//正常登陆
					Debug.Log("+Normal Login");
				}
			}
		}
	}

	/// <summary>
	/// After an account login the AccountID decides the next call: empty means quickLogin, "-1"
	/// means registering a character with the account name as the Base64 nickname, and any other
	/// value means normalLogin with UID.
	/// </summary>
	public void OnLoginAccountEnd(bool bSuccess)
    {
        if (bSuccess)
        {
            string platformName = PlatfomDefine.Instance().GetPlatformName();
			Debug.Log("Account ID normal = " + card.PlayerAccount.PlayerAccountManager.Instance().AccountID);
            // Set again here so a later start still takes the account-login path in onStartGame.
            card.PlayerAccount.PlayerAccountManager.Instance().IsLoginByAccount = true;
			if(card.PlayerAccount.PlayerAccountManager.Instance().AccountID == string.Empty)
			{
				card.net.NetworkSender.Instance().quickLogin(new card.net.UIListener.OnReceive(OnStartGameRet), card.PlayerAccount.PlayerAccountManager.Instance().RMid);
				Debug.Log("Quick Login");
			}
			else if(card.PlayerAccount.PlayerAccountManager.Instance().AccountID == "-1")//账号存在而角色不存在，使用已有的账号进行角色注册
			{
				string stringNickName = card.PlayerAccount.PlayerAccountManager.Instance().AccountName;
				string nickEnc = AccountInfo.Base64Encode(stringNickName);
				card.net.NetworkSender.Instance().UIDPlayerLogin(new card.net.UIListener.OnReceive(OnUIDPlayerLoginEnd), card.PlayerAccount.PlayerAccountManager.Instance().RMid,
				                                                 card.PlayerAccount.PlayerAccountManager.Instance().UID, nickEnc, platformName);//用已有的账号进行角色注册
				Debug.Log("UID Player Register");
			}
			else
			{
				//正常登陆
				Debug.Log ("Account ID normal = " + card.PlayerAccount.PlayerAccountManager.Instance().AccountID);
				card.net.NetworkSender.Instance().normalLogin (new card.net.UIListener.OnReceive(OnStartGameRet), card.PlayerAccount.PlayerAccountManager.Instance().RMid, card.PlayerAccount.PlayerAccountManager.Instance().UID,
				                                               card.PlayerAccount.PlayerAccountManager.Instance().AccountID, platformName);
				Debug.Log("--Normal Login");
			}
        }
        else
        {
            Debug.Log("Login Error!");
        }
    }
	
	/// <summary>
	/// After a successful UID login or registration, normalLogin is always sent with UID and
	/// whatever AccountID the manager now holds; failure only logs and ends the chain.
	/// </summary>
	public void OnUIDPlayerLoginEnd(bool bSuccess){
		Debug.Log ("-- OnUIDPlayerLoginEnd --");
		if (bSuccess) {
			Debug.Log("-- OnUIDPlayerLoginEnd -- Success");
            string platformName = PlatfomDefine.Instance().GetPlatformName();
			card.net.NetworkSender.Instance().normalLogin (new card.net.UIListener.OnReceive(OnStartGameRet), 
			                                               card.PlayerAccount.PlayerAccountManager.Instance().RMid, 
			                                               card.PlayerAccount.PlayerAccountManager.Instance().UID,
			                                               card.PlayerAccount.PlayerAccountManager.Instance().AccountID, platformName);//再次执行登陆函数
		}
		else
		{
			Debug.Log("-- OnUIDPlayerLoginEnd -- failed.");
			Debug.Log("UIDPlayerRegister failed.");
		}
	}

    /// <summary>
    /// On success the account is saved whichever branch follows. A guide at STEP_START leads to
    /// tracking, OnEnterGame and the guide window, and any other step leads to the user-info
    /// request. Failure only logs.
    /// </summary>
    public void OnStartGameRet(bool bSuccess)
    {
		Debug.Log("-- OnStartGameRet --");
        if(bSuccess)
        {
			Debug.Log("-- OnStartGameRet -- success");
			Debug.Log ("last url = " + card.PlayerAccount.PlayerAccountManager.Instance().LastURL);
			ActivityDominationManager.Instance().ResetActivityInfo();
			card.PlayerAccount.PlayerAccountManager.Instance().SaveAccount();
			Debug.Log("GuideManager.Instance.currentStep:"+GuideManager.Instance.currentStep);
			// Both sides are cast to int, so the enum values are compared by number.
			if((int)GuideManager.Instance.currentStep == (int)GuideManager.GuideSetup.STEP_START)
			{
				//统计登陆、启动游戏
				DeviceHelper.SendTrackLogin();
				
                card.PlayerAccount.PlayerAccountManager.Instance().OnEnterGame();			
				// 新手引导
				loginLogic.SendMessage("OnGuideWindow");
			}
			else
			{
				Debug.Log("===== OnStartGameRet not Guide =====");
				OnGetUserInfo ();
			}
        }
        else
        {
			Debug.Log("-- OnStartGameRet -- failed");
            Debug.Log("OnGetUserInfo Error.");
        }
    }

	/// <summary>
	/// LastServerID must hold an integer string, as OnSelectServer writes it; int.Parse throws on
	/// an empty or non-numeric value. The rooted flag is sent as "1" or "0".
	/// </summary>
	public void Statistics()
	{
		string rooted = DeviceHelper.IsJailbroken() ? "1" : "0";
		card.net.NetworkSender.Instance().Statistics( new card.net.UIListener.OnReceive(StatisticsEnd), int.Parse( card.PlayerAccount.PlayerAccountManager.Instance().LastServerID),
		                                             card.PlayerAccount.PlayerAccountManager.Instance().AccountID, card.PlayerAccount.PlayerAccountManager.Instance().RMid, 
		                                             DeviceHelper.GetUserLocale(), DeviceHelper.GetUserContry(), DeviceHelper.GetDeviceName(), 
		                                             DeviceHelper.GetSystemName(), string.Empty, DeviceHelper.GetNetworkState(),
		                                             DeviceHelper.GetNetWorkProvider(), rooted, ClientConfigure.GetClientVersion());
	}

	public void StatisticsEnd(bool bSuccess)
	{
		if(bSuccess)
		{
			Debug.Log("Statistics succeed!");
		}
		else
		{
			Debug.Log("Statistics failed!");
		}
	}

    public void OnGetUserInfo()
    {
		Debug.Log ("===== OnGetUserInfo =====");
        card.net.NetworkSender.Instance().GetUserInfo(new card.net.UIListener.OnReceive(OnGetUserInfoDone));
    }

    /// <summary>
    /// Each platform branch does the same work. It resets the memory receipt, and when CanBuy is
    /// false it reads the local receipt and sends it for verification, with VerifyChargeEnd as the
    /// callback. When CanBuy is true it goes straight to VerifyChargeEnd(false). For a platform
    /// outside these three, nothing follows a successful reply.
    /// </summary>
    public void OnGetUserInfoDone(bool bSuccess)
    {
		Debug.Log("===== OnGetUserInfoDone =====");
        if (bSuccess)
        {
			Debug.Log("-- OnGetUserInfoDone -- success");
			if(PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_91)
			{
				Debug.Log("-- OnGetUserInfoDone Verify 91 receipt --");
				Obj_MyselfPlayer.GetMe().ResetMemReceipt();
				if(!Obj_MyselfPlayer.GetMe().CanBuy())
				{
					Debug.Log("There is a receipt need verify 91!!!");
					ReceiptInfo rInfo = Obj_MyselfPlayer.GetMe().GetLocalReceipt();		
					// A receipt without an order ID cannot be sent, so it is removed and the flow
					// continues as if nothing needed checking.
					if(!string.IsNullOrEmpty(rInfo.orderID))
					{
						card.net.NetworkSender.Instance().Verify91Charge(new card.net.UIListener.OnReceive(VerifyChargeEnd), rInfo.goodsID, rInfo.productID, rInfo.price, rInfo.orderID, rInfo.userID, rInfo.zoneID);
					}
					else
					{
						Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
						VerifyChargeEnd(false);
					}
				}
				else
				{
					Debug.Log("-- OnGetUserInfoDone 91 -- success");
					VerifyChargeEnd(false);
				}
			}
			else if( PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_360)
			{
				Debug.Log("-- OnGetUserInfoDone Verify 360 receipt --");
				Obj_MyselfPlayer.GetMe().ResetMemReceipt();
				if(!Obj_MyselfPlayer.GetMe().CanBuy())
				{
					Debug.Log("There is a receipt need verify 360!!!");
					ReceiptInfo rInfo = Obj_MyselfPlayer.GetMe().GetLocalReceipt();
					if(!string.IsNullOrEmpty(rInfo.orderID))
					{
						card.net.NetworkSender.Instance().Verify360Charge(new card.net.UIListener.OnReceive(VerifyChargeEnd), rInfo.goodsID, rInfo.productID, 
						                                                 rInfo.price, rInfo.orderID, rInfo.userID, rInfo.zoneID);
					}
					else
					{
						Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
						VerifyChargeEnd(false);
					}
				}
				else
				{
					Debug.Log("-- OnGetUserInfoDone 360 -- success");
					VerifyChargeEnd(false);
				}
			}
            else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_ALIPAY)
            {
                Debug.Log("-- OnGetUserInfoDone Verify Alipay receipt --");
                Obj_MyselfPlayer.GetMe().ResetMemReceipt();
                if (!Obj_MyselfPlayer.GetMe().CanBuy())
                {
                    Debug.Log("There is a receipt need verify Alipay!!!");
                    ReceiptInfo rInfo = Obj_MyselfPlayer.GetMe().GetLocalReceipt();
                    if (!string.IsNullOrEmpty(rInfo.orderID))
                    {
                        card.net.NetworkSender.Instance().VerifyAlipayCharge(new card.net.UIListener.OnReceive(VerifyChargeEnd), rInfo.goodsID, rInfo.productID,
                            rInfo.price, rInfo.orderID, rInfo.userID, rInfo.zoneID);
                    }
                    else
                    {
                        Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
                        VerifyChargeEnd(false);
                    }
                }
                else
                {
                    Debug.Log("-- OnGetUserInfoDone Alipay -- success");
                    VerifyChargeEnd(false);
                }
            }
        }
        else
        {
            Debug.Log("StartGame Error.");
        }
    }

	/// <summary>
	/// false covers both a failed verification and the no-receipt path; both load a scene at once.
	/// true fetches user info again, and FinishAskUserInfo then makes the same scene choice.
	/// </summary>
	public void VerifyChargeEnd(bool succeed){
		Debug.Log ("====== VerifyChargeEnd =====");
		if(succeed)
		{
			card.net.NetworkSender.Instance().GetUserInfo(new card.net.UIListener.OnReceive(FinishAskUserInfo));
		}
		else
		{
			Debug.Log ("===== FinishAskUserInfo =====");
			// A stored unfinished battle sends the player back into BattleScene with
			// isLastBattleNotFinish set; otherwise MainScene loads.
			if (Obj_MyselfPlayer.GetMe().battleData.isLastBattle) {
				Debug.Log ("===== isLastBattle =====");
				Obj_MyselfPlayer.GetMe ().isLastBattleNotFinish = true;
				GameManager.Instance.LoadLevel ("BattleScene");
			} else {
				Debug.Log ("===== UI_NAME_main =====");
				GameManager.Instance.LoadLevel("MainScene");
			}
			Debug.Log ("StartGame Succenss.");
		}
	}
	
	/// <summary>
	/// The scene loads whether or not the user-info request succeeded. Success only adds a refresh
	/// of an existing MainController first.
	/// </summary>
	public void FinishAskUserInfo(bool bSuccess)
    {
		if(bSuccess)
		{
			if(GameObject.FindWithTag("MainController"))
			{
				GameObject.FindWithTag("MainController").SendMessage ("updateUserInfo");
			}
		}
	
        Debug.Log ("===== FinishAskUserInfo =====");

        if (Obj_MyselfPlayer.GetMe().battleData.isLastBattle)
        {
            Debug.Log("===== isLastBattle =====");
            Obj_MyselfPlayer.GetMe().isLastBattleNotFinish = true;
            GameManager.Instance.LoadLevel("BattleScene");
        }
        else
        {
            Debug.Log("===== UI_NAME_main =====");
            GameManager.Instance.LoadLevel("MainScene");
        }
        Debug.Log("StartGame Succenss.");	
    }

	/// <summary>
	/// Only closes an open list; unlike OnShowServerList it never opens it.
	/// </summary>
	public void OnLoginClick(){
		if(serverList.activeSelf)
		{
			serverList.SetActive(false);
			curSelectServerItem.SetActive(true);
		}
	}

	/// <summary>
	/// Looks up "Center/ServerListDownload" relative to this object and restarts the server-list
	/// download.
	/// </summary>
	public void ReDownloadserverlist (GameObject obj)
	{
		transform.FindChild ("Center/ServerListDownload").GetComponent<ServerListDownload> ().beginDownloadserverList ();
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
