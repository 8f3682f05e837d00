/*
 * While Fire1 is held, spawns a Bullet at this position once more than FireDelay seconds have
 * passed since the last shot, sending it along world forward at BulletSpeed.
 */
using UnityEngine;

public class HeliShoot : MonoBehaviour {

	public Transform Bullet;
	public float FireTimer;
	public float BulletSpeed = 1000;
	public float FireDelay = 0.0741f;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		FireTimer += Time.deltaTime;
		if (Input.GetButton("Fire1") && FireTimer > FireDelay )
		{
			Transform clone;
			clone = Instantiate(Bullet, transform.position, Quaternion.identity) as Transform;
			
			clone.GetComponent<Rigidbody>().velocity = Vector3.forward*BulletSpeed;
			FireTimer = 0;
		}
	}
}
