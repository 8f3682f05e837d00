/*
 * Picks one of the first two children of `source` at random as this carrier's movement path.
 */
using UnityEngine;

public class SpaceCarrierScript : MonoBehaviour {

    public GameObject source;

	void Start ()
	{
        // The integer overload excludes its maximum, so `i` is 0 or 1.
        int i = Random.Range(0,2);
        gameObject.GetComponent<RandomMovement>().source = source.transform.GetChild(i).gameObject;
        // Choosing the second path makes the runway spawn from the right.
        if (i == 1)
        {
            GameObject runway = gameObject.transform.FindChild("Runway1").gameObject;
            runway.GetComponent<CarrierSpawnerScript>().setsSawnFromRight(true);
        }
	}

	void Update ()
	{

	}
}
