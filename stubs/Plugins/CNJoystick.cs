// Small working replacement of the CN Controls joystick: raises touch, move and lift events from the host's Horizontal/Vertical axes.
using UnityEngine;

public delegate void JoystickMoveEventHandler(Vector3 relativeVector);
public delegate void FingerTouchedEventHandler();
public delegate void FingerLiftedEventHandler();

public class CNJoystick : MonoBehaviour
{
    public event JoystickMoveEventHandler JoystickMovedEvent;
    public event FingerTouchedEventHandler FingerTouchedEvent;
    public event FingerLiftedEventHandler FingerLiftedEvent;

    bool isTouching;

    // The finger is down while either axis is off zero; the drag is the axes' values.
    void Update()
    {
        Vector3 drag = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);
        bool touching = drag.x != 0 || drag.y != 0;
        if (touching && !isTouching && FingerTouchedEvent != null)
        {
            FingerTouchedEvent();
        }
        if (touching && JoystickMovedEvent != null)
        {
            JoystickMovedEvent(drag);
        }
        if (!touching && isTouching && FingerLiftedEvent != null)
        {
            FingerLiftedEvent();
        }
        isTouching = touching;
    }
}
