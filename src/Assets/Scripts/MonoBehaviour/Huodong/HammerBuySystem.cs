/*
 * Quantity picker for a purchase. SetInfo sets the count to 1, the cap to 99 and the unit price
 * from bottle.oneKeyGoldNum. The plus and minus buttons keep the count within 1 to 99. The price
 * and count labels are recomputed from the slider in OnValueChange. Buy passes the count, plus a
 * callback that closes the panel, to the stored handler.
 */
using UnityEngine;
using System;
using I10NLibrary.Extensions;

public class HammerBuySystem : ExtendedMonoBehaviour
{
		public RewardItem item;
		public UILabel priceLbl;

		public UISlider slider;

		public UILabel countLbl;
		int num;
		int totalNum;
		Action<int, Action> OnBuyHandler;
		int unit;
	public UILabel goodsnum;
	public UILabel price;
	public UILabel btnbuy;

		void Start ()
		{
		goodsnum.GetComponentInChildren<UILabel>().text = "数量".@_ ();
		price.GetComponentInChildren<UILabel>().text = "价格".@_ ();
		btnbuy.GetComponentInChildren<UILabel>().text = "购买".@_ ();
				
				
		}

		public void OnBuyClick ()
		{
				SoundManager.clickSound ();
				// The panel closes only when the handler invokes the callback.
				OnBuyHandler (num, () => {
						GameUiHandler.instance.RemoveToGameUi (gameObject);
				});
		}

		public void OnAddClick ()
		{
				SoundManager.clickSound ();
				// Change only moves the slider; the labels are updated in OnValueChange.
				num = num >= totalNum ? totalNum : num + 1;
				Change (num);
		}

		public void OnSubClick ()
		{
				SoundManager.clickSound ();
				num = num <= 1 ? 1 : num - 1;
				Change (num);
		}

		public void SetInfo (DictThing thing, DictBottle bottle, Action<int, System.Action> onBuyHandler)
		{
				OnBuyHandler = onBuyHandler;
				this.num = 1;
				this.totalNum = 99;
				unit = bottle.oneKeyGoldNum;
				Change (num);
				item.SetInfo (thing);
		}

		public void OnValueChange ()
		{
				// Example: slider 0.5 with a cap of 99 gives ceil(49.5) = 50, shown at 50 times
				// unit; slider 0 gives 0, which is raised to 1.
				num = Mathf.CeilToInt (slider.value * totalNum);
				if (num == 0) {
						num = 1;
				}
				priceLbl.text = (num * unit) + "";
				countLbl.text = num.ToString ();
		}

		void Change (int num)
		{
				// Multiplying by 1f avoids integer division, so a count of 1 of 99 gives about
				// 0.0101.
				slider.value = num * 1f / totalNum;
		}
}
