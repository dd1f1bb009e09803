/*
 * Runs a timed camera switch on start. The st coroutine waits time1 seconds, then swaps mainCamera
 * for senCamera and shows eff. After a further time2 seconds it hides senCamera. A zero time skips
 * its whole step.
 */
using UnityEngine;
using System.Collections;

public class KaerDemo : MonoBehaviour {
	
	public float totalTime;
	public Camera mainCamera;
	public float time1;
	public float time2;
	public Camera senCamera;
	public GameObject kaer;
	public GameObject eff;
	public float showHpTime;
	// Use this for initialization
	void Start () {
		playSkill();
	}
	
	public void playSkill()
	{
		// The coroutine is started by name, so StopCoroutine("st") can stop it. Each call starts
		// another copy.
		StartCoroutine("st");
	}
	
	IEnumerator st()
	{
		if (time1 != 0)
		{
			yield return new WaitForSeconds(time1);
			mainCamera.gameObject.SetActive(false);
			senCamera.gameObject.SetActive(true);
			eff.gameObject.SetActive(true);
		}
		
		if (time2 != 0)
		{
			yield return new WaitForSeconds(time2);
			senCamera.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
