/*
 * Checks the typed account and password, sends them Base64-encoded in an account-login request,
 * and on a successful reply stores the plain credentials in PlayerAccountManager before fading the
 * panel out. Start looks up two objects by tag, and gameAccount is the one told to show itself
 * once the closing animation ends. GameLoginActive and OnCloseLoginPanel play the same tween and
 * animation in opposite directions. The account and password fields carry the encoded values from
 * OnLogin to OnLoginEnd, so OnLogin must run first.
 */
using UnityEngine;
using System;
using Games.CharacterLogic;

public class GameLogin : MonoBehaviour {
    
    public UIInput accountInput;
    public UIInput passwordInput;

    /// <summary>
    /// Holds the Base64 form set by OnLogin, which OnLoginEnd decodes back.
    /// </summary>
    private string account;
    private string password;
    

    private TweenAlpha tweenAlpha;
    private LoginUILogic loginLogic;
    private GameObject gameAccount;

	// Use this for initialization
	void Start () {
		loginLogic = GameObject.FindGameObjectWithTag ("LoginUILogic").GetComponent<LoginUILogic>();
		gameAccount = GameObject.FindGameObjectWithTag ("GameAccount");
	}

	/// <summary>
	/// Fade-in: sets a 0.2 s delay on the TweenAlpha, starts a 0.4 s fade to full opacity and plays
	/// the animation forward.
	/// </summary>
	void GameLoginActive(){
		tweenAlpha = this.gameObject.GetComponent<TweenAlpha> ();
		tweenAlpha.delay = 0.2f;
		TweenAlpha.Begin (gameObject, 0.4f, 1.0f);
		ActiveAnimation.Play (this.gameObject.animation, AnimationOrTween.Direction.Forward);
	}

	/// <summary>
	/// Mirror of GameLoginActive with no delay and a fade to zero. The finish callback and receiver
	/// route the end of the reverse animation to OnAccountLoginMoveOut on this object, so the panel
	/// is hidden only after it has played out.
	/// </summary>
	void OnCloseLoginPanel(){
		tweenAlpha = this.gameObject.GetComponent<TweenAlpha> ();
		tweenAlpha.delay = 0;
		TweenAlpha.Begin (gameObject, 0.4f, 0f);
		ActiveAnimation.Play (this.gameObject.animation, AnimationOrTween.Direction.Reverse);
		this.gameObject.GetComponent<ActiveAnimation> ().callWhenFinished = "OnAccountLoginMoveOut";
		this.gameObject.GetComponent<ActiveAnimation> ().eventReceiver = this.gameObject;

	}

	/// <summary>
	/// Relies on Start having found gameAccount; the panel is deactivated only after the account
	/// screen has been told to show.
	/// </summary>
	void OnAccountLoginMoveOut(){
		//恢复到主界面
		gameAccount.SendMessage ("GameAccountShow");
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Both states are computed up front, but the account is judged first, so an account error is
	/// reported even when the password is also bad. A request is sent only when neither switch
	/// returns.
	/// </summary>
	void OnLogin()
	{
        // 检查用户名
        card.PlayerAccount.PlayerAccountManager.AccountState stateCheckUserName = card.PlayerAccount.PlayerAccountManager.Instance().CheckUserName(accountInput.text);
        card.PlayerAccount.PlayerAccountManager.AccountState stateCheckPassword = card.PlayerAccount.PlayerAccountManager.Instance().CheckPassword(passwordInput.text);
        switch (stateCheckUserName)
        {
            case card.PlayerAccount.PlayerAccountManager.AccountState.OK:
                break;
            case card.PlayerAccount.PlayerAccountManager.AccountState.EMPTY:
                TipsManager.showMessageByID(22);
                return;
            // LOSE_AT is accepted like OK, so such an account still goes on to the password check.
            case card.PlayerAccount.PlayerAccountManager.AccountState.LOSE_AT:
                break;
            default:
                {
                    TipsManager.showMessage("账号应为5-16位小写字母、数字、下划线组成", "账号格式错误");
                    return;
                }
        }
        // This switch has no LOSE_AT case, so for a password that state falls to the default
        // format message.
        switch (stateCheckPassword)
        {
            case card.PlayerAccount.PlayerAccountManager.AccountState.OK:
                break;
            case card.PlayerAccount.PlayerAccountManager.AccountState.EMPTY:
                TipsManager.showMessageByID(23);
                return;
            default:
                {
                    TipsManager.showMessage("密码应为4-16位，且不包含空格、逗号、单双引号", "密码格式错误");
                    return;
                }
        }

		// Only the Base64 forms go to the server; OnLoginEnd saves them decoded.
		account = AccountInfo.Base64Encode(accountInput.text); 
		password = AccountInfo.Base64Encode(passwordInput.text);

		// The reply arrives later through OnLoginEnd with a success flag.
		card.net.NetworkSender.Instance().AccountLogin(new card.net.UIListener.OnReceive(OnLoginEnd), account, password);
    }

    /// <summary>
    /// On failure only a log line is written and the panel stays open. On success the credentials
    /// go into both CurrentAccount and AccountName/AccountPassword, the current HTTPClientAPI.uri
    /// becomes LastURL, and the panel closes.
    /// </summary>
    public void OnLoginEnd(bool bSuccess)
    {
        if (bSuccess)
        {
            // The plain text of what was sent is saved, so editing the inputs while the request is
            // pending changes nothing.
            card.PlayerAccount.PlayerAccountManager.Instance().CurrentAccount.account = AccountInfo.Base64Decode(account);
            card.PlayerAccount.PlayerAccountManager.Instance().CurrentAccount.password = AccountInfo.Base64Decode(password);
            card.PlayerAccount.PlayerAccountManager.Instance().LastURL = card.net.HTTPClientAPI.uri.ToString();

            card.PlayerAccount.PlayerAccountManager.Instance().AccountName = AccountInfo.Base64Decode(account);
            card.PlayerAccount.PlayerAccountManager.Instance().AccountPassword = AccountInfo.Base64Decode(password);

            // GateController.onStartGame reads this flag on the PLATFORM_ALIPAY path and re-sends
            // an account login built from AccountName and AccountPassword.
            card.PlayerAccount.PlayerAccountManager.Instance().IsLoginByAccount = true;

			OnCloseLoginPanel();

            TipsManager.showMessageByID(65);
        }
        else
        {
            Debug.Log("Login Error!");
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

 
}
