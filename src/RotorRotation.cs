using UnityEngine;

public class RotorRotation : MonoBehaviour {
	
	public float RotorRotationSpeed = 1000;
	public Vector3 axis = Vector3.back;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins at RotorRotationSpeed degrees per second around a set axis, which is Vector3.back
		// by default.
		transform.Rotate(axis, RotorRotationSpeed*Time.deltaTime);
	}
}
