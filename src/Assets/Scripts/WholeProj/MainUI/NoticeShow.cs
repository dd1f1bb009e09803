/*
 * Scrolls queued notices across a label. Move dequeues one notice and tweens it left by its width
 * plus originLength, then snaps it back, for three passes started 30 seconds apart. Update
 * restarts Move with the next notice whenever one is queued and no pass is moving. When the queue
 * is empty, the object hides itself.
 */
using System.Collections;
using UnityEngine;

public class NoticeShow : MonoBehaviour {

	public UILabel textLbl;

	bool moving;

	public float speed = 100;

	public int originLength = 800;

    void Awake()
    {
        Instance = this;
		originPos = textLbl.transform.localPosition;
    }

	void Start () {
		if (GlobalDataManager.NoticeList.Count == 0)
		{
			gameObject.SetActive(false);
		} else {
		StartCoroutine(Move());
		}
	}

	Vector3 targetPos;
	Vector3 originPos;

	float time;

	IEnumerator Move()
	{
		textLbl.text = GlobalDataManager.NoticeList.Dequeue();

		int dis = textLbl.width + originLength;

		targetPos = textLbl.transform.localPosition - new Vector3(dis, 0, 0);

		// Duration is distance over speed, e.g. a width of 400 plus 800 at speed 100 takes 12
		// seconds.
		time = dis / speed ;

		int i = 0;
		while (true) {
			moving = true;
			TweenPosition.Begin(textLbl.gameObject, time, targetPos);

			yield return new WaitForSeconds(time);

			textLbl.transform.localPosition = originPos;
			moving = false;

			if (i == 2)
				break;
			// Between passes moving is false, so a newly queued notice makes Update replace this
			// one.
			yield return new WaitForSeconds (30 - time);
			i++;
		}

		if (GlobalDataManager.NoticeList.Count == 0)
		{
			gameObject.SetActive(false);
		} 
	}

	void Update () {
		if (GlobalDataManager.NoticeList.Count == 0)
			return;
		if (!moving)
		{
			StopAllCoroutines();
			StartCoroutine(Move());
		}
	}

	public static NoticeShow Instance;
}
