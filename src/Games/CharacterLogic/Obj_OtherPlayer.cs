namespace Games.CharacterLogic
{
    /// <summary>
    /// Base of the player object; the player's own data lives in Obj_MyselfPlayer.
    /// </summary>
    public class Obj_OtherPlayer
    {
    }
}
