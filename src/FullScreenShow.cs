/*
 * Shows a card's full-screen portrait and then its skill-name sprite animation. Callers first set
 * CardTempID, AnimLib and SkillName. Play then looks up the card's full-screen icon through the
 * card and appearance tables, puts it on the avatar texture, hides the skill sprite and starts the
 * GameObject's Animation. ShowWords then reveals and plays the named skill clip under
 * parentTransform. OnFullScreenAnimationCompleted schedules the object's destruction and passes it
 * to fullScreenCompleteDelegate.
 */
using GCGame.Table;
using UnityEngine;

public class FullScreenShow : MonoBehaviour
{
    public UITexture fullScreenAvatar;
    public tk2dAnimatedSprite skillObject;

    public delegate void FullScreenCompleteDelegate(GameObject go);
    public FullScreenCompleteDelegate fullScreenCompleteDelegate;

    private int mCardTempID;
    /// <summary>
    /// Write-only; it must be set before Play, because Play uses it as the card table key.
    /// </summary>
    public int CardTempID
    {
        set
        {
            mCardTempID = value;
        }
    }

    private tk2dSpriteAnimation mAnimLib;
    public tk2dSpriteAnimation AnimLib
    {
        set
        {
            mAnimLib = value;
        }
    }

    private string mSkillName;
    public string SkillName
    {
        set
        {
            mSkillName = value;
        }
    }
	public Transform parentTransform;

	private void Start()
    {
        
    }
    void Update()
    {
    }

    public void Play()
    {
        // The lookup takes two steps: the card row gives an Appearance id, and that appearance row
        // gives the FullscreenIcon file name.
        string fileName = TableManager.GetAppearanceByID((TableManager.GetCardByID(mCardTempID).Appearance)).FullscreenIcon;
        if (fileName == "None")
        {
            Debug.Log("fullScreen_icon_2 = None");
        }
        Debug.Log("fullScreen_icon_2 = " + fileName);
        Debug.Log("Play fullScreenAvatar = " + fullScreenAvatar);
        AtlasManager.Instance.SetStoryAvatarTexture(fullScreenAvatar, fileName);
        fullScreenAvatar.MakePixelPerfect();
        // Enlarges the pixel-perfect size by 25% on x and y only, so a 400×600 texture ends up
        // 500×750 with z unchanged.
        fullScreenAvatar.cachedTransform.localScale = new Vector3(fullScreenAvatar.cachedTransform.localScale.x * 1.25f, fullScreenAvatar.cachedTransform.localScale.y * 1.25f, fullScreenAvatar.cachedTransform.localScale.z);
        // The skill sprite stays hidden while the portrait plays, until ShowWords turns it back
        // on.
        skillObject.gameObject.SetActive(false);
        gameObject.GetComponent<Animation>().Play();
    }
    public void ShowWords()
    {
		skillObject.gameObject.SetActive(true);
        skillObject.anim = mAnimLib;
        // mAnimLib and mSkillName must be set first; the clip id is resolved by name from the
        // library just assigned.
        skillObject.clipId = skillObject.GetClipIdByName(mSkillName);
        // Switches to the first frame's collection and sprite, so the sprite shows the right image
        // before the clip starts.
        skillObject.SwitchCollectionAndSprite(skillObject.anim.clips[skillObject.clipId].frames[0].spriteCollection,
                                                skillObject.anim.clips[skillObject.clipId].frames[0].spriteId);
        skillObject.animationCompleteDelegate += SkillAnimationCompleteHandler;

		// Reparents the sprite under parentTransform, so the localPosition below is relative to
		// that parent.
		skillObject.transform.parent = parentTransform;
		// The sprite is placed on the parent, 100 units in front of it on z.
		skillObject.transform.localPosition = new Vector3(0, 0, -100);

		skillObject.Play();
    }


    public void OnFullScreenAnimationCompleted()
    {
        // The object survives another 0.5 s, so the delegate still receives a live GameObject.
        Destroy(gameObject,0.5f);
        fullScreenCompleteDelegate(gameObject);
    }

    void SkillAnimationCompleteHandler(tk2dAnimatedSprite sprite, int clipId)
    {
        
    }

    void OnDestroy()
    {
    }
}
