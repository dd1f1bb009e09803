/*
 * One row of the book's right list: SetInfo keeps a DictMiJiInfo and shows its coloured name and
 * description, and the enter button opens the function given by its functionId.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class BookRightItem : MonoBehaviour
{

		public GameObject bg;
		public GameObject enterBtn;
		public UILabel nameLb;
		public UILabel descriptLb;

		private DictMiJiInfo mijiInfo;

		public void Start ()
		{
				UIEventListener.Get (enterBtn).onClick = OpenFunctionHandler;
		}

		private void OpenFunctionHandler (GameObject obj)
		{
				SoundManager.clickSound ();
		
				// Function ids 35 and 34 open with the book panel left in place; any other id
				// destroys "bookPanel" first and then opens.
				if (mijiInfo.functionId == 35) {
						FunctionManager.open (35,null);
				}else if (mijiInfo.functionId == 34) {
				
						FunctionManager.open (34,null);
				
				} else {
				Common.Destroy ("bookPanel");
				FunctionManager.open (mijiInfo.functionId, null);
		}
		}

		public void SetInfo (DictMiJiInfo info,int index)
		{
				mijiInfo = info;
				// The bracketed hex prefixes are NGUI colour codes that tint the label text.
				nameLb.text = "[FFDE00]" + mijiInfo.name;
				descriptLb.text = "[EAE0B5]" + mijiInfo.description;
				DictFunction dfun = DictManager.getDataById<DictFunction> (mijiInfo.functionId + "");
				enterBtn.GetComponentInChildren<UILabel> ().text = CharConfig.Instance.enter;
		}
}
