/*
 * Animates a list of Y4.Condition rewards into a UITable. SetInfo has to run before Start, because
 * Start reads Count and the list. Start lays out placeholder copies of tempPrefab so the table
 * works out the slots. It then creates the real RewardItems hidden off-screen at zero scale and
 * alpha. Move tweens each item in turn onto its placeholder's position and then destroys the
 * placeholders.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RewardAnimation : MonoBehaviour
{

		public UITable grid;

		public GameObject itemPrefab;

		public GameObject tempPrefab;
		/// <summary>
		/// Number of slots, set by SetInfo to the list length.
		/// </summary>
		public int Count;

		public float time = 0.4f;

		public float time2 = 0.2f;

		List<GameObject> gos = new List<GameObject> ();
		List<GameObject> tempGos = new List<GameObject> ();
		List<Y4.Condition> list = new List<Y4.Condition> ();

		public virtual void SetInfo (List<Y4.Condition> list)
		{ 
				this.list = list;
				Count = list.Count;

		}

		void Start ()
		{
				Common.ClearChildren (grid.gameObject);
				for (int i = 0; i < Count; i++) {

						GameObject go = Common.Instantiate (grid.gameObject, tempPrefab, false);
						tempGos.Add (go);
				}
				grid.Reposition ();
             
                   
				for (int i = 0; i < Count; i++) {
						RewardItem item = Common.Instantiate<RewardItem> (grid.gameObject, itemPrefab, true);
						// With an empty list, items are still created for Count but are left
						// without data.
						if (list.Count > 0) {
								item.SetInfo (list [i], true);
						}

						GameObject reward = item.gameObject;
						gos.Add (reward);
						// Items start 1000 units below the table, shrunk and transparent, so they
						// stay hidden until Move.
						reward.transform.localPosition = new Vector3 (0, -1000, 0);
						reward.transform.localScale = Vector3.zero;
						ChangeAlpha (reward, 0, 0);
				}
				StartCoroutine (Move ());

		}
	
		IEnumerator Move ()
		{
				yield return new WaitForSeconds (0.05f);
				foreach (var go in gos) {
						// Sets the off-screen position again after the short delay, before any
						// tween starts.
						go.transform.localPosition = new Vector3 (0, -1000, 0);
				}
				yield return new WaitForSeconds (time);
				int i = 0;
				foreach (var go in gos) {
						// Item i flies to placeholder i. With the defaults and three items, the
						// tweens start at 0.45, 0.65 and 0.85 seconds.
						TweenPosition.Begin (go, time2, tempGos [i].transform.localPosition);
						TweenScale.Begin (go, time2, Vector3.one);
						ChangeAlpha (go, time2, 1);
						i++;
						yield return new WaitForSeconds (time2);			
				}

				// Placeholders are removed only after the last item has had its time2 wait.
				foreach (var go in tempGos) {
						Destroy (go);
				}
				tempGos.Clear ();

				Resources.UnloadUnusedAssets ();
		}

		void ChangeAlpha (GameObject go, float tim, float alpha)
		{
				UIWidget[] labels = go.GetComponentsInChildren<UIWidget> ();
				foreach (var item in labels) {
						TweenAlpha.Begin (item.gameObject, tim, alpha);
				}
		}
}
