/*
 * Holds a finished task's template ID with its gold, dollar, power and card reward fields; the
 * card is created with the object.
 */
using GCGame.Table;
using Games.LogicObject;

public class UserFinishTask
{
    public int templetID ;
    public int gold;
    public int dollar;
	public int power;
    public UserCardItem card = new UserCardItem();


    public UserFinishTask()
    {
    }
    public UserFinishTask(game.message.SCFinishTask msg)
    {
    }
}
