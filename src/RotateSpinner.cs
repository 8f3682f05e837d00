/*
 * Spins the object about its z axis; a random speed falls between 0.4 and 40 degrees per second.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class RotateSpinner : MonoBehaviour
{
	public bool isRandom = false;
    public  float speed = 1;
	
	void Start ()
	{
		speed = isRandom ? UnityEngine.Random.Range(1f,100f) * 0.4f : speed;
	}
	void Update ()
	{
		transform.Rotate(0,0, speed * Time.deltaTime);
	}
}
