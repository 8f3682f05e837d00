using UnityEngine;
using System.Collections;

/// <summary>
/// Moves its object along the children of source: with useSourceAsPath through them in order once
/// (time is the whole path), otherwise from one randomly picked child to the next for ever (time is
/// each leg). The fields are read after the first yield, so callers may set them after AddComponent,
/// and time is read every frame, so changing it mid-move changes the speed.
/// </summary>
public class RandomMovement : MonoBehaviour
{
    public GameObject source;
    public float time = 1f;
    public float delay;
    public bool startFromFirstPoint;
    public bool useSourceAsPath;
    /// <summary>
    /// Set by PlayerLevelEndingAnimation; this mover reports nothing per frame, so there is no
    /// callback for it to override.
    /// </summary>
    public bool overrideUpdateCallBack;

    void Start()
    {
        StartCoroutine(move());
    }

    IEnumerator move()
    {
        yield return new WaitForSeconds(delay);
        Transform points = source.transform;
        int next = 0;
        if(startFromFirstPoint)
        {
            transform.position = points.GetChild(0).position;
            next = 1;
        }
        int legs = points.childCount - next;
        while(!useSourceAsPath || next < points.childCount)
        {
            Vector3 from = transform.position;
            Transform target = points.GetChild(useSourceAsPath ? next : Random.Range(0, points.childCount));
            for(float t = 0; t < 1; )
            {
                t += Time.deltaTime / (useSourceAsPath ? time / legs : time);
                transform.position = Vector3.Lerp(from, target.position, t);
                yield return null;
            }
            next++;
        }
    }
}
