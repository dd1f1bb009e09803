/*
 * Shows one bottle type's counts and lets the player open one or up to ten bottles. SetInfo sums
 * owned bottles and key items (hammers), sets the labels and buttons, and creates a hidden effect
 * object. A click with too few hammers opens a purchase prefab, which reports back through
 * OnBuyHandler. Otherwise it sets doing, sends request "165" and plays a short effect. A
 * successful response lowers both counts, and half a second later clears doing and opens the
 * reward panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;
using UnityEngine;

public class BottleItem : ExtendedMonoBehaviour
{
		public UILabel bottleLbl;
		public UILabel hammerLbl;
		public UILabel tenLbl;
		public UIButton tenBtn;
		public UIButton oneBtn;
		DictBottle bottle;
		private DictThing keyThing;
		/// <summary>
		/// Summed totals set by SetInfo, then changed locally after each successful request rather
		/// than fetched again.
		/// </summary>
		int bottleCount;
		int hammerCount;
		Action successCallback;
		int buyNum;
		int useNum;
		GameObject breakOpenEffGo;
		/// <summary>
		/// Set from sending an open request until its failure response or the end of the reward
		/// delay; OnBottleClick ignores clicks while it is true.
		/// </summary>
		bool doing;

		public void OnOneClick ()
		{
				OnBottleClick (1);
		}

		public void OnTenClick ()
		{
				// Opens at most ten: with 7 bottles this sends 7, with 15 it sends 10.
				OnBottleClick (bottleCount > 10 ? 10 : bottleCount);
		}

		void OnBottleClick (int num)
		{
				SoundManager.clickSound ();
				if (doing) {
						return;
				}
				// With too few hammers the purchase prefab opens instead, and OnBuyHandler is
				// passed so a purchase updates hammerCount.
				if (hammerCount < num) {
						GameObject systemPrefab = ResManager.getRes ("MUI/huodong/hammerBuy") as GameObject;
						GameObject topLayer = GameUiHandler.instance.AddToGameUi_res((UnityEngine.Object)systemPrefab, 0, false);
						topLayer.GetComponent<HammerBuySystem> ().SetInfo (keyThing, bottle, OnBuyHandler);
						return;
				}
				doing = true;
				useNum = num;
				Common.netRequest ("165", OpenBottle_Handler, needLoading: true, formContent: new string[] {
			bottle.id,
			num.ToString ()
		});
				// The effect starts at once, alongside the request, so it plays even if the
				// response later fails.
				StartCoroutine (ShowEffect (num));
		}

		IEnumerator ShowEffect (int num)
		{
				breakOpenEffGo.SetActive (true);
				yield return new WaitForSeconds (0.5f);
				breakOpenEffGo.SetActive (false);
		}

		void OpenBottle_Handler (Y4.ReponseBody data)
		{
				if (data.flag == 0) {
						doing = false;
						return;
				}
				bottleCount -= useNum;
				bottleLbl.text = bottleCount.ToString ();
				// Each bottle costs bottle.useKeyThingNum hammers, so opening 3 at a cost of 2
				// removes 6.
				hammerCount -= useNum * bottle.useKeyThingNum;
				hammerLbl.text = hammerCount.ToString ();
				if (bottleCount == 0) {
						tenLbl.text = "砸10个".@_ ();
						oneBtn.isEnabled = false;
						tenBtn.isEnabled = false;

				}
				StartCoroutine (ShowReward (data));
		}

		IEnumerator ShowReward (Y4.ReponseBody data)
		{
				// doing stays set through this delay, so no new open can start before the reward
				// panel appears.
				yield return new WaitForSeconds (0.5f);
				doing = false;
				var huodongMainSystem = GameUiHandler.instance.AddToGameUi<BottleRewardSystem> ((UnityEngine.Object)ResManager.getRes ("MUI/huodong/bottleReward") as GameObject, 0, false);
				huodongMainSystem.SetInfo (data.condition);
	
		}

		void OnBuyHandler (int num, Action successCallback)
		{
				this.successCallback = successCallback;
				buyNum = num;
				Common.netRequest ("166", (x) => {
						BuyBottleKey_Handler (x);
				}, needLoading: true, formContent: new string[] {
			bottle.id,
			num.ToString ()
		});
		}

		void BuyBottleKey_Handler (Y4.ReponseBody data)
		{
				if (data.flag == 0) {
						return;
				}
				GlobalDataManager.player = data.instPlayerTeam [0];
				// buyNum and successCallback are the fields stored by OnBuyHandler; a failed
				// response leaves the count unchanged and skips the callback.
				hammerCount += buyNum;
				hammerLbl.text = hammerCount.ToString ();
				if (successCallback != null) {
						successCallback ();
				}
		}

		int GetTotleCount (List<Y4.InstPlayerThing> list)
		{
				int count = 0;
				foreach (var item in list) {
						// Each num is a string; int.Parse throws on a non-numeric value, and an
						// empty list gives 0.
						count += int.Parse (item.num);
				}
				return count;
		}

		internal void SetInfo (DictBottle bottle, List<Y4.InstPlayerThing> bottleList, List<Y4.InstPlayerThing> hammerList)
		{
				bottleCount = GetTotleCount (bottleList);
				hammerCount = GetTotleCount (hammerList);
				bottleLbl.text = bottleCount.ToString ();
				hammerLbl.text = hammerCount.ToString ();
				oneBtn.isEnabled = bottleCount != 0;
				tenBtn.isEnabled = bottleCount != 0;
				// Shows 10 when there are more than ten bottles or none, otherwise the exact
				// count; 3 bottles shows 3.
				tenLbl.text = string.Format ("砸{0}个".@_ (), bottleCount > 10 ? 10 : bottleCount == 0 ? 10 : bottleCount);
				keyThing = DictManager.getDataById<DictThing> (bottle.keyThingId + "");
				this.bottle = bottle;
				if (bottleCount > 0) {
						// The effect object is created once and kept hidden; later calls reuse it.
						if (breakOpenEffGo != null) {
								return;
						}
						var go = Common.Instantiate<UIParticleDepth> (gameObject, Resources.Load ("eff/Efc_UI_diancang_zasui"), true);
						go.gameObject.SetActive (false);
						breakOpenEffGo = go.gameObject;

				}
		}

		public void OnShowTipsClick ()
		{
				SoundManager.clickSound ();
				GameObject gameObject = GameUiHandler.instance.AddToGameUi (Resources.Load ("MUI/huodong/BottleTips") as GameObject, 0, false);
				gameObject.GetComponent<BottleRewardTips> ().SetInfo (bottle);
		
		}
}
