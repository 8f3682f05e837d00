/*
 * On launch, fills fuel on the very first run, then logs flow events and loads the Menus scene.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour 
{
   
    public FuelManager _FuelManager;
	void Start () {


        Input.multiTouchEnabled = true; 

        
        bool isFirstLaunch = PlayerPreferenceManager.GetIsFirstLaunch();

        // The flag is cleared right after filling, so the fill happens only once per install.
        if (isFirstLaunch)
        {
			_FuelManager.FillFuelInstanceBased();
            PlayerPreferenceManager.SetIsFirstLaunch(false);
        }
		
		AdManager.ShowPHContent("game_launch");
		// Caps the frame rate at 60 fps.
		Application.targetFrameRate = 60;
		
		// The tutorial flow gets a splash event only until the gameplay tutorial has been
		// completed.
		if(!PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial())
		{
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow,"Splash");
			
		}
		
	
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Splash");
		
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"MainScreen");
		
		
        Application.LoadLevel("Menus");
	}
	
	void Update () {
	
	}


}
