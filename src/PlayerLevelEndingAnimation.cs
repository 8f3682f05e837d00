/*
 * Runs the player's level-ending sequence. playAnimation turns off the collider, player control
 * and cannon, saves the captured coins and starts animate. animate shrinks the thruster, flies the
 * player along the source path through an added RandomMovement, speeds up, enlarges the thruster
 * and then asks the boss to show the level-complete dialog.
 */
using UnityEngine;
using System.Collections;

public class PlayerLevelEndingAnimation : MonoBehaviour {
	public GameObject thruster;
	private BaseBossScript boss;
	public GameObject source;
	
	public void playAnimation(BaseBossScript b)
	{
		this.boss = b;
		collider.enabled = false;
		GameObject.Find ("Root").GetComponent<PlayerControlScript>().enabled = false;
		PlayerEntity pe = this.GetComponent<PlayerEntity>();
		pe.mCannon.triggerOff();
		StartCoroutine(animate());
		this.GetComponent<PlayerCollisionScript>().saveCapturedCoins();
	}
	
	IEnumerator animate()
	{
		Vector3 scale = thruster.transform.localScale;
		source.transform.GetChild(0).position = this.transform.position;
		float time = 0.2f;
		iTween.ScaleTo(this.thruster, scale/2, time);
		yield return new WaitForSeconds(0.2f);
		time=2f;
		RandomMovement ran = gameObject.AddComponent<RandomMovement> ();
		ran.source = source;
		ran.delay = 0;
		ran.time = time;
		ran.useSourceAsPath = true;
		ran.startFromFirstPoint = true;
		ran.overrideUpdateCallBack = true;
		yield return new WaitForSeconds(1);
		ran.time = 1;
		iTween.ScaleTo(this.thruster, scale*2, .2f);
		// With time at 2, this waits 0.25 s.
		yield return new WaitForSeconds(time/8);
		ran.time = time/2;
		yield return new WaitForSeconds(0.5f);
		onAnimationEnded();
	}
	
	private void onAnimationEnded()
	{
		boss.showLevelCompleteDialoge();
	}
}
