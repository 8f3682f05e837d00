/*
 * Flies the object forward at Speed and strafes it sideways from the Horizontal input axis,
 * clamping x to plus or minus XBound. The Ground transform moves along z in steps of 100 to keep
 * it under the object.
 */
using UnityEngine;

public class HeliMovement : MonoBehaviour {

	public Transform Ground;
	public float Speed = 10;
	public float StrafingSpeed = 10;
	public float StrafeAngle = 5;
	public float XBound = 30;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate (new Vector3(0, 0, 1) * Speed * Time.deltaTime);
		transform.Translate (new Vector3(Input.GetAxis("Horizontal"), 0, 0) * Time.deltaTime * StrafingSpeed);

		if(transform.position.x > XBound)
		{
			transform.position = new Vector3(XBound, transform.position.y, transform.position.z);
		}
		
		if(transform.position.x < -1 * XBound)
		{
			transform.position = new Vector3(-1 * XBound, transform.position.y, transform.position.z);
		}

		if (Input.GetAxis ("Horizontal") == 0) 
		{
			transform.rotation = Quaternion.AngleAxis(Mathf.Lerp(transform.rotation.y, 0, 1), Vector3.up);
		}
		// Integer division rounds z to the nearest multiple of 100 for z of zero or more: z = 149
		// gives 199 / 100 * 100 = 100, and z = 150 gives 200.
		Ground.position = new Vector3 (0, 0, (int)(transform.position.z + 50)/100 * 100);
	}


	void StrafeAnim()
	{
		transform.Rotate (Vector3.up, Speed * Time.deltaTime*Input.GetAxis("Horizontal") * -1);
		if(transform.rotation.y > Mathf.Deg2Rad * StrafeAngle)
		{
			transform.rotation = Quaternion.AngleAxis(StrafeAngle, Vector3.up);
		}
		if(transform.rotation.y <  -Mathf.Deg2Rad * StrafeAngle)
		{
			transform.rotation = Quaternion.AngleAxis(-1 * StrafeAngle, Vector3.up);
		}
	}
}
