// Stand-in for NGUI's ActiveAnimation and AnimationOrTween.Direction: plays the legacy animation and reports its end after a fixed time in frames.
using UnityEngine;

namespace AnimationOrTween
{
    public enum Direction { Reverse = -1, Forward = 1 }
}

public class ActiveAnimation : MonoBehaviour
{
    public delegate void OnFinished(ActiveAnimation anim);

    const float Length = 0.3f;

    public OnFinished onFinished;
    public GameObject eventReceiver;
    public string callWhenFinished;

    float mTimeLeft;

    public static ActiveAnimation Play(Animation anim, AnimationOrTween.Direction playDirection)
    {
        return Play(anim, null, playDirection);
    }

    /// <summary>
    /// Finishes after 0.3 seconds of frame time whatever the clip's length, and ignores
    /// playDirection; NGUI's ActiveAnimation ends with the clip and plays Reverse backwards.
    /// </summary>
    public static ActiveAnimation Play(Animation anim, string clipName, AnimationOrTween.Direction playDirection)
    {
        if (anim == null) return null;
        if (string.IsNullOrEmpty(clipName)) anim.Play(); else anim.Play(clipName);
        ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
        if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();
        aa.mTimeLeft = Length;
        aa.onFinished = null;
        aa.eventReceiver = null;
        aa.callWhenFinished = null;
        aa.enabled = true;
        return aa;
    }

    void Update()
    {
        mTimeLeft -= Time.deltaTime;
        if (mTimeLeft > 0f) return;
        enabled = false;
        if (onFinished != null) onFinished(this);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }
}
