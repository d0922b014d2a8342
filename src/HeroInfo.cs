/// <summary>
/// One card template of the player's hero list and its state, which only rises
/// (Obj_MyselfPlayer.ChangeHeroInfoState).
/// </summary>
public class HeroInfo
{
    public int templateId;
    public int state;
}
