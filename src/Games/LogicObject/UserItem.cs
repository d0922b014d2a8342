/*
 * Pairs an item ID with a count; the parameterless constructor starts at ID -1 and count 0.
 */
namespace Games.LogicObject
{
    public class UserItem
    {
        public int itemID;
        public int itemCount;

        public UserItem()
        {
            this.itemID = -1;
            this.itemCount = 0;
        }

        public UserItem(int id, int count)
        {
            this.itemID = id;
            this.itemCount = count;
        }



    }
}
