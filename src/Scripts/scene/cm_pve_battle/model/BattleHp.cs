/*
 * Turns its object toward the main camera on every ninth frame.
 */
using UnityEngine;

public class BattleHp : MonoBehaviour {
	void Start (){

	}
	void Update () {
		if (Time.frameCount % 9 != 0 )
			return ; 

		this.transform.LookAt(Camera.main.gameObject.transform.position);
	}
}
