/*
 * Grows the object uniformly from startingScale at speed units per second until its x scale
 * reaches 1.
 */
using UnityEngine;

public class ScaleTimedShift : MonoBehaviour {


			public float startingScale = 0;
	        public float speed = 0.8f;
          

		void Start()
		{
						transform.localScale = new Vector3 (startingScale, startingScale, startingScale);
		}

        void Update()
        {
                // Growth stops at the first frame past 1, so the final scale can end slightly
                // above 1; a start at or above 1 never grows.
                if (transform.localScale.x < 1)
                {
						startingScale += speed * Time.deltaTime;
						transform.localScale = new Vector3(startingScale, startingScale, startingScale);
                }
        }
}
