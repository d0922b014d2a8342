// Stand-in for NGUI's UITweener and TweenAlpha, TweenScale, TweenPosition, TweenTransform: run over their duration in frames, set the value, then call onFinished and callWhenFinished.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// NGUI also has a Loop style; here there are only Once and PingPong.
    /// </summary>
    public enum Style { Once, PingPong }

    public delegate void OnFinished(UITweener tween);

    public float delay;
    public float duration = 1f;
    public Style style = Style.Once;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public OnFinished onFinished;

    float mFactor;
    float mDirection = 1f;
    float mWaited;

    protected abstract void OnUpdate(float factor);

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        UITweener tween = comp;
        tween.duration = duration;
        tween.style = Style.Once;
        tween.mDirection = 1f;
        tween.mFactor = 0f;
        tween.mWaited = 0f;
        tween.eventReceiver = null;
        tween.callWhenFinished = null;
        tween.onFinished = null;
        tween.enabled = true;
        return comp;
    }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void Reset()
    {
        mWaited = 0f;
        mFactor = mDirection > 0f ? 0f : 1f;
        OnUpdate(mFactor);
    }

    void Update()
    {
        if (mWaited < delay)
        {
            mWaited += Time.deltaTime;
            return;
        }
        mFactor += mDirection * (duration > 0f ? Time.deltaTime / duration : 1f);
        if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -mDirection; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
            OnUpdate(mFactor);
            return;
        }
        if (mFactor > 0f && mFactor < 1f)
        {
            OnUpdate(mFactor);
            return;
        }
        mFactor = Mathf.Clamp01(mFactor);
        OnUpdate(mFactor);
        enabled = false;
        if (onFinished != null) onFinished(this);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float alpha { get; private set; } = 1f;

    /// <summary>
    /// Only this component's own alpha property changes; NGUI's TweenAlpha sets the alpha of the
    /// UIWidget or UIPanel on the object.
    /// </summary>
    protected override void OnUpdate(float factor) { alpha = from + (to - from) * factor; }

    /// <summary>
    /// With a duration of 0 the end value comes on the next Update; NGUI's Begin applies it at once
    /// and disables the tween.
    /// </summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.alpha;
        comp.to = alpha;
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    protected override void OnUpdate(float factor)
    {
        // Blends only the world position; NGUI's TweenTransform also blends rotation.
        if (from != null && to != null) transform.position = Vector3.Lerp(from.position, to.position, factor);
    }

    public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform comp = Begin<TweenTransform>(go, duration);
        comp.from = from;
        comp.to = to;
        return comp;
    }
}
