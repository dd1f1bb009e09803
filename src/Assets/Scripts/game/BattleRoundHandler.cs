/*
 * Shows a round banner: it sets the round sprite to "round_" plus the round number, then tweens
 * the sprite and its background to the local origin over one second.
 */
using UnityEngine;

public class BattleRoundHandler : MonoBehaviour {

	private GameObject roundBg;
	private GameObject round;
	
	void Start () {
	}
	
	public void setInfo(int roundNum) {
		roundBg = this.transform.Find("roundBg").gameObject;
		round = this.transform.Find("round").gameObject;
		round.GetComponent<UISprite>().spriteName = "round_" + roundNum;
		
		iTween.MoveTo(roundBg, iTween.Hash("position", new Vector3(0, 0, 0), "time", 1f,"isLocal",true));
		iTween.MoveTo(round, iTween.Hash("position", new Vector3(0, 0, 0), "time", 1f,"isLocal",true));
	}
}
