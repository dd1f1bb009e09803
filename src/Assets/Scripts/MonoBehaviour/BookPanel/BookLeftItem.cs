/*
 * Shows one entry of the book's left list: SetInfo binds a DictMiJiItem, sets its name label and
 * icon, and Select swaps the highlight and cell background.
 */
using UnityEngine;

public class BookLeftItem : MonoBehaviour
{

		public UISprite iconSp;
		public UILabel labelName;
		public UISprite cellSp;
		public UISprite selectSp;
		public DictMiJiItem mijiItem;

		private bool _select;

		public void SetInfo (DictMiJiItem dictMiji)
		{
				mijiItem = dictMiji;
				labelName.text = mijiItem.name;
				Select = false;
				string[] spriteNames = new string[8]{
			"zuanshi",
			"coin",
			"exp",
			"equip",
			"physcial",
			"hero",
			"hunyu",
			"kaer"
		};
				// The id is read as a 1-based index, so id "1" gets the first sprite; a
				// non-numeric id or one outside 1 to 8 throws here.
				iconSp.spriteName = spriteNames [int.Parse (mijiItem.id) - 1];
		}

		public bool Select {
				get {
						return _select;
				}
				set {
						_select = value;
						selectSp.gameObject.SetActive (_select);
						cellSp.spriteName = _select ? "zjbk" : "cellBg";
				}
		}
}
