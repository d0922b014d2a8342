using Games.CharacterLogic;
using card.PlayerAccount;

/// <summary>
/// The account store as the older LoginLogic sees it: the same store as PlayerAccountManager, whose
/// name and password rules (CheckUserName, CheckPassword, AccountState) it inherits. The named
/// account and the guest (temp) account of the login replies go to that store.
/// </summary>
public class AccountManager : PlayerAccountManager
{
    private static AccountManager mAccountManager = null;
    private AccountInfo mTempAccountInfo = null;

    /// <summary>Set when the login reply reports a new user.</summary>
    public bool m_bIsNewUser = false;

    public static new AccountManager Instance()
    {
        if (mAccountManager == null)
        {
            mAccountManager = new AccountManager();
        }
        return mAccountManager;
    }

    private static PlayerAccountManager Store
    {
        get { return PlayerAccountManager.Instance(); }
    }

    /// <summary>
    /// The named account; null when the store holds no account name.
    /// </summary>
    public AccountInfo CurrentAccountInfo
    {
        get
        {
            AccountInfo info = Store.CurrentAccount;
            return info != null && !string.IsNullOrEmpty(info.account) ? info : null;
        }
        set
        {
            Store.CurrentAccount = value;
            KeepIds(value);
        }
    }

    /// <summary>
    /// The guest account of the server picked last; its id is 0 until a login reply gives one.
    /// </summary>
    public AccountInfo TempAccountInfo
    {
        get
        {
            long accountId;
            if (mTempAccountInfo == null)
            {
                long.TryParse(Store.AccountID, out accountId);
                mTempAccountInfo = new AccountInfo();
                mTempAccountInfo.account = string.Empty;
                mTempAccountInfo.password = string.Empty;
                mTempAccountInfo.accountId = accountId;
                mTempAccountInfo.rmid = Store.RMid;
            }
            return mTempAccountInfo;
        }
        set
        {
            mTempAccountInfo = value;
            KeepIds(value);
        }
    }

    public new bool IsInGame
    {
        get { return Store.IsInGame; }
    }

    private static void KeepIds(AccountInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (info.accountId > 0)
        {
            Store.AccountID = info.accountId.ToString();
        }
        if (!string.IsNullOrEmpty(info.rmid))
        {
            Store.RMid = info.rmid;
        }
    }

    public string GetRmid()
    {
        return Store.RMid;
    }

    public string GetAccountID()
    {
        return Store.AccountID;
    }

    /// <summary>
    /// Picking a server switches to the guest account kept for it.
    /// </summary>
    public void SelectTempAccount(int serverIndex)
    {
        Store.LastServerID = serverIndex.ToString();
        mTempAccountInfo = null;
    }

    public void ClearTempAccount()
    {
        mTempAccountInfo = null;
    }

    /// <summary>
    /// Logs the account out: the stored account, its ids and the account-login flag are removed.
    /// </summary>
    public void ClearCurrentAccount()
    {
        Store.RemoveAccount();
        Store.IsLoginByAccount = false;
        mTempAccountInfo = null;
    }
}
