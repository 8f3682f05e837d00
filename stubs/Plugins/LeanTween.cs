// Small working replacement of the LeanTween plug-in: starts tweens (LTDescr drivers on the object) and cancels them.
using UnityEngine;

public class LeanTween
{
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, LTDescr.Kind.Scale, to, time);
    }

    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        return Add(gameObject, LTDescr.Kind.ScaleX, new Vector3(to, 0, 0), time);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, LTDescr.Kind.MoveLocal, to, time);
    }

    public static void cancel(GameObject gameObject)
    {
        foreach (LTDescr tween in gameObject.GetComponents<LTDescr>())
        {
            tween.enabled = false;
            Object.Destroy(tween);
        }
    }

    static LTDescr Add(GameObject gameObject, LTDescr.Kind kind, Vector3 to, float time)
    {
        LTDescr tween = gameObject.AddComponent<LTDescr>();
        tween.kind = kind;
        tween.to = to;
        tween.time = time;
        return tween;
    }
}
