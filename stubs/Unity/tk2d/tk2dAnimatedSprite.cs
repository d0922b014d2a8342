// Stand-in for 2D Toolkit's tk2dAnimatedSprite and tk2dSpriteAnimation (no renderer): a clip plays for its frame count / fps (a short fixed time when it has no frames), then animationCompleteDelegate is called.
using UnityEngine;

/// <summary>
/// Play sets a countdown of frames divided by fps, so 15 frames at 30 fps give 0.5 s; a missing or
/// empty clip also gets 0.5 s. Update subtracts deltaTime each frame and calls
/// animationCompleteDelegate once when the countdown reaches zero; nothing is drawn.
/// </summary>
public class tk2dSpriteAnimationFrame
{
    public tk2dSpriteCollectionData spriteCollection;
    public int spriteId;
}

public class tk2dSpriteAnimationClip
{
    public string name;
    public float fps = 30f;
    public tk2dSpriteAnimationFrame[] frames;
}

public class tk2dSpriteAnimation : MonoBehaviour
{
    public tk2dSpriteAnimationClip[] clips;

    public int GetClipIdByName(string name)
    {
        if (clips != null)
            for (int i = 0; i < clips.Length; ++i)
                if (clips[i] != null && clips[i].name == name) return i;
        return -1;
    }
}

public class tk2dAnimatedSprite : tk2dSprite
{
    public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);

    const float DefaultLength = 0.5f;

    public tk2dSpriteAnimation anim;
    public int clipId;
    public AnimationCompleteDelegate animationCompleteDelegate;

    bool mPlaying;
    float mTimeLeft;

    public static tk2dAnimatedSprite AddComponent(GameObject go, tk2dSpriteAnimation anim, int clipId)
    {
        tk2dAnimatedSprite sprite = go.AddComponent<tk2dAnimatedSprite>();
        sprite.anim = anim;
        sprite.clipId = clipId;
        return sprite;
    }

    public int GetClipIdByName(string name) { return anim == null ? -1 : anim.GetClipIdByName(name); }

    public void Play()
    {
        tk2dSpriteAnimationClip clip = anim != null && anim.clips != null && clipId >= 0 && clipId < anim.clips.Length ? anim.clips[clipId] : null;
        mTimeLeft = clip != null && clip.frames != null && clip.frames.Length > 0 && clip.fps > 0f ? clip.frames.Length / clip.fps : DefaultLength;
        mPlaying = true;
    }

    public void Play(string name)
    {
        clipId = GetClipIdByName(name);
        Play();
    }

    public void Stop() { mPlaying = false; }

    void Update()
    {
        if (!mPlaying) return;
        mTimeLeft -= Time.deltaTime;
        if (mTimeLeft > 0f) return;
        mPlaying = false;
        if (animationCompleteDelegate != null) animationCompleteDelegate(this, clipId);
    }
}
