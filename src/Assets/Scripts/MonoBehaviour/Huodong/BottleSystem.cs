/*
 * Fills the bottle panel. Start sets fixed label texts and the static Instance. It builds, for
 * each DictBottle, its bottle thing and key thing from the dictionary, then sends request "11".
 * The response handler gives each BottleItem its DictBottle and the player's matching bottle and
 * key entries. OnRefresh repeats the request, and OnDestroy clears the lists so a late response
 * does nothing.
 */
using System.Collections.Generic;
using I10NLibrary.Extensions;
using UnityEngine;

public class BottleSystem : ExtendedMonoBehaviour
{
		public List<BottleItem> itemList;
		List<DictBottle> bottleList;
		List<DictThing> bottleThings = new List<DictThing> ();
		List<DictThing> hammerThings = new List<DictThing> ();
		/// <summary>
		/// Four rpId values. Entry i picks the things for itemList[i], so itemList must have at
		/// most four items and bottleList at least as many.
		/// </summary>
		List<int> rpIds;
	
		public static BottleSystem Instance;
	public UILabel lb_1;
	public UILabel lb_2;
	public UILabel lb_3;
	public UILabel lb_4;
	public UILabel lb_5;
	public UILabel lb_6;
	public UILabel lb_7;
	public UILabel lb_8;
	public UILabel lb_9;
	public UILabel lb_10;
	public UILabel lb_11;
	public UILabel lb_12;
	public UILabel btnlb_1;
	public UILabel btnlb_2;
	public UILabel btnlb_3;
	public UILabel btnlb_4;

		void Start ()
		{
		lb_1.GetComponentInChildren<UILabel>().text = "砸1个".@_ ();
		lb_2.GetComponentInChildren<UILabel>().text = "砸1个".@_ ();
		lb_3.GetComponentInChildren<UILabel>().text = "砸1个".@_ ();
		lb_4.GetComponentInChildren<UILabel>().text = "砸1个".@_ ();
		btnlb_1.GetComponentInChildren<UILabel>().text = "砸10个".@_ ();
		btnlb_2.GetComponentInChildren<UILabel>().text = "砸10个".@_ ();
		btnlb_3.GetComponentInChildren<UILabel>().text = "砸10个".@_ ();
		btnlb_4.GetComponentInChildren<UILabel>().text = "砸10个".@_ ();
		lb_5.GetComponentInChildren<UILabel>().text = "罕见之瓶".@_ ();
		lb_6.GetComponentInChildren<UILabel>().text = "巧匠之瓶".@_ ();
		lb_7.GetComponentInChildren<UILabel>().text = "稀有之瓶".@_ ();
		lb_8.GetComponentInChildren<UILabel>().text = "大师之瓶".@_ ();
		lb_9.GetComponentInChildren<UILabel>().text = "神话之瓶".@_ ();
		lb_10.GetComponentInChildren<UILabel>().text = "稀世之瓶".@_ ();
		lb_11.GetComponentInChildren<UILabel>().text = "传说之瓶".@_ ();
		lb_12.GetComponentInChildren<UILabel>().text = "不朽之瓶".@_ ();
		
				Instance = this;
				rpIds = new List<int> ()
				{
						2,
						4,
						7,
						11
				};
				bottleList = DictManager.GetObjcetListByClass<DictBottle> ();
				foreach (DictBottle db in bottleList) {
						bottleThings.Add (DictManager.getDataById<DictThing> (db.thingId + ""));
						//钥匙
						hammerThings.Add (DictManager.getDataById<DictThing> (db.keyThingId + ""));
				}
			
				Common.netRequest ("11", GetBag_handler, needLoading: true);
		}

		void GetBag_handler (Y4.ReponseBody data)
		{
				// bottleList is nulled in OnDestroy, so a response arriving after the panel is
				// destroyed returns here.
				if (data.flag == 0 || bottleList == null) {
						return;
				}
				int i = 0;
				foreach (BottleItem item in itemList) {
						// A thing with this rpId must exist, since bottle.id is read below.
						DictThing bottle = bottleThings.Find ((DictThing a) => {
								return a.rpId == rpIds [i];
						});
						DictThing hammer = hammerThings.Find((a)=> a.rpId == rpIds[i]);

						// The DictBottle is taken by position in bottleList, while the things are
						// matched by rpId, so the pairing depends on both orders agreeing. The
						// lambdas read i when FindAll runs, before i++, so each item uses its own
						// index.
						item.SetInfo (bottleList [i], data.instPlayerThing.FindAll ((a) => {
								return a.thingId == bottle.id;
						}), data.instPlayerThing.FindAll ((a) => {
								return a.thingId == hammer.id;
						}));
						i++;
				}
		}

		void OnDestroy ()
		{
				bottleList = null;
				bottleThings = null;
				hammerThings = null;
				rpIds = null;
		}

	public void OnRefresh ()
	{
				// Sends the same request again, so GetBag_handler calls SetInfo on every item.
				Common.netRequest ("11", GetBag_handler, needLoading: true);
	}
}
