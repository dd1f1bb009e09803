/*
 * Equipment tab that builds one KaerEquip tile per static equipment entry, keeps one tile
 * selected, and shows its name and stats in a detail pane. The selected instance decides what the
 * upgrade button opens: the strength popup normally, or KaerShengJiePanel when its level is listed
 * in DictKaerEquipRp. Both popups call UpdateViewData after a successful request, which refreshes
 * the parent panel, the current tile and the detail pane.
 */
using UnityEngine;
using System.Collections;
using Y4;
using System.Collections.Generic;

public class KaerEquipView : MonoBehaviour {

	public UIGrid equipGrid;
	public UILabel introduce;
	public UILabel nameLb;

	public UILabel btnNameLb;
	
	public GameObject upBtn;
	
	public ReponseBody repData;
	
	private DictKaerEquip selectEquip;
	
	private KaerEquip curKaerEquip;
	
	private KaerPanel kaerPanel;
	
	/// <summary>
	/// 1 opens the strength popup and 2 opens KaerShengJiePanel; ShowSelelt sets the value.
	/// </summary>
	private int btnState = 1;
	
	List<KaerEquip> equipList = new List<KaerEquip>();
	
	public GameObject effect;

	void Start () {
	    UIEventListener.Get(upBtn).onClick = ClickHandler;
	}
	
	void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		if(btnState == 1)
		{
			GameObject gameObject = GameUiHandler.instance.AddToGameUi(ResManager.getRes("kaer/equip/kaerEquipStrengthPanel") as GameObject, 0, false);
			gameObject.GetComponent<KaerEquipStrengthPanel>().SetInfo(selectEquip, this);
		}
		else if(btnState == 2)
		{
			GameObject gameObject = GameUiHandler.instance.AddToGameUi(ResManager.getRes("kaer/equip/kaerShengJiePanel") as GameObject, 0, true);
			gameObject.GetComponent<KaerShengJiePanel>().SetInfo(selectEquip, this);
		}
	}
	
	/// <summary>
	/// Coroutine started by KaerPanel; it adds one tile per frame and selects the first tile once
	/// all are built.
	/// </summary>
	public IEnumerator SetInfo(ReponseBody data, KaerPanel panel)
	{
		repData = data;
		kaerPanel = panel;
		
		List<DictKaerEquip> list = DictManager.GetObjcetListByClass<DictKaerEquip>();
		for(int i=0; i<list.Count; i++)
		{
			GameObject item = NGUITools.AddChild(equipGrid.gameObject,ResManager.getRes("kaer/equip/kaerEquipItem") as GameObject);
			KaerEquip itemScript = item.GetComponent<KaerEquip>();
			itemScript.SetInfo(list[i], this);
			equipList.Add(itemScript);
			equipGrid.Reposition();

			yield return 0;
		}

		ShowSelelt(equipList[0].dictKaerEquip,equipList[0].instEquip);
	}
	
	public void ShowSelelt(DictKaerEquip equip,InstKaerEquip instEquip)
	{
		// Same test the strength popup uses: a rp row matching both rpId and level switches the
		// button to state 2.
		System.Collections.ArrayList list = DictManager.findData<DictKaerEquipRp>(new string[]{"rpId", "level"}, new object[]{instEquip.rpId, instEquip.level});
		if(list.Count > 0)
		{
			btnNameLb.text = CharConfig.Instance.shengjie;
			btnState = 2;
		}
		else
		{
			btnNameLb.text = CharConfig.Instance.strength1;
			btnState = 1;
		}
		selectEquip = equip;
		for(int i=0; i<equipList.Count; i++)
		{
			if(equipList[i].dictKaerEquip.id == equip.id)
			{
				equipList[i].selected = true;
				curKaerEquip = equipList[i];
			}else
			{
				equipList[i].selected = false;
			}
		}
		
		nameLb.text = "[" + ColorManager.getQualityColor(ColorManager.getRpColorByRpId(instEquip.rpId)) + "]" + selectEquip.name;
		
		string str = KaerLogic.GetKaerEquipAddProp(equip, instEquip);
		introduce.text =  "" + str;
		
		upBtn.SetActive(true);
		// The button is hidden for equipment at level 100 or above.
		if(int.Parse(instEquip.level) >= 100)
		{
			upBtn.SetActive(false);
		}
	}
	
	public void UpdateViewData(ReponseBody data)
	{
		repData = data;
		// The parent updates its level label and the DataLogic lists from the new data; with a tab
		// already open it does not rebuild that tab.
		kaerPanel.SetInfo(repData);
		for(int i=0; i<repData.instKaerEquip.Count; i++)
		{
			if(repData.instKaerEquip[i].equipId == curKaerEquip.dictKaerEquip.id)
			{
				curKaerEquip.SetInfo(curKaerEquip.dictKaerEquip, this);
				ShowSelelt(curKaerEquip.dictKaerEquip, repData.instKaerEquip[i]);
			}
		}
	}
	
	public void ShowEquipEffect()
	{
		GameObject effect = NGUITools.AddChild(curKaerEquip.gameObject, ResManager.getRes("kaer/effect/Efc_ui_kaer_wuping_shengjie") as GameObject);
		effect.AddComponent<EffectPlayOnDestroy>();
	}
}
