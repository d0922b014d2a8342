/// <summary>
/// The reward card of one gongfu story.
/// </summary>
public class GongFuData
{
    public int GongFuProcessID;
    public int GongFuReward;
}
