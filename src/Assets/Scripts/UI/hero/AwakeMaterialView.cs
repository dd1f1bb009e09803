/*
 * Fills the preset AwakeEquipItem slots with the hero's DictHeroAwaken rows in order. Its button
 * opens AwakeSourcePanel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 类描述:觉醒材料视图
/// </summary>
public class AwakeMaterialView : MonoBehaviour 
{
    public GameObject materialBtn;

    public List<AwakeEquipItem> list = new List<AwakeEquipItem>();
	void Start () 
    {
        UIEventListener.Get(materialBtn).onClick = ClickHandler;
        materialBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_getSource;
	}

    void ClickHandler(GameObject obj)
    {
        if (obj == materialBtn)
        {
            AwakeSourcePanel panel = GameUiHandler.instance.AddToGameUi<AwakeSourcePanel>(ResManager.getRes("MUI/hero/awaken/awakeSourcePanel") as GameObject, 0, false);
        }
    }

    public void SetInfo(VoInstHero inst)
    {
        // Slot i gets row i, so the list needs at least as many slots as there are rows. Slots
        // beyond the row count keep whatever they showed before.
        ArrayList arr = DictManager.findData<DictHeroAwaken>(new string[] { "heroId" },new object[]{inst.heroId});
        for(int i = 0 ; i < arr.Count ; i++)
        {
            list[i].SetInfo(arr[i] as DictHeroAwaken);
        }
    }
    
	void Update () {
	
	}
}
