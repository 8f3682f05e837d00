// Small working replacement of LeanTween's LTDescr: one tween, driven frame by frame on its object (eases act as linear).
using System;
using UnityEngine;

/// <summary>
/// In LeanTween itself LTDescr is a plain class run by the plug-in; here each tween is a component
/// on its object, updated and destroyed there.
/// </summary>
public class LTDescr : MonoBehaviour
{
    public enum Kind
    {
        Scale,
        ScaleX,
        MoveLocal
    }

    internal Kind kind;
    internal Vector3 to;
    internal float time;
    Vector3 from;
    float passed;
    bool begun;
    bool pingPong;
    bool useEstimatedTime;
    Action onComplete;

    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setUseEstimatedTime(bool useEstimatedTime)
    {
        this.useEstimatedTime = useEstimatedTime;
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        return this;
    }

    Vector3 Value
    {
        get
        {
            return kind == Kind.MoveLocal ? transform.localPosition : transform.localScale;
        }
        set
        {
            if (kind == Kind.MoveLocal)
            {
                transform.localPosition = value;
            }
            else if (kind == Kind.Scale)
            {
                transform.localScale = value;
            }
            else
            {
                Vector3 scale = transform.localScale;
                scale.x = value.x;
                transform.localScale = scale;
            }
        }
    }

    // Estimated time is unscaled, so the tween runs on in a pause.
    void Update()
    {
        if (!begun)
        {
            from = Value;
            begun = true;
        }
        passed += useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = passed >= time ? 1 : passed / time;
        Value = from + (to - from) * t;
        if (t < 1)
        {
            return;
        }
        if (pingPong)
        {
            Vector3 end = to;
            to = from;
            from = end;
            passed -= time;
            return;
        }
        enabled = false;
        Destroy(this);
        if (onComplete != null)
        {
            onComplete();
        }
    }
}
