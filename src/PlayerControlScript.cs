using UnityEngine;

/// <summary>
/// The player's input switch on "Root": disabling it turns off every control it lists (joystick
/// movement, fire buttons, whose held cannons are released), so the player no longer steers or
/// fires.
/// </summary>
public class PlayerControlScript : MonoBehaviour
{
    public Behaviour[] controls = new Behaviour[0];

    void OnDisable()
    {
        foreach (Behaviour control in controls)
        {
            control.enabled = false;
            if (control is FireCannonsOnButtonPress)
                ((FireCannonsOnButtonPress)control).Up();
        }
    }
}
