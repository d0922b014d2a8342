/*
 * Outcome codes of a PVP shop purchase; ERROR_NONE is zero, the default.
 */
namespace Games.CharacterLogic
{
    public enum PVPShopError
    {
        ERROR_NONE,
        SCORE_NOT_ENOUGH,
        GOLD_NOT_ENOUGH,
    }
}
