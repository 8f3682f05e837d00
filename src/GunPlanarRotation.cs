/*
 * Swings the object's local rotation back and forth between two Euler orientations, taking
 * Rotationtime seconds per sweep and swapping the two ends after each one.
 */
using UnityEngine;

public class GunPlanarRotation : MonoBehaviour {

	public Vector3 Rotation1;
	public Vector3 Rotation2;
	private float Clock = 2f;
	private float Tick = 2f;
	public float Rotationtime;
	
	void Start()
	{
		Clock = Rotationtime;
		Tick = Rotationtime;
	}

	void Update()
	{
		transform.localRotation = Quaternion.Lerp(Quaternion.Euler(Rotation1), Quaternion.Euler(Rotation2), Tick/Clock);
		Tick += Time.deltaTime;
		if(Tick >= Clock)
		{
			Tick = 0;
			Vector3 temp = Rotation1;
			Rotation1 = Rotation2;
			Rotation2 = temp;
		}
	}
}
