using UnityEngine;

public class GliderPropellerRotation : MonoBehaviour {
	
	public float RotorRotationSpeed = 1000;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
			// Spins around the local up axis at RotorRotationSpeed degrees per second; at 1000
			// that is just under three turns a second.
			transform.Rotate(Vector3.up, RotorRotationSpeed*Time.deltaTime);
	}
}
