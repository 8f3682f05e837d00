/*
 * Spins the object continuously at per-axis speeds in degrees per second, which can be rolled once
 * at start.
 */
using UnityEngine;
using AssemblyCSharp;

public class RotatePlanet : MonoBehaviour
{

	public float xspeed= 0;
	public float yspeed = 0;
	public float zspeed = 0;
	public bool isRandom = false;
	public float randomMin = 0;
	public float randomMax = 100;

 void Start ()
 {
	 // Each axis gets its own roll in the range randomMin to randomMax, replacing the inspector
	 // speeds.
	 if (isRandom){
		xspeed = UnityEngine.Random.Range(randomMin,randomMax);
		yspeed = UnityEngine.Random.Range(randomMin,randomMax);
		zspeed = UnityEngine.Random.Range(randomMin,randomMax);
		}
 }
 void Update () {
     // Scaling by deltaTime keeps the spin rate independent of the frame rate.
     transform.Rotate(xspeed * Time.deltaTime, yspeed * Time.deltaTime, zspeed * Time.deltaTime);
 }
}
