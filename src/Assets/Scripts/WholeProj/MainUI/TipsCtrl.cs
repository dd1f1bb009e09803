/*
 * Shows a floating tip: Start sets the static Instance and runs move. It pops the label from zero
 * to full scale, tweens it toward tarPos2 over 0.8 seconds, then clears Instance and destroys the
 * object after one second.
 */
using System.Collections;
using UnityEngine;

public class TipsCtrl : MonoBehaviour {

	public Vector3 tarPos1;
	public Vector3 tarPos2;
	private float time = 1;

	public UILabel lbl;

	public float waitTime = 1.5f;

	public static TipsCtrl Instance;

	void Start()
	{
		Instance = this;
		StartCoroutine(move());

	}

	IEnumerator move()
	{
		TweenScale.Begin(lbl.gameObject, 0, Vector3.zero);
		yield return new WaitForSeconds(0.1f);
		TweenScale.Begin(lbl.gameObject, 0, Vector3.one);
		TweenPosition.Begin(gameObject, 0.8f, tarPos2);

		yield return new WaitForSeconds(time);
		Instance = null;
		Destroy(gameObject);
		
		yield break;
	}
}
