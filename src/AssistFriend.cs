using game.message;

/// <summary>
/// A player offered as battle helper; cardGuiId is his leader card, placed in the battle array.
/// </summary>
public class AssistFriend
{
    public long guid;
    public string name;
    public int level;
    public bool isMyFriend;
    public int friendShipNum;
    public long cardGuiId;
    public int cardTempleId;
    public int cardLevel;
    public int attackTimes;
    public int hpTimes;
    public int skillLevel;

    public AssistFriend(PBFriend msg)
    {
        guid = msg.Guid;
        name = msg.Name;
        level = msg.Level;
        isMyFriend = msg.IsMyFriend != 0;
        friendShipNum = msg.FriendShipNum;
        cardGuiId = msg.CardGuid;
        cardTempleId = msg.CardTempletId;
        cardLevel = msg.CardLevel;
        attackTimes = msg.Add_quality_att;
        hpTimes = msg.Add_quality_hp;
        skillLevel = msg.Skill_level;
    }
}
