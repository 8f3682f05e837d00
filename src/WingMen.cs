using UnityEngine;

/// <summary>
/// The Wingmen secondary weapon: its guns fire while enabled.
/// </summary>
public class WingMen : MonoBehaviour
{
    public Cannon[] guns;

    public void Enable()
    {
        foreach(Cannon gun in guns)
        {
            gun.triggerOn();
        }
    }

    public void Disable()
    {
        foreach(Cannon gun in guns)
        {
            gun.triggerOff();
        }
    }
}
