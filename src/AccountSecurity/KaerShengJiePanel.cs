/*
 * Popup for the request sent when equipment sits at a level listed in DictKaerEquipRp. SetInfo
 * finds the owned instance, shows its icon and stats, and reads the type-2 upgrade row that names
 * a required item and count. SetAimThing puts that item in a trail grid and clicks it
 * automatically, which shows a compose panel when a synthesis recipe exists and an obtain panel
 * otherwise. The held count is redrawn on each DataLogic.thingHandler event until the popup is
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using Y4;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class KaerShengJiePanel : ExtendedMonoBehaviour {
	
	public KaerEquipItem2 equip2;
	public UILabel equipName , equipNum , equipProp;
	
	public UIGrid thingGrid;

	public GameObject shengJieBtn;

	private GameObject compose;
	private GameObject obtain;
	
	private DictKaerEquip dictEquip;
	private ReponseBody repData;
	private InstKaerEquip instEquip;
	
	private KaerEquipView kaerView;
	public UILabel infoLB;

	void Start () {
	    UIEventListener.Get(shengJieBtn).onClick = ClickHandler;
		shengJieBtn.transform.Find("Label").GetComponent<UILabel>().text = @_("升阶");
		infoLB.text = @_("[617277]升阶后方可继续强化");
	
		// Subscribing here and unsubscribing in OnDestroy keeps a destroyed popup off the handler
		// list.
		DataLogic.thingHandler += UpdateThing;
	}
	
	void OnDestroy()
	{
		DataLogic.thingHandler -= UpdateThing;
	}

	void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		if(obj == shengJieBtn)
		{
			Common.netRequest("82",kaerEquipJinjie,true,new string[]{instEquip.pid});
		}
	}
	
	/// <summary>
	/// On flag 1 the reply's first instance replaces the matching entry and the view refreshes;
	/// then this popup closes and the view plays the effect on its selected tile.
	/// </summary>
	void kaerEquipJinjie(ReponseBody data)
	{
		if(data.flag == 1)
		{
			for(int i=0; i<repData.instKaerEquip.Count; i++)
			{
				if(repData.instKaerEquip[i].equipId == data.instKaerEquip[0].equipId)
				{
					repData.instKaerEquip[i] = data.instKaerEquip[0];
					SetInfo(dictEquip, kaerView);
					kaerView.UpdateViewData(repData);
				}	
			}			
			UpdateThing();
			GameUiHandler.instance.RemoveToGameUi(gameObject, 0f);
			kaerView.ShowEquipEffect();
		}
	}
	
	public void SetInfo(DictKaerEquip dict, KaerEquipView view)
	{
		dictEquip = dict;
		repData = view.repData;
		kaerView = view;
		for(int i=0; i<repData.instKaerEquip.Count;i++)
		{
			if(repData.instKaerEquip[i].equipId == dict.id)
			{
				instEquip = repData.instKaerEquip[i];
			}
		}
		equip2.SetInfo(dictEquip,instEquip);
		UpdateThing();
		DictKaerEquipUpgrade upgrade = DictManager.findData<DictKaerEquipUpgrade>(new string[]{"equipTypeId", "type", "level"}, new object[]{dictEquip.equipTypeId, 2, instEquip.level})[0] as DictKaerEquipUpgrade;
		// conditionObj is the required item's id, turned into a string for the lookups.
		StartCoroutine(SetAimThing(upgrade.conditionObj + string.Empty));
	}
	
	public IEnumerator SetAimThing(string thingId)
	{
		GameObject aim = ResManager.getRes("heros/fumo/AimThingItem") as GameObject;
		GameObject ned = NGUITools.AddChild(thingGrid.gameObject,aim);

		UIEventListener.Get(ned).onClick = ItemClickHandler;
			
		ned.GetComponent<AimThingItem>().SetInfo(thingId);
		thingGrid.Reposition();
		// Waits one frame, then simulates a click so the source panel for the item appears without
		// user input.
		yield return 0;
		ItemClickHandler(ned);
	}
	
	void ItemClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		List<Transform> transList = thingGrid.GetChildList();
		// The grid acts as a trail: every child after the clicked one is removed and destroyed, so
		// clicking the first of three leaves only that one.
		int index = transList.IndexOf(obj.transform);
		List<Transform> delList = new List<Transform>();
		for (int i=index+1; i<transList.Count; i++) 
		{
			thingGrid.RemoveChild(transList[i]);
			Destroy(transList[i].gameObject);
			delList.Add(transList[i]);
		}
		
		foreach(Transform trans in delList)
		{
			if(transList.Contains(trans))
			{
				transList.Remove(trans);
			}
		}
		delList.Clear();
		
		thingGrid.Reposition();
		
		// The clicked tile hides its arrow and every remaining tile shows one.
		for (int i=0; i<transList.Count; i++) 
		{
			if(i == index)
			{
				transList[i].GetComponent<AimThingItem>().ShowArrow(false);
			}
			else
			{
				transList[i].GetComponent<AimThingItem>().ShowArrow(true);
			}
		}
		AimThingItem item = obj.GetComponent<AimThingItem>();
		StartCoroutine(SetThing(item.thing.id + ""));
		
	}
	
	public IEnumerator SetThing(string thingId)
	{
		System.Collections.ArrayList thingsy = DictManager.findData<DictThingSynthesis>(new string[]{"thingId"}, new object[]{thingId});
		// A synthesis row for the item selects the compose panel, otherwise the obtain panel; each
		// is created once when first needed and reused, and the other is hidden.
		if(thingsy.Count > 0)
		{
			if(compose == null)
			{
				compose = ResManager.getRes("MUI/hero/compose") as GameObject;
				compose = NGUITools.AddChild(gameObject, compose);
				compose.transform.localPosition = new Vector3(-15.68f,8.02f,0);
			}			
			compose.SetActive(true);	
			if(obtain != null)
				obtain.SetActive(false);
			compose.GetComponent<ComposeHandler>().SetInfo(thingId, 1);
		}
		else
		{
			if(obtain == null)
			{
				obtain = ResManager.getRes("MUI/hero/obtain") as GameObject;
				obtain = NGUITools.AddChild(gameObject, obtain);
				obtain.transform.localPosition = new Vector3(-15.68f,8.02f,0);
			}			
			obtain.SetActive(true);
			if(compose != null)
				compose.SetActive(false);
			obtain.GetComponent<ObtainHandler>().SetInfo(thingId);
			
		}
		yield return 0;
	}
	
	public void UpdateThing()
	{
		// The event may fire after this popup is hidden or torn down, so the redraw is skipped
		// then.
		if(gameObject == null || !gameObject.activeSelf)
			return;
		DictKaerEquipUpgrade upgrade = DictManager.findData<DictKaerEquipUpgrade>(new string[]{"equipTypeId", "type", "level"}, new object[]{dictEquip.equipTypeId, 2, instEquip.level})[0] as DictKaerEquipUpgrade;
		string str = KaerLogic.GetKaerEquipAddProp(dictEquip, instEquip);
		equipProp.text = "" + str;
		equipName.text = "" + dictEquip.name;
		
		Y4.InstPlayerThing thing = DataLogic.getThingById(upgrade.conditionObj+string.Empty);
		equipNum.text = (thing == null)?"0/"+upgrade.conditionValue:thing.num+"/"+upgrade.conditionValue;

		// The held count is coloured by whether it meets the requirement, so needing 5 with 3 held
		// shows "[FF0000]3[-]/5"; no record counts as 0.
		if(thing == null)
		{
			equipNum.text = GetColor("0", "FF0000") +"/"+upgrade.conditionValue;
		}
		else
		{
			if(float.Parse(thing.num) >= upgrade.conditionValue)
			{
				equipNum.text =  GetColor(thing.num, "61EA17") + "/" + upgrade.conditionValue;
			}
			else
			{
				equipNum.text =  GetColor(thing.num,"FF0000") + "/" + upgrade.conditionValue;
			}
		}
	}

	/// <summary>
	/// Wraps text in an NGUI colour tag; [-] ends it.
	/// </summary>
	string GetColor(string str, string color)
    {
        return "[" + color + "]" + str + "[-]";
    }

}
