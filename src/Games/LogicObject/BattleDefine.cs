namespace Games.LogicObject
{
    /// <summary>
    /// Kind of a drop; the value is the server's drop type.
    /// </summary>
    public enum DropType
    {
        CARD = 1,
        TIEM = 2,
        MONEY = 3,
    }

    /// <summary>
    /// Side of a battle card: SELF is the player's (bottom) side; FRIEND names the same side.
    /// </summary>
    public enum BattleCamp
    {
        SELF,
        OTHER,
        FRIEND = SELF,
    }

    public static class CAMP
    {
        public const BattleCamp SELF = BattleCamp.SELF;
    }

    public class SoundResource
    {
        /// <summary>
        /// Audio item ids: callers pass the member name to SoundManager.
        /// </summary>
        public enum SoundRes
        {
            background,
            dropitem,
            dropcoin,
            battle_revive,
            battle_go,
            battle_boss,
            battle_phase,
            lose,
            win,
            battle_carddie,
        }
    }
}
