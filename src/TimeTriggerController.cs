/*
 * Switches a cannon on and off on a timed schedule. It sets an initial state, waits `startDelay`,
 * then toggles after each `triggerTime` entry, repeating while `loop` is set.
 */
using UnityEngine;
using System.Collections;

public class TimeTriggerController : MonoBehaviour {


	public float[] triggerTime;
	public float startDelay;
	public bool loop;
	Cannon cannon;
    public bool startTriggerOn = true;

	
	void OnEnable () 
	{
		cannon = GetComponent<Cannon>();
        
		StartCoroutine (triggerController ());
	}

	IEnumerator triggerController()
	{
        if (startTriggerOn)
        {
            if (!cannon.isTriggerOn) cannon.triggerOn();
        }
        else
        {
            cannon.triggerOff();
        }

		yield return new WaitForSeconds (startDelay);
		do 
		{
            // With times {2, 1} and the trigger starting on, the cannon turns off after 2 s and
            // back on after 1 s more.
            for (int i = 0; i < triggerTime.Length; i++)
            {

				yield return new WaitForSeconds (triggerTime[i]);
				if (cannon.isTriggerOn) 
				{
					cannon.triggerOff ();
				} 
				else
				{
					cannon.triggerOn();
				}

			}
            // Each pass ends with the trigger on, whatever the toggle count left it as.
            if (!cannon.isTriggerOn) cannon.triggerOn();

		} while (loop);
		
	
		
	
		
	}

	/// <summary>
	/// Turning the cannon off and stopping coroutines leaves it idle until the object is enabled
	/// again, which restarts the schedule.
	/// </summary>
	void OnDisable()
	{
         cannon.triggerOff();
		StopAllCoroutines ();

	}
}
