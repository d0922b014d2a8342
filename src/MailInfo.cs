/*
 * Plain data for one mail. The parameterless constructor gives an empty mail with mailID -1 and an
 * empty source, and the other constructor copies each field of a PBMail message.
 */
using game.message;

/// <summary>
/// A mail; a friend request (mailType 2) carries the sender's leader card.
/// </summary>
public class MailInfo
{
    public long mailID;
    public int mailType;
    public string source;
    public int level;
    public int icon_id;
    public long cardId;
    public int cardTempleId;
    public int cardLevel;
    public int attackTimes;
    public int hpTimes;
    public int skillLevel;

    public MailInfo()
    {
        mailID = -1;
        source = string.Empty;
    }

    public MailInfo(PBMail msg)
    {
        mailID = msg.MailId;
        mailType = msg.MailType;
        source = msg.Source;
        level = msg.Level;
        icon_id = msg.Icon_id;
        cardId = msg.CardId;
        cardTempleId = msg.CardTempleId;
        cardLevel = msg.CardLevel;
        // attackTimes and hpTimes take the message's Add_quality_att and Add_quality_hp values,
        // under different names.
        attackTimes = msg.Add_quality_att;
        hpTimes = msg.Add_quality_hp;
        skillLevel = msg.Skill_level;
    }
}
