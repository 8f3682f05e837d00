/*
 * Base for UI screens whose appear and disappear hooks set a pause flag and time scale when
 * PauseCallbacks is attached.
 */
using UnityEngine;

public class UIManagerComponent : MonoBehaviour {
	
	public virtual void BeforeAppear(){}

	public virtual void OnAppear()
	{
		if(transform.GetComponent<PauseCallbacks>()!=null)
			{
			Constant.IsShowingPause=true;
			Time.timeScale=Constant.GAME_TIMESCALE;
			}
	}
	
	public virtual void OnDisappear()
	{
		if(transform.GetComponent<PauseCallbacks>()!=null)
		{
		Constant.IsShowingPause=false;
		}

	}
}
