/*
 * Registers a new account from a form with a user name and two password fields, and routes the
 * result back to the main UI. A click checks that the passwords are filled and match, keeps a
 * twice-Base64-encoded copy of the name and password, validates the plain text through
 * PlayerAccountManager, then sends the encoded pair and a referral code through NetworkSender. The
 * reply arrives later in OnRegisterRet, which relies on the encoded fields still holding what was
 * sent. Navigation buttons talk to MainUILogic only through SendMessage with method names.
 */
using UnityEngine;
using GCGame.Table;
using card.PlayerAccount;
using card.net;
using Games.CharacterLogic;

public class RegisterController : MonoBehaviour {

    /// <summary>
    /// Looked up once in Awake; every SendMessage call in this class goes to this component's
    /// GameObject.
    /// </summary>
    private MainUILogic mainLogic;
    public UIInput userNameInput;
    public UIInput passwordInput_1;
    public UIInput passwordInput_2;
    public UICheckbox agreeCheckBox;

    /// <summary>
    /// Hold the encoded name and password between a click and the server reply; each click
    /// overwrites them.
    /// </summary>
    private string userName;
    private string password;

    private void Awake()
    {
        // Finds the object by name, so a scene without a "MainUILogic" object leaves this null and
        // the later SendMessage calls fail.
        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
    }
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        // Every time the panel is shown, the three input fields start empty.
        Refresh();
        
    }

   void Refresh()
    {
        userNameInput.text = string.Empty;
        passwordInput_1.text = string.Empty;
        passwordInput_2.text = string.Empty;
    }

    public void OnRegisterBtnClick()
    {
        // These two checks run before any encoding, so an empty or mismatched password never
        // reaches the account checks.
        if (string.IsNullOrEmpty(passwordInput_1.text) || string.IsNullOrEmpty(passwordInput_2.text))
        {
            TipsManager.showMessageByID(23);
            return;
        }
        if (passwordInput_1.text != passwordInput_2.text)
        {
            TipsManager.showMessageByID(31);
            return;
        }
        userName = userNameInput.text;
        password = passwordInput_1.text;
        Debug.Log("userNameInput.text = " + userName);
        // Each value is Base64-encoded twice, so "abc" becomes "YWJj" and then "WVdKag==", and
        // that double-encoded form is what the server receives.
        byte[] userNamebytes = System.Text.Encoding.Default.GetBytes(userName);
        userName = System.Convert.ToBase64String(userNamebytes);

        userNamebytes = System.Text.Encoding.Default.GetBytes(userName);
        userName = System.Convert.ToBase64String(userNamebytes);

        byte[] bytes = System.Text.Encoding.Default.GetBytes(password);
        password = System.Convert.ToBase64String(bytes);
        bytes = System.Text.Encoding.Default.GetBytes(password);
        password = System.Convert.ToBase64String(bytes);
        // Validation uses the raw input text, not the encoded copies made just above.
        PlayerAccountManager.AccountState checkUserNameResult = PlayerAccountManager.Instance().CheckUserName(userNameInput.text);
        PlayerAccountManager.AccountState checkPasswordResult = PlayerAccountManager.Instance().CheckPassword(passwordInput_1.text);
        switch (checkUserNameResult)
        {
            case PlayerAccountManager.AccountState.OK:

                break;
            // LOSE_AT passes the same way as OK; only EMPTY and every other state stop the
            // registration.
            case PlayerAccountManager.AccountState.LOSE_AT:

                break;
            case PlayerAccountManager.AccountState.EMPTY:
                TipsManager.showMessageByID(22);
                return;
            default:
                TipsManager.showMessage("账号应为5-16位小写字母、数字、下划线组成", "账号格式错误");
                return;
        }
        switch (checkPasswordResult)
        {
            case PlayerAccountManager.AccountState.OK:

                break;
            case PlayerAccountManager.AccountState.EMPTY:
                TipsManager.showMessageByID(23);
                return;
            default:
                TipsManager.showMessage("密码应为4-16位，且不包含空格、逗号、单双引号", "密码格式错误");
                return;
        }
        string name = userName;
        string pWord = password;
        string refCode = PlayerAccountManager.Instance().RMid;

        // Turns a null value, most likely the referral code from RMid, into an empty string before
        // sending.
        name = string.IsNullOrEmpty(name) ? string.Empty : name;
        pWord = string.IsNullOrEmpty(pWord) ? string.Empty : pWord;
        refCode = string.IsNullOrEmpty(refCode) ? string.Empty : refCode;
        // The request is asynchronous and OnRegisterRet is the callback that finishes the
        // registration.
        NetworkSender.Instance().AccountRegister(new UIListener.OnReceive(this.OnRegisterRet),
            name, pWord, refCode);
    }

    /// <summary>
    /// Runs asynchronously. It stores what was sent, decoded twice back to the plain text. A
    /// failed registration does nothing here.
    /// </summary>
    private void OnRegisterRet(bool bSuccess)
    {
        if (bSuccess)
        {
            PlayerAccountManager.Instance().AccountName = AccountInfo.Base64Decode(AccountInfo.Base64Decode(userName));
            PlayerAccountManager.Instance().AccountPassword = AccountInfo.Base64Decode(AccountInfo.Base64Decode(password));
            PlayerAccountManager.Instance().IsLoginByAccount = true;
            TipsManager.showMessageByID(153);
            mainLogic.SendMessage("OnBindSuccess");
        }
    }

    public void OnAgreeCheckBox()
    {

    }

    public void OnAgreementBtn()
    {

    }

    /// <summary>
    /// 返回登录界面
    /// </summary>
    public void OnBackToLoginBtn()
    {
       // Hides the register panel; the branch below does nothing.
       gameObject.SetActive(false);
       if (!AccountManager.Instance().IsInGame)
       {
          
       }
    }

    public void OnReturnBtnClick()
    {
        OnBind();
    }

    /// <summary>
    /// With no current account the main UI gets "OnBindAccount", otherwise "OnBindSuccess".
    /// </summary>
    public void OnBind()
    {
        if (AccountManager.Instance().CurrentAccountInfo == null)
        {
            mainLogic.SendMessage("OnBindAccount");
        }            
        else
        {
            mainLogic.SendMessage("OnBindSuccess");
        }
    }

    /// <summary>
    /// Unlike OnBind, sends nothing when there is no current account.
    /// </summary>
    private void OnBindComplete()
    {
                if (AccountManager.Instance().CurrentAccountInfo != null)
                {
                    mainLogic.SendMessage("OnBindSuccess");
                    return;
                }
    }
}
