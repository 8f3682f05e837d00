/*
 * Wakes this object's rigidbody every frame so physics never leaves it asleep.
 */
using UnityEngine;

public class RigidBodyWakeScript : MonoBehaviour
{
  
    void Update()
    {
        gameObject.rigidbody.WakeUp();
    }
}
