/*
 * Holds one friend's data, copied field by field from a PBFriend message in the constructor, with
 * the message's two integer flags turned into booleans.
 */
using game.message;

/// <summary>
/// A friend, with the leader card shown for him and today's stamina gift flags.
/// </summary>
public class UserFriend
{
    public long guid;
    public string name;
    public int level;
    public int lastOnlineHours;
    public int cardTempletID;
    public int cardLevel;
    public int attAdd;
    public int hpAdd;
    public int skillLevel;
    public bool canGivePower;
    public bool canGetPower;

    public UserFriend(PBFriend msg)
    {
        guid = msg.Guid;
        name = msg.Name;
        level = msg.Level;
        lastOnlineHours = msg.LastOnlineHours;
        cardTempletID = msg.CardTempletId;
        cardLevel = msg.CardLevel;
        attAdd = msg.Add_quality_att;
        hpAdd = msg.Add_quality_hp;
        skillLevel = msg.Skill_level;
        // Any nonzero value reads as true, so 1 and 2 both set the flag and only 0 clears it; the
        // same rule applies to canGetPower.
        canGivePower = msg.CanGivePower != 0;
        canGetPower = msg.CanGetPower != 0;
    }
}
