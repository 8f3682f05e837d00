/*
 * Shows the sum of the normal score and the boss score, refreshed every frame.
 */
using UnityEngine;

public class SurvivalScoreScript : MonoBehaviour {

    TextMesh txt;

	
	void Start () {
        txt = GetComponent<TextMesh>();
	}

	void Update () {
        txt.text = ""+(Constant.getScore() + Constant.getBossScore());
	}
}
