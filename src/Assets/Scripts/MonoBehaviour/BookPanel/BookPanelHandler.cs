/*
 * On Start, builds the left list from every DictMiJiItem, adding one item per frame, and then
 * selects the first item. Clicking a left item stores it in curObj. The right grid is then rebuilt
 * from the DictMiJiInfo rows whose itemId equals that item's id, and only the clicked item is left
 * selected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BookPanelHandler : MonoBehaviour
{

		public UIGrid leftGrid;
		public UIGrid rightGrid;

		/// <summary>
		/// The left item last clicked; another click on the same object is ignored.
		/// </summary>
		private GameObject curObj;

		void Start ()
		{
				SetInfo ();
		}


		public void SetInfo ()
		{
				StartCoroutine (LoadLeftItem ());
		}

		IEnumerator LoadLeftItem ()
		{
				List<DictMiJiItem> miJiItems = DictManager.GetObjcetListByClass<DictMiJiItem> ();
				GameObject nedObj = null;
				for (int i = 0; i < miJiItems.Count; i++) {
						GameObject obj = NGUITools.AddChild (leftGrid.gameObject, ResManager.getRes ("book/leftItem") as GameObject);
						UIEventListener.Get (obj).onClick = ItemClickHandler;
						BookLeftItem leftItem = obj.GetComponent<BookLeftItem> ();
						leftItem.SetInfo (miJiItems [i]);
						if (i == 0) {
								nedObj = obj;
						}
						leftGrid.Reposition ();

						// Yielding once per item spreads the instantiation over several frames.
						yield return 0;
				}
				// Selects the first item. With no items, nedObj stays null and LoadRightItem finds
				// no children, so nothing is shown on the right.
				ItemClickHandler (nedObj);
		}

		void ItemClickHandler (GameObject obj)
		{
				if (curObj != null && curObj == obj) {
						return;
				}
				SoundManager.clickSound ();
				curObj = obj;
				StartCoroutine (LoadRightItem ());
		}

		IEnumerator LoadRightItem ()
		{
				// Visits each left child, one per frame; the match is selected and refills the
				// cleared right grid, and every other child is deselected.
				for (int i = 0; i < leftGrid.GetChildList ().Count; i++) {
						if (leftGrid.GetChildList () [i].gameObject == curObj) {
								BookLeftItem leftItem = (leftGrid.GetChildList () [i].GetComponent (typeof(BookLeftItem))) as BookLeftItem;
								leftItem.Select = true;
								ArrayList arrayList = DictManager.findData<DictMiJiInfo> (new string[1]{"itemId"}, new object[1]{leftItem.mijiItem.id});
								GameUiHandler.instance.RemoveGridAllChild (rightGrid);
								for (int j = 0; j < arrayList.Count; j++) {
										GameObject rightObj = NGUITools.AddChild (this.rightGrid.gameObject, ResManager.getRes ("book/bookRightItem") as GameObject);
										BookRightItem rightItem = rightObj.GetComponent<BookRightItem> ();
										rightItem.SetInfo (arrayList [j] as DictMiJiInfo, j);
								}
								rightGrid.Reposition ();
						} else {
								(leftGrid.GetChildList () [i].GetComponent (typeof(BookLeftItem))).GetComponent<BookLeftItem> ().Select = false;
						}
						rightGrid.Reposition ();
						yield return 0;
				}
		}

}
