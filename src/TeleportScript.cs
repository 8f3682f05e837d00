/*
 * Repeatedly fades this object out, jumps it to a random child of `source`, and fades it back in.
 * Each cycle makes one jump per child, and when `loop` is set a new cycle starts after `delay`.
 */
using UnityEngine;
using System.Collections;

public class TeleportScript : MonoBehaviour {

    public GameObject source;
    public int i=0;
    public bool loop= false;
    public float delay = 1f;

    FadeInScript fade;

	void Start ()
    {
        fade = gameObject.GetComponent<FadeInScript>();
        // A `FadeInScript` is added when none exists, because every move depends on it.
        if (fade == null)
        {
           fade =  gameObject.AddComponent<FadeInScript>();
        }
       fade.fadeSpeed = 2f;
		Move ();
	}

    public void Move()
    {
        StartCoroutine(MoveToNextPoint());
    }

    IEnumerator MoveToNextPoint()
    {
        if (i < source.transform.childCount)
        {
            // The first jump waits only one fixed update; later jumps wait `delay`.
            if (i != 0)
            {
                yield return new WaitForSeconds(delay);
            }
            else 
            {
                yield return new WaitForFixedUpdate();
            }
            fade.FadeOut();
            // Waits for the fade-out to finish before moving.
            while (fade.isFading)
            {
                yield return null;
            }
            
            // `i` counts jumps rather than picking a child, so a random child can repeat.
            gameObject.transform.position = source.transform.GetChild(Random.Range(0,source.transform.childCount)).position;
            fade.FadeIn();
            i++;
            // Each jump starts a fresh coroutine for the next one. With 3 children, three jumps
            // run before the loop check.
            Move();
        }
        else if(loop)
        {
            yield return new WaitForSeconds(delay);
            i = 0;
            Move();
        }
    }
}
