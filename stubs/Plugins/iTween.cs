// Small working replacement of the iTween plug-in: moves, scales or shakes an object frame by frame (eases act as linear).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInOutSine
    }

    string type;
    bool isLocal;
    Vector3 from;
    Vector3 to;
    float time;
    float passed;
    bool begun;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i].ToString().ToLower()] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        // Only position, time and islocal are read here. iTween itself also takes keys such as
        // delay, easetype and oncomplete and defaults time to one second, while this stub ignores
        // other keys and throws when time or position is missing.
        Launch(target, "move", (Vector3)args["position"], (float)args["time"]).isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, "move", position, time);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, "scale", scale, time);
    }

    public static void ShakeScale(GameObject target, Vector3 amount, float time)
    {
        Launch(target, "shake", amount, time);
    }

    public static void Stop(GameObject target)
    {
        Stop(target, null);
    }

    static void Stop(GameObject target, string type)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            if (type == null || tween.type == type)
            {
                tween.enabled = false;
                Destroy(tween);
            }
        }
    }

    // As in iTween, a new tween ends the object's older tween of the same kind.
    static iTween Launch(GameObject target, string type, Vector3 to, float time)
    {
        Stop(target, type);
        iTween added = target.AddComponent<iTween>();
        added.type = type;
        added.to = to;
        added.time = time;
        return added;
    }

    Vector3 Value
    {
        get
        {
            return type != "move" ? transform.localScale : isLocal ? transform.localPosition : transform.position;
        }
        set
        {
            if (type != "move")
            {
                transform.localScale = value;
            }
            else if (isLocal)
            {
                transform.localPosition = value;
            }
            else
            {
                transform.position = value;
            }
        }
    }

    void Update()
    {
        if (!begun)
        {
            from = Value;
            begun = true;
        }
        // Ends within the engine's WaitForSeconds allowance, so a script waiting the tween's time finds it arrived.
        passed += Time.deltaTime;
        float t = passed + 1e-5f >= time ? 1 : passed / time;
        if (type == "shake")
        {
            float left = 1 - t;
            Value = from + new Vector3(Random.Range(-to.x, to.x) * left, Random.Range(-to.y, to.y) * left, Random.Range(-to.z, to.z) * left);
        }
        else
        {
            Value = from + (to - from) * t;
        }
        if (t >= 1)
        {
            enabled = false;
            Destroy(this);
        }
    }
}
