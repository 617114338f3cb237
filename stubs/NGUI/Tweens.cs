// Stand-in for NGUI's tweens (not NGUI's code): an enabled tween moves its factor over its
// duration in the player loop, applies the value, then stops and calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve();
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float factor;
    private float direction = 1f;
    private float waited;

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0f;
        tween.direction = 1f;
        tween.waited = 0f;
        tween.style = Style.Once;
        tween.onFinished.Clear();
        tween.enabled = true;
        return tween;
    }

    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        onFinished.Clear();
        EventDelegate.Add(onFinished, del);
    }

    protected void Update()
    {
        if (waited < delay)
        {
            waited += Time.deltaTime;
            return;
        }
        // Style and animationCurve are never read in this stub, so every tween runs once along a
        // straight line and stops. NGUI's tweener repeats for Loop and PingPong and shapes the
        // factor through animationCurve.
        factor += direction * (duration > 0f ? Time.deltaTime / duration : 1f);
        bool finished = direction > 0f ? factor >= 1f : factor <= 0f;
        factor = Mathf.Clamp01(factor);
        Apply(factor);
        if (finished)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void Apply(float value);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float value)
    {
        transform.localPosition = Vector3.Lerp(from, to, value);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float value)
    {
        transform.localEulerAngles = Vector3.Lerp(from, to, value);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(float value)
    {
        transform.localScale = Vector3.Lerp(from, to, value);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Apply(float value)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = Mathf.Lerp(from, to, value);
        }
    }
}
