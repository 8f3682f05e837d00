/*
 * Scores an enemy's death and keeps it inert while its death animation plays. AnimateDeath adds a
 * kill and score, and adds XP once the gameplay tutorial is done; it then untags the enemy,
 * disables its collider and hides its child cannons. OnAnimationEnded restores all three and sends
 * AnimationEnded to the object's components.
 */
using UnityEngine;
using AssemblyCSharp;

public class DeathAnimation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public virtual void AnimateDeath () {

		Scorecard.GetInstance().EnemiesKilled++;
		Scorecard.GetInstance().AddScore(GetComponent<EnemyScript>().Score);
		if(Constant.CachedHasBeenThroughGameplayTutorial)
		{
			Scorecard.GetInstance().AddXP(GetComponent<EnemyScript>().XP);
		}

		// Clearing the "enemy" tag keeps tag searches such as followFire's from finding this
		// object until OnAnimationEnded sets the tag back.
		transform.tag = "Untagged";
		collider.enabled = false;
		
		Cannon[] cannons	=	gameObject.GetComponentsInChildren<Cannon>();
		foreach(Cannon cannon in cannons)
		{
			if(cannon != null)
			{
				cannon.gameObject.SetActive(false);
			}
		}
	}
	
	protected void OnAnimationEnded(){
		collider.enabled = true;
		transform.tag = "enemy";
		
		// includeInactive must be true because the cannons were deactivated and would not be found
		// otherwise.
		Cannon[] cannons	=	gameObject.GetComponentsInChildren<Cannon>(true);
		foreach(Cannon cannon in cannons)
		{
			if(cannon != null)
			{
				cannon.gameObject.SetActive(true);
			}
		}
		gameObject.SendMessage("AnimationEnded");
	}
}
