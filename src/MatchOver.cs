/*
 * Fills the match-over panel from the static scores on snooker_Controller and the names on
 * snooker_Global. The higher scorer always goes in the win slot and the other in the loss slot,
 * with P1Win or P2Win matching who won. On equal scores, player 1 stays in the win slot and the
 * draw sprite is shown.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class MatchOver : MonoBehaviour {

	public Sprite P1Win;
	public Sprite P2Win;
	public Sprite draw;

	// Use this for initialization
	void Start () {
		// These child paths must exist, or Find returns null and the GetComponent call throws.
		var name1 = transform.Find("win/Name").GetComponent<Text>();
		var name2 = transform.Find("loss/Name").GetComponent<Text>();

		var score1 = transform.Find("win/Score").GetComponent<Text>();
		var score2 = transform.Find("loss/Score").GetComponent<Text>();

		var result = transform.Find("Result").GetComponent<Image>();

		if(snooker_Controller.score1 > snooker_Controller.score2){
			name1.text = snooker_Global.name1;
			name2.text = snooker_Global.name2;
			score1.text = ""+	snooker_Controller.score1;
			score2.text = ""+	snooker_Controller.score2;
			result.sprite = P1Win;
		}else if(snooker_Controller.score2 > snooker_Controller.score1){
			name1.text = snooker_Global.name2;
			name2.text = snooker_Global.name1;
			score1.text = ""+snooker_Controller.score2;
			score2.text = ""+	snooker_Controller.score1;
			result.sprite = P2Win;
		}else{
			name1.text = snooker_Global.name1;
			name2.text = snooker_Global.name2;
			score1.text = ""+snooker_Controller.score1;
			score2.text = ""+	snooker_Controller.score2;
			result.sprite = draw;
		}

	}
}
