/*
 * Keeps registered cannons firing while a UI button is held and releases them when it is let go,
 * enlarging the button by 1.2 as feedback. The cannons list starts empty in Awake and must be
 * filled by other code before presses have any effect.
 */
using System.Collections;
using UnityEngine;

public class FireCannonsOnButtonPress : MonoBehaviour
{
    public ArrayList cannons;

    public tk2dUIItem Button;

    private void Awake()
    {
        cannons = new ArrayList();
    }

    private void ButtonDown()
    {
        foreach (Cannon cannon in cannons) 
        {
            if(cannon.gameObject.activeSelf) 
			{
				cannon.triggerOn();
			}
        }

		Button.transform.localScale = (Vector3.one) * 1.2f;
    }

    private void ButtonUp()
    {
        foreach (Cannon cannon in cannons)
        {
            // Release turns off every cannon in the list, inactive ones included.
            cannon.triggerOff();
        }

		Button.transform.localScale = Vector3.one;
    }

    public void Up()
    {
        ButtonUp();
    }

    public void Down()
    {
        ButtonDown();
    }
}
