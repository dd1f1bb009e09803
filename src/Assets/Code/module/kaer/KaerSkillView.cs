/*
 * Fills a grid with one item per non-null Kaer skill row, yielding a frame after each so the list
 * builds over several frames. A click deselects every other item. Clicking the selected item again
 * hides the detail panel; otherwise the item is selected and the panel shown and given the
 * response data and that item's skill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KaerSkillView : MonoBehaviour {

	public UIGrid skillGrid;
	private List<KaerSkillItem> itemList = new List<KaerSkillItem>();
	private Y4.ReponseBody repData;

	public GameObject detailPanel;
	public IEnumerator SetInfo(Y4.ReponseBody data){
		repData = data;
		List<DictKaerSkill> skillList = DictManager.GetObjcetListByClass<DictKaerSkill>();
		for (int i = 0;i < skillList.Count;i++) {
			if (skillList[i] != null) {
				GameObject item = NGUITools.AddChild(skillGrid.gameObject,ResManager.getRes("kaer/skill/kaerSkillItem") as GameObject);
				KaerSkillItem itemScript = item.GetComponent<KaerSkillItem>();
				itemScript.SetInfo(skillList[i]);
				itemList.Add(itemScript);
				UIEventListener.Get(item).onClick = ClickHandler;
				skillGrid.Reposition();
				yield return 0;
			}
		}
	}
	private void ClickHandler(GameObject obj){
		SoundManager.clickSound();
		// The detail panel is created on the first click and then reused.
		if (detailPanel == null) {
			detailPanel = NGUITools.AddChild(gameObject,ResManager.getRes("kaer/skill/kaerSkillDetailPanel") as GameObject);
			detailPanel.transform.localPosition = new Vector3 (-395.3f,66.75f,0);
		}
		KaerSkillItem name = obj.GetComponent<KaerSkillItem>();
		for (int i = 0;i < itemList.Count;i++) {
			if(itemList[i] != name){
				itemList[i].Select = false;
			}else{
				if (itemList[i].Select) {
					itemList[i].Select = false;
					detailPanel.SetActive(false);
				}else{
					itemList[i].Select = true;
					detailPanel.SetActive(true);
					detailPanel.GetComponent<KaerSkillDetailPanel>().SetInfo(repData,obj.GetComponent<KaerSkillItem>().kaerSkill);
				}
			}
		}
	}
}
