/*
 * Picks which fuel panel to show when the popup opens. The "not filled" panel appears whenever the
 * tank is below full.
 */
using UnityEngine;

public class FuelRefillPopUp : MonoBehaviour {

    public GameObject fuelNotFilledPanel;
    public GameObject fuelFilledPanel;
	public TextMesh messageText;
    void Start () {
	
	}
	
	void Update ()
    {
	}


    public void load()
    {
        // A value below 1 means the tank is not full, while 1 or more counts as full.
        if (FuelManager.FuelPercentage < 1)
        {
            fuelNotFilledPanel.SetActive(true);
            fuelFilledPanel.SetActive(false);
            // The message is replaced only when there is enough fuel to play; otherwise it keeps
            // whatever text it already had.
            if (FuelManager.HasEnoughFuelToPlay())
            {
            	messageText.text="You have sufficient fuel to play."+System.Environment.NewLine+"You can refill it with 1000 cash"+System.Environment.NewLine+" anytime";
            }
        }
        else
        {
            fuelNotFilledPanel.SetActive(false);
            fuelFilledPanel.SetActive(true);
        }
    }
}
