// Stand-in for NGUI's widgets UIWidget, UILabel, UISprite and UITexture (no renderer): they keep their values.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha = 1f;

    public Transform cachedTransform { get { return transform; } }

    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UITexture : UIWidget
{
    Material mMaterial;

    public Material material { get { if (mMaterial == null) mMaterial = new Material(); return mMaterial; } }
    public Texture mainTexture;
}
