/*
 * Describes one time-limited activity; both constructors put -1 in the time, activity and order
 * fields.
 */
namespace Games.LogicObject
{
    public enum LimitActivityState { 
        UNOPEN=0,
        OPEN,
        CLOSE
    }
   
    public class LimitCollection
    {
        /// <summary>
        /// 限时活动ID
        /// </summary>
        public int LimitCollectionID;

        public int startTime;
        
        public int clostTime;

        public int activityID;

        public LimitActivityState limitState;

        public int listOrder;

        /// <summary>
        /// Only the id differs from the parameterless constructor.
        /// </summary>
        public LimitCollection(int id)
        {
            LimitCollectionID = id;
            startTime = -1;
            clostTime = -1;
            limitState = LimitActivityState.UNOPEN;
            activityID = -1;
            listOrder = -1;
        }

        /// <summary>
        /// limitState is not assigned here, but its default 0 is UNOPEN, matching the id
        /// constructor.
        /// </summary>
        public LimitCollection()
        {
            LimitCollectionID = -1;
            startTime = -1;
            clostTime = -1;
            listOrder = -1;
            activityID = -1;
        }

    }
}
