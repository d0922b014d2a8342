/// <summary>
/// Battle playback states. NullStateID must stay 0: FSMManager starts with the default value and
/// reads it as "no state yet".
/// </summary>
public enum StateID
{
    NullStateID = 0,
    PERPARE_STATE,
    TALKING_STATE,
    FORWARD_STATE,
    SEEENEMY_STATE,
    SHOWROUND_STATE,
    BATTLE_STATE,
    SHOWCMD_STATE,
    WAITINGCMD_STATE,
    WIN_STATE,
    BATTLEFINISH_STATE,
}

/// <summary>
/// Attribute kinds of activity bonuses; the value is also the item id of that kind.
/// </summary>
public enum ItemType
{
    ATTACK = 1,
    DEFENSE,
    HP,
}

/// <summary>
/// Which cultivate window is open: level-up (feeding), evolution or strengthening.
/// </summary>
public enum CultivateType
{
    UNKNOWN,
    UPDATE,
    EVOLUTION,
    STRENGTHEN,
}

public enum GongFuState
{
    BATTLE_WIN,
    BATTLE_LOSE,
}

/// <summary>
/// Statistics button ids ("Btn" + id), clear of the literal ids used elsewhere.
/// </summary>
public enum HelpGettedInfo
{
    HELPGETTED_SEARCH_FRIEND = 61,
    HELPGETTED_ADD_FRIEND = 62,
}

public static class CommonUtil
{
    /// <summary>
    /// Quest types of the quest table; 5 and 12 are done-or-not tasks.
    /// </summary>
    public enum TASK_TYPE
    {
        SIGNIN_COUNT = 1,
        USER_LEVEL = 2,
        FCHARGE = 3,
        CHARGE_DOLLA = 4,
        SIGNIN_CHOSE = 5,
        COPY_PASSABLE = 12,
    }
}
