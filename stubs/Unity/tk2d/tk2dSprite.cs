// Stand-in for 2D Toolkit's tk2dSprite and tk2dSpriteCollectionData (no renderer): the sprite keeps the collection and sprite id it is switched to.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour { }

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection { get; private set; }
    public int spriteId { get; private set; }

    public void SwitchCollectionAndSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
    {
        Collection = newCollection;
        spriteId = newSpriteId;
    }
}
