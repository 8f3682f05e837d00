/*
 * Moves this object along the world forward axis at `Speed` units per second.
 */
using UnityEngine;

public class TestParallaxMovement : MonoBehaviour {

    public float Speed = 100f;

	void Start ()
    {
        
	}
	
	void Update ()
    {

         transform.Translate(Vector3.forward * Speed * Time.deltaTime, Space.World);        
	}
}
