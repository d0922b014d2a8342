/*
 * Holds the player's login state for the process and mirrors it to PlayerPrefsX. Instance creates
 * the single manager lazily, and Init loads the saved values. After that, most property setters
 * change a field and call SaveAccount, which writes back every non-empty value, while
 * RemoveAccount clears the login entries. The per-server account id is stored under a key built
 * from the last server id plus an account name picked by platform, so LastServerID and the name
 * fields decide which id is read and written. The class also spawns the account and login widgets
 * and validates user names and passwords.
 */
using System;
using UnityEngine;
using Games.GlobeDefine;
using Games.CharacterLogic;

namespace card.PlayerAccount
{
    /// <summary>
    /// Plain holder that Init creates empty; the constructor sets the same defaults as the field
    /// initializers.
    /// </summary>
    public class UserInfo360
    {
        public bool mIsGetUserInfo = false;

        public bool mIsAuthCodeSuccess = false;

        public bool mIsRegiser = false;

        public bool mIsOver18 = false;

        public string mUID360 = string.Empty;

        public string mNickName = string.Empty;

        public string mAuthCode = string.Empty;

        public string mAccessToken = string.Empty;

        public UserInfo360()
        {
            mIsGetUserInfo = false;
            mIsAuthCodeSuccess = false;
            mIsRegiser = false;
            mIsOver18 = false;
            mUID360 = string.Empty;
            mNickName = string.Empty;
            mAuthCode = string.Empty;
            mAccessToken = string.Empty;
        }
    }

    public class PlayerAccountManager
    {
        public delegate void BindComplete();

        /// <summary>
        /// Null means no stored credentials. Init builds it only when both a saved name and a saved
        /// password exist, and the AccountName and AccountPassword accessors create an empty one on
        /// demand.
        /// </summary>
        private AccountInfo mAccountInfo = null;
        private string mAccountID = null;
        private string mLastURL = null;
        private string mLastServerID = null;
        private string mLastLastServerID = null;
        private string mUID = null;
        private string mRmid = null;
        private string mUIN = null;
        private string mName = null;
        private string mName360 = null;
        public UserInfo360 mUserInfo360 = null;
        /// <summary>
        /// Widget instances are kept so the Show methods reuse them instead of instantiating the
        /// prefab again.
        /// </summary>
        private GameObject curGameAccount = null;
        private GameObject curGameLogin = null;
        private bool mIsInGame = false;
        private bool mIsLoginByAccount = false;
        /// <summary>
        /// Kept only in memory: Init resets it to zero and SaveAccount never writes it.
        /// </summary>
        private int mDominationTimes = 0;
        public BindComplete bindComplete = null;

        /// <summary>
        /// Created lazily on the first Instance call, which also runs Init to load the saved
        /// values.
        /// </summary>
        public static PlayerAccountManager mInstance = null;
        public static PlayerAccountManager Instance()
        {
            if (mInstance == null)
            {
                mInstance = new PlayerAccountManager();
                mInstance.Init();
            }
            return mInstance;
        }

        /// <summary>
        /// Reads every saved value and turns missing or empty entries into string.Empty, so the
        /// getters and the non-empty checks in SaveAccount treat both cases the same.
        /// </summary>
        public void Init()
        {
            this.mDominationTimes = 0;
            mIsLoginByAccount = PlayerPrefsX.GetBool("IsLoginByAccount");

            mLastURL = PlayerPrefsX.GetStringByScope("Area", "LastURL");
            mLastURL = string.IsNullOrEmpty(mLastURL) ? string.Empty : mLastURL;

            mLastServerID = PlayerPrefsX.GetStringByScope("Global", "LastServerID");
            mLastServerID = string.IsNullOrEmpty(mLastServerID) ? string.Empty : mLastServerID;

            mUID = PlayerPrefsX.GetStringByScope("Global", "uid");
            mUID = string.IsNullOrEmpty(mUID) ? string.Empty : mUID;

            mRmid = PlayerPrefsX.GetStringByScope("Global", "Rmid");
            mRmid = string.IsNullOrEmpty(mRmid) ? string.Empty : mRmid;

            mUIN = PlayerPrefsX.GetStringByScope("Global", "AccountUIN91");
            mUIN = string.IsNullOrEmpty(mUIN) ? string.Empty : mUIN;

            mName = PlayerPrefsX.GetStringByScope("Global", "AccountName91");
            mName = string.IsNullOrEmpty(mName) ? string.Empty : mName;

            mName360 = PlayerPrefsX.GetStringByScope("Global", "AccountName360");
            mName360 = string.IsNullOrEmpty(mName360) ? string.Empty : mName360;

            mUserInfo360 = new UserInfo360();

            // Picks the name part of the account id key by platform; any platform other than
            // COMMON and 360 leaves it empty, as ALIPAY does.
            string curAccountName = string.Empty;
            if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_COMMON)
            {
                curAccountName = mName;
            }
            else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_360)
            {
                curAccountName = mName360;
            }
            else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_ALIPAY)
            {
                curAccountName = string.Empty;
            }

            // The account id is kept per server and account: with LastServerID "12" and Name91
            // "abc" on the common platform, the key is "12abc" in the AccountID scope.
            mAccountID = PlayerPrefsX.GetStringByScope("AccountID", mLastServerID+curAccountName);
            Debug.Log("mAccountID = PlayerPrefsX.GetStringByScope(AccountID,mLastServerID);" + mAccountID);
            // Without a saved id for this server and name, the uid is cleared as well, so UID
            // reads empty until it is set again.
            if (string.IsNullOrEmpty(mAccountID))
            {
                mAccountID = string.Empty;
                mUID = string.Empty;
            }

            string acc = PlayerPrefsX.GetStringByScope("Global", "AccountName");
            acc = string.IsNullOrEmpty(acc) ? string.Empty : acc;

            string pwd = PlayerPrefsX.GetStringByScope("Global", "Password");
            pwd = string.IsNullOrEmpty(pwd) ? string.Empty : pwd;

            // Credentials count only as a pair; if either part is missing, no AccountInfo is kept.
            if (acc == string.Empty || pwd == string.Empty)
            {
                this.mAccountInfo = null;
            }
            else
            {
                if (this.mAccountInfo == null)
                {
                    this.mAccountInfo = new AccountInfo();
                }
                this.mAccountInfo.account = acc;
                this.mAccountInfo.password = pwd;
            }
        }

        /// <summary>
        /// The first call loads the GameAccount prefab, parents it under the object tagged UIRoot
        /// and shows it. Later calls reactivate the same instance and call GameAccountShow, which
        /// the first call does not.
        /// </summary>
        public void ShowGameAccount()
        {
            if (curGameAccount == null)
            {
                GameObject init = Resources.Load("Widget/GameAccount") as GameObject;
                curGameAccount = GameObject.Instantiate(init) as GameObject;
                // Requires an object tagged UIRoot in the scene; otherwise FindGameObjectWithTag
                // returns null and this line throws.
                curGameAccount.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
                curGameAccount.transform.localPosition = new Vector3(0, 0, -20);
                curGameAccount.transform.localScale = Vector3.one;
                curGameAccount.SetActive(true);
            }
            else
            {
                if (!curGameAccount.gameObject.activeSelf)
                {
                    curGameAccount.SetActive(true);
                }
                curGameAccount.GetComponent<GameAccount>().GameAccountShow();
            }           
        }

        /// <summary>
        /// Follows the same reuse pattern as ShowGameAccount but places the widget 800 units to the
        /// right. GameLoginActive is sent on creation and on reactivation, but not when the widget
        /// is already active.
        /// </summary>
        public void ShowGameLogin()
        {
            if (curGameLogin == null)
            {
                GameObject init = Resources.Load("Widget/GameLogin") as GameObject;
                curGameLogin = GameObject.Instantiate(init) as GameObject;
                curGameLogin.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
                curGameLogin.transform.localPosition = new Vector3(800, 0, -20);
                curGameLogin.transform.localScale = Vector3.one;
                curGameLogin.SetActive(true);
                curGameLogin.SendMessage("GameLoginActive");
            }
            else
            {
                if (!curGameLogin.gameObject.activeSelf)
                {
                    curGameLogin.SetActive(true);
                    curGameLogin.SendMessage("GameLoginActive");
                }
            }
        }

        public void ShowCurGameLogin()
        {
            GameObject curLogin=GameObject.FindGameObjectWithTag("GameLogin");
            if (curLogin == null)
            {
                string emptyName = string.Empty;
            }
            else
            {
                GameAccount login=curLogin.GetComponent<GameAccount>();
            }
        }
        /// <summary>
        /// Marks the session as in game and hides the account widget if it was ever created.
        /// </summary>
        public void OnEnterGame()
        {
            mIsInGame = true;
            if(curGameAccount!=null) curGameAccount.SetActive(false);
        }

        /// <summary>
        /// Writes each value only when it is non-empty, so a call never clears a stored entry; only
        /// RemoveAccount clears entries. IsLoginByAccount is written on every call.
        /// </summary>
        public void SaveAccount()
        {
            PlayerPrefsX.SetBool("IsLoginByAccount", mIsLoginByAccount);
            if (!string.IsNullOrEmpty(mLastURL))
            {
                PlayerPrefsX.SetStringByScope("Area", "LastURL", mLastURL);
            }
            if (!string.IsNullOrEmpty(mLastServerID))
            {
                PlayerPrefsX.SetStringByScope("Global", "LastServerID", mLastServerID);
            }
            if (!string.IsNullOrEmpty(mUID))
            {
                PlayerPrefsX.SetStringByScope("Global", "uid", mUID);
            }
            if (!string.IsNullOrEmpty(mRmid))
            {
                PlayerPrefsX.SetStringByScope("Global", "Rmid", mRmid);
            }
            // Uses the same platform choice as Init, so the id lands under the key that Init and
            // the LastServerID setter read back.
            if (!string.IsNullOrEmpty(mAccountID))
            {
                string curAccountName = string.Empty;
                if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_COMMON)
                {
                    curAccountName = mName;
                }
                else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_360)
                {
                    curAccountName = mName360;
                }
                else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_ALIPAY)
                {
                    curAccountName = string.Empty;
                }

                PlayerPrefsX.SetStringByScope("AccountID", mLastServerID+curAccountName, mAccountID);
            }
            // Name and password are written separately, so an AccountInfo holding only one of them
            // updates only that entry.
            if (this.mAccountInfo != null)
            {
                if (!string.IsNullOrEmpty(this.mAccountInfo.account))
                {
                    PlayerPrefsX.SetStringByScope("Global", "AccountName", this.mAccountInfo.account);
                }
                if (!string.IsNullOrEmpty(this.mAccountInfo.password))
                {
                    PlayerPrefsX.SetStringByScope("Global", "Password", this.mAccountInfo.password);
                }
                 
            }
            if (!string.IsNullOrEmpty(mUIN))
            {
                PlayerPrefsX.SetStringByScope("Global", "AccountUIN91", mUIN);
            }
            if (!string.IsNullOrEmpty(mName))
            {
                PlayerPrefsX.SetStringByScope("Global", "AccountName91", mName);
            }
            if (!string.IsNullOrEmpty(mName360))
            {
                PlayerPrefsX.SetStringByScope("Global", "AccountName360", mName360);
            }
        }

        /// <summary>
        /// Deletes the login entries and clears the matching fields. LastServerID and the name
        /// fields stay, so CurAccountName still yields the key the id was saved under. The LastURL,
        /// AccountUIN91 and name entries are not deleted here, although mLastURL is cleared in
        /// memory.
        /// </summary>
        public void RemoveAccount()
        {
            Debug.Log("==================================Warning : RemoveAccount==================================");
            PlayerPrefsX.DeleteByKey("IsLoginByAccount");
            PlayerPrefsX.DeleteByKey("Globaluid");
            PlayerPrefsX.DeleteByKey("GlobalRmid");
            PlayerPrefsX.DeleteByKey("GlobalAccountName");
            PlayerPrefsX.DeleteByKey("GlobalPassword");
            PlayerPrefsX.DeleteByKey("AccountID" + this.mLastServerID + CurAccountName);

            mAccountInfo = null;
            mAccountID = string.Empty;
            mLastURL = string.Empty;
            mUID = string.Empty;
            mRmid = string.Empty;
            Debug.Log("===========================================================================================");
        }

        /// <summary>
        /// The setter ignores null, so the account cannot be cleared through this property; a
        /// non-null account is saved at once.
        /// </summary>
        public AccountInfo CurrentAccount
        {
            get { return this.mAccountInfo; }
            set
            {
                if (value != null)
                {
                    this.mAccountInfo = value;
                    SaveAccount();
                }
            }
        }

        public string LastURL
        {
            get 
            {
                Debug.Log("=====Get LastURL=====" + mLastURL);
                return string.IsNullOrEmpty(mLastURL)?string.Empty:mLastURL;
            }
            set
            {
                if (value != null)
                {
                    mLastURL = value;
                    this.SaveAccount();
                    Debug.Log("=====Set LastURL=====" + mLastURL);
                }
            }
        }

        // The account id is kept per server and per account name of the platform, as SaveAccount stores it.
        private string CurAccountName
        {
            get
            {
                // Same choice as Init and SaveAccount: ALIPAY and any other platform give an empty
                // name.
                PlatfomDefine.PlatformType platform = PlatfomDefine.Instance().mPlatform;
                return platform == PlatfomDefine.PlatformType.PLATFORM_COMMON ? mName : platform == PlatfomDefine.PlatformType.PLATFORM_360 ? mName360 : string.Empty;
            }
        }

        public string LastServerID
        {
            get { return string.IsNullOrEmpty(mLastServerID) ? string.Empty : mLastServerID; }
            set
            {
                if (value != null)
                {
                    mLastServerID = value;
                    
                    // The id is reloaded for the new server before SaveAccount runs; otherwise
                    // SaveAccount would write the previous server's id under the new server's key.
                    // A server with no saved id leaves AccountID empty.
                    mAccountID = PlayerPrefsX.GetStringByScope("AccountID", mLastServerID + CurAccountName);
                    mAccountID = string.IsNullOrEmpty(mAccountID) ? string.Empty : mAccountID;

                    this.SaveAccount();
                }
            }
        }

        public string LastLastServerID
        {
            // Not cached: each read goes back to PlayerPrefsX, and the setter writes straight
            // there without going through SaveAccount.
            get 
            {
                mLastLastServerID = PlayerPrefsX.GetStringByScope("Global", "LastLastServerID");
                return string.IsNullOrEmpty(mLastLastServerID)?string.Empty:mLastLastServerID;
            }
            set 
            {
                if (value != null)
                {
                    mLastLastServerID = value;
                    PlayerPrefsX.SetStringByScope("Global", "LastLastServerID", mLastLastServerID);
                }
            }
        }

        public string UID
        {
            // Like the other string getters here, this returns string.Empty rather than null; the
            // setter ignores null and persists everything through SaveAccount.
            get { return string.IsNullOrEmpty(mUID) ? string.Empty : mUID; }
            set
            {
                if (value != null)
                {
                    mUID = value;
                    this.SaveAccount();
                }
            }
        }

        public string RMid
        {
            get { return string.IsNullOrEmpty(mRmid) ? string.Empty : mRmid; }
            set
            {
                if (value != null)
                {
                    mRmid = value;
                    this.SaveAccount();
                }
            }
        }

        public string UIN
        {
            get { return string.IsNullOrEmpty(mUIN) ? string.Empty : mUIN; }
            // Unlike the other setters, this one does not call SaveAccount, so a new UIN is
            // written only by the next save that another setter triggers.
            set
            {
                if (value != null)
                {
                    mUIN = value;
                }
            }
        }

        public string Name91
        {
            get { return string.IsNullOrEmpty(mName) ? string.Empty : mName; }
            set
            {
                if (value != null)
                {
                    mName = value;
                    this.SaveAccount();
                }
            }
        }

        public string Name360
        {
            get { return string.IsNullOrEmpty(mName360) ? string.Empty : mName360; }
            set
            {
                if (value != null)
                {
                    mName360 = value;
                    this.SaveAccount();
                }
            }
        }
        
        public string AccountID
        {
            get { return string.IsNullOrEmpty(mAccountID) ? string.Empty : mAccountID; }
            set
            {
                if (value != null)
                {
                    mAccountID = value;
                    this.SaveAccount();
                }
            }
        }

        public string AccountName
        {
            // Reading creates an empty AccountInfo when none exists, so after this call
            // mAccountInfo is not null.
            get 
            {
                if (this.mAccountInfo == null)
                {
                    Debug.Log("NULL NULL NULL NULLNULL NULL NULL");
                    this.mAccountInfo = new AccountInfo();
                }
                return string.IsNullOrEmpty(this.mAccountInfo.account) ? string.Empty : this.mAccountInfo.account;
            }
            set
            {
                // A null or empty name is only logged and leaves the stored name unchanged.
                if (string.IsNullOrEmpty(value))
                {
                    Debug.Log("value is null");
                }
                else if (value != null)
                {
                    if (this.mAccountInfo == null)
                    {
                        Debug.Log("NULL");
                        this.mAccountInfo = new AccountInfo();
                    }
                    this.mAccountInfo.account = value;
                    // Also copies the name onto the object that Obj_MyselfPlayer.GetMe returns,
                    // before saving.
                    Obj_MyselfPlayer.GetMe().accountName = mAccountInfo.account;
                    this.SaveAccount();
                }
            }
        }

        public string AccountPassword
        {
            get
            {
                if (this.mAccountInfo == null)
                {
                    this.mAccountInfo = new AccountInfo();
                }
                return string.IsNullOrEmpty(this.mAccountInfo.password) ? string.Empty : this.mAccountInfo.password;
            }
            set
            {
                // Unlike AccountName, an empty password is logged but still stored; only null is
                // ignored.
                if (string.IsNullOrEmpty(value))
                {
                    Debug.Log("value is null)))))))))))))))))))))))))))))))))))))))");
                }
                if (value != null)
                {
                    if (this.mAccountInfo == null)
                    {
                        this.mAccountInfo = new AccountInfo();
                    }
                    this.mAccountInfo.password = value;
                    this.SaveAccount();
                }
            }
        }

        public bool IsInGame
        {
            get { return this.mIsInGame; }
            set { this.mIsInGame = value; }
        }

        /// <summary>
        /// Each change is saved at once, unlike IsInGame and DominationTimes, which stay in memory.
        /// </summary>
        public bool IsLoginByAccount
        {
            get { return this.mIsLoginByAccount; }
            set 
            {
                this.mIsLoginByAccount = value;
                this.SaveAccount();
            }
        }

        public int DominationTimes
        {
            get { return this.mDominationTimes; }
            set { this.mDominationTimes = value; }
        }

        /// <summary>
        /// Results of CheckUserName and CheckPassword; LOSE_AT comes only from CheckUserName.
        /// </summary>
        public enum AccountState
        {
            OK,
            EMPTY,
            TOOSHORT,
            TOOLONG,
            ERROR,
            LOSE_AT,
        };

        /// <summary>
        /// Checks run in order: empty, then a length of 5 to 16, then the presence of '@', then
        /// allowed characters (digits, lowercase letters, '_' and '@'). So "abc@" is TOOSHORT,
        /// "abcdef" is LOSE_AT and "Abc@de" is ERROR because of the capital. A null name throws on
        /// Length.
        /// </summary>
        public AccountState CheckUserName(string userName)
        {
            int j, len = userName.Length;
            if (len == 0)
            {
                return AccountState.EMPTY;
            }
            else if (5 > len)
            {
                return AccountState.TOOSHORT;
            }
            else if (16 < len)
            {
                return AccountState.TOOLONG;
            }
            else
            {
                int atPose=userName.IndexOf('@');
                Debug.Log(")))))))))))))))))))))))))))))))))))))))))))))))))))))))))atPose = " + atPose);
                if (atPose < 0)
                {
                    return AccountState.LOSE_AT;
                }
               for (j = 0; j < len; j++)
               {
                   char _char = userName[j];
                   if (!(_char >= '0' && _char <= '9' ||
                       _char >= 'a' && _char <= 'z' ||
                       _char == '_' || _char == '@'))
                   {
                       return AccountState.ERROR;
                   }
               }
            }
            return AccountState.OK;
        }

        /// <summary>
        /// Uses the same order with a length range of 4 to 16 and no '@' rule. A space, comma,
        /// single or double quote, or any character with a code above 128 gives ERROR, so "pa ss"
        /// fails.
        /// </summary>
        public AccountState CheckPassword(string password)
        {
            int j, len = password.Length;
            if (len == 0)
            {
                return AccountState.EMPTY;
            }
            else if (4 > len)
            {
                return AccountState.TOOSHORT;
            }
            else if (16 < len)
            {
                return AccountState.TOOLONG;
            }
            else
            {
                for (j = 0; j < len; j++)
                {
                    char _char = password[j];
                    if (_char == ' ' || _char == ','
                        || _char == '\'' || _char == '"'
                        )
                    {
                        return AccountState.ERROR;
                    }
                    else if (_char > 128)
                    {
                        return AccountState.ERROR;
                    }
                }
            }
            return AccountState.OK;
        }

    }
}
