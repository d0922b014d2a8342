/*
 * Turns a card template id into its appearance row through the card table, then sets either a head
 * sprite from the "CardHead" atlas or a body texture loaded by path. The CardAtlas component is
 * loaded on first use and kept for later calls.
 */
using UnityEngine;
using GCGame.Table;

/// <summary>
/// Puts card pictures on widgets: heads are sprites of the "CardHead" atlas of the CardAtlas
/// prefab, bodies and story avatars are textures under Resources/Texture.
/// </summary>
public class AtlasManager
{
    private static AtlasManager m_instance;
    private CardAtlas cardAtlas;

    public static AtlasManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AtlasManager();
            }
            return m_instance;
        }
    }

    private CardAtlas Atlases
    {
        get
        {
            // Unity's object test also treats a destroyed component as missing, so it is loaded
            // again.
            if (!cardAtlas)
            {
                GameObject prefab = Resources.Load("Atlas/CardAtlas", typeof(GameObject)) as GameObject;
                cardAtlas = prefab.GetComponent<CardAtlas>();
            }
            return cardAtlas;
        }
    }

    public void setHeadName(UISprite sprite, string headSpriteName)
    {
        sprite.atlas = Atlases.GetAtlasByName("CardHead");
        sprite.spriteName = headSpriteName;
    }

    public void SetBodyName(UITexture texture, string bodyTextureName)
    {
        // A missing file makes Resources.Load return null, which clears the texture.
        texture.mainTexture = Resources.Load("Texture/Body/" + bodyTextureName, typeof(Texture2D)) as Texture2D;
    }

    public void SetStoryAvatarTexture(UITexture texture, string fileName)
    {
        texture.mainTexture = Resources.Load("Texture/Avatar/" + fileName, typeof(Texture2D)) as Texture2D;
    }

    public void setHeadByTempletID(UISprite sprite, int cardTemplateId)
    {
        setHeadName(sprite, Appearance(cardTemplateId).HeadIcon);
    }

    public void setBodyByTempletID(UITexture texture, int cardTemplateId)
    {
        SetBodyName(texture, Appearance(cardTemplateId).BodyIcon);
    }

    private static Tab_Appearance Appearance(int cardTemplateId)
    {
        // The card row's Appearance value is the id looked up in the appearance table.
        return TableManager.GetAppearanceByID(TableManager.GetCardByID(cardTemplateId).Appearance);
    }
}
