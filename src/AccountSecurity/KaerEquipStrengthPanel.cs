/*
 * Popup that raises one owned equipment's level. SetInfo must run before any click: it finds the
 * instance, shows the current and next-level cards, and prices both a single step and a run up to
 * the next level listed in DictKaerEquipRp. Each button first refuses equipment already at such a
 * listed level, then checks coins and sends a request. A successful reply replaces the instance in
 * the response list, redraws this popup and the owning view, and closes the popup once the level
 * reaches 100.
 */
using UnityEngine;
using System.Collections;
using Y4;
using I10NLibrary.Extensions;

public class KaerEquipStrengthPanel : ExtendedMonoBehaviour {
	
	public KaerEquipItem1 leftItem;
	public KaerEquipItem1 rightItem;
	
	public UILabel strengthLb;
	public UILabel onekeyStrengthLb;

	public GameObject strengthBtn;
	public GameObject onekeyStrengthBtn;
	
	private DictKaerEquip dictEquip;
	private ReponseBody repData;
	private InstKaerEquip instEquip;
	
	private KaerEquipView equipView;
	
	private float normalCost;
	private float oneKeyCost;

	void Start () {
	    UIEventListener.Get(strengthBtn).onClick = ClickHandler;
	    UIEventListener.Get(onekeyStrengthBtn).onClick = ClickHandler;
		
		strengthBtn.GetComponentInChildren<UILabel>().text = @_("强化");
		onekeyStrengthBtn.GetComponentInChildren<UILabel>().text = @_("一键强化");
	}
	
	/// <summary>
	/// Reply handler for the single-step button; it acts only on flag 1 and takes the reply's first
	/// instance as the updated equipment.
	/// </summary>
	void kaerEquipLevelUp(ReponseBody data)
	{
		if(data.flag == 1)
		{
			GameObject effect = NGUITools.AddChild(leftItem.gameObject, ResManager.getRes("kaer/effect/Efc_ui_kaer_wuping_shengji") as GameObject);
			effect.AddComponent<EffectPlayOnDestroy>();
			for(int i=0; i<repData.instKaerEquip.Count; i++)
			{
				if(repData.instKaerEquip[i].equipId == data.instKaerEquip[0].equipId)
				{
					repData.instKaerEquip[i] = data.instKaerEquip[0];
					SetInfo(dictEquip, equipView);
					equipView.UpdateViewData(repData);
					// At level 100 or above there is no further step, so the popup closes itself.
					if(int.Parse(data.instKaerEquip[0].level) >= 100)
					{
						GameUiHandler.instance.RemoveToGameUi(gameObject, 0f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Same steps as kaerEquipLevelUp, used as the reply handler for the one-key request.
	/// </summary>
	void kaerEquipOnekeyLevelUp(ReponseBody data)
	{
		if(data.flag == 1)
		{
			GameObject effect = NGUITools.AddChild(leftItem.gameObject, ResManager.getRes("kaer/effect/Efc_ui_kaer_wuping_shengji") as GameObject);
			effect.AddComponent<EffectPlayOnDestroy>();
			for(int i=0; i<repData.instKaerEquip.Count; i++)
			{
				if(repData.instKaerEquip[i].equipId == data.instKaerEquip[0].equipId)
				{
					repData.instKaerEquip[i] = data.instKaerEquip[0];
					SetInfo(dictEquip, equipView);
					equipView.UpdateViewData(repData);
					if(int.Parse(data.instKaerEquip[0].level) >= 100)
					{
						GameUiHandler.instance.RemoveToGameUi(gameObject, 0f);
					}
				}
			}
		}
	}
	
	void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		// A DictKaerEquipRp row matching both rpId and level means this popup cannot proceed, so a
		// message is shown and confirming it closes the popup.
		System.Collections.ArrayList list = DictManager.findData<DictKaerEquipRp>(new string[]{"rpId", "level"}, new object[]{instEquip.rpId, instEquip.level});
		if(list.Count > 0)
		{
			MessageBox.Show(AlertResult, CharConfig.Instance.upCanStrength, string.Empty);
			return;
		}
		if(obj == strengthBtn)
		{
			// Coin is held as a string and parsed on each click; the request is blocked only when
			// the cost exceeds it.
			if(normalCost > float.Parse(GlobalDataManager.player.coin))
			{
				SystemManager.ShowWarnInfo(CharConfig.Instance.coinNotEnough1);
				return;	
			}
			Common.netRequest("80",kaerEquipLevelUp,true,new string[]{instEquip.pid});
		}
		else if(obj == onekeyStrengthBtn)
		{
			if(oneKeyCost > float.Parse(GlobalDataManager.player.coin))
			{
				SystemManager.ShowWarnInfo(CharConfig.Instance.coinNotEnough1);
				return;		
			}
			Common.netRequest("87",kaerEquipOnekeyLevelUp,true,new string[]{instEquip.pid});
		}
	}
	
	void AlertResult()
	{
		GameUiHandler.instance.RemoveToGameUi(gameObject, 0f);
	}
	
	public void SetInfo(DictKaerEquip dict, KaerEquipView view)
	{
		dictEquip = dict;
		repData = view.repData;
		equipView = view;
		for(int i=0; i<repData.instKaerEquip.Count;i++)
		{
			if(repData.instKaerEquip[i].equipId == dict.id)
			{
				instEquip = repData.instKaerEquip[i];
			}
		}

		leftItem.SetInfo(instEquip);
		// Equipment already at level 100 has no next level to preview, so the popup closes before
		// anything else is drawn.
		if(int.Parse(instEquip.level) >= 100)
		{
			GameUiHandler.instance.RemoveToGameUi(gameObject, 0f);
			return;
		}
		// Preview instance for the right card: same id and rpId with the level one higher, so "7"
		// becomes "8".
		InstKaerEquip inst = new InstKaerEquip();
		inst.equipId = instEquip.equipId;
		inst.level = (int.Parse(instEquip.level) + 1) + string.Empty;
		inst.rpId = instEquip.rpId;
		rightItem.SetInfo(inst);
		
		strengthBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.Strength;
		onekeyStrengthBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.onekeyStrength;
		
		// The single-step price is the type-1 upgrade row for this equipment type at the current
		// level; the first match is used.
		DictKaerEquipUpgrade upgrade = DictManager.findData<DictKaerEquipUpgrade>(new string[]{"equipTypeId", "type", "level"}, new object[]{dictEquip.equipTypeId, 1, instEquip.level})[0] as DictKaerEquipUpgrade;
		
		normalCost = upgrade.conditionValue;
		
		string color = string.Empty;
		if(normalCost < float.Parse(GlobalDataManager.player.coin))
		{
			color = "FFCC66";
		}else{
			color = "FF0000";
		}
		strengthLb.text = "[" + color + "]" + DataLogic.ConvertNum(normalCost);
		
		
		int endLevel = 0;
		// endLevel is the level on the first rp row for this rpId; with no row it stays 0 and the
		// loop below adds nothing.
		System.Collections.ArrayList list = DictManager.findData<DictKaerEquipRp>(new string[]{"rpId"}, new object[]{instEquip.rpId});
		if(list.Count > 0)
		{
			endLevel = (list[0] as DictKaerEquipRp).level;
		}
		
		oneKeyCost = 0;
		// Sums the per-level prices from the current level up to but not including endLevel, so
		// level 5 with endLevel 8 adds rows 5, 6 and 7.
		for(int i=int.Parse(instEquip.level); i<endLevel; i++)
		{
			
			DictKaerEquipUpgrade tempUpgrade = DictManager.findData<DictKaerEquipUpgrade>(new string[]{"equipTypeId", "type", "level"}, new object[]{dictEquip.equipTypeId, 1, i})[0] as DictKaerEquipUpgrade;
			oneKeyCost += tempUpgrade.conditionValue;
		}
		
		if(oneKeyCost < float.Parse(GlobalDataManager.player.coin))
		{
			color = "FFCC66";
		}else{
			color = "FF0000";
		}
		onekeyStrengthLb.text = "[" + color + "]" + DataLogic.ConvertNum(oneKeyCost);
	}
}
