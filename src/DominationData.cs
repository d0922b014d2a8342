using GCGame.Table;

/// <summary>
/// An opponent team of the domination activity, read from its Tab_DominationLocation row:
/// star level, five card templates and the leader's index among them.
/// </summary>
public class DominationData
{
    public const int TEAM_SIZE = 5;

    public int dominationID;
    public int starLevel;
    public int teamLeaderIndex;
    public int[] teamTempleteIDList = new int[TEAM_SIZE];

    public DominationData(int id)
    {
        dominationID = id;
        Tab_DominationLocation row = TableManager.GetDominationLocationByID(id);
        starLevel = row.Star;
        teamLeaderIndex = row.Leader;
        for (int i = 0; i < TEAM_SIZE; i++)
        {
            teamTempleteIDList[i] = row.GetTeambyIndex(i);
        }
    }
}
