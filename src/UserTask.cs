/*
 * Holds one task's progress together with its text and reward fields. Built from a PBTask message,
 * only templetID, process and state are copied, and every other field keeps its default value.
 */
using GCGame.Table;
using game.message;

public class UserTask
{
    public int templetID;
    public int process;
    public int state;

    public string title;
    public string content;
    public int request;
    public int cardTempletID;
    public int taskType;
    public int gold;
    public int dollar;
	public int propID;
	public int power;

    public UserTask()
    {

    }
    public UserTask(PBTask msg)
    {
        this.templetID = msg.Templet_id;              
        this.process = msg.Process;                 
        this.state = msg.State;                                      
    }                                               
}
