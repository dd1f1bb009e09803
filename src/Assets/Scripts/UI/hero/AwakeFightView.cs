/*
 * Lists the awakening checkpoints for a hero. SetInfo clears the grid, adds one AwakeFightItem
 * copy per DictHeroAwakenCheckPoint record in dictionary order, passes each the hero and loop
 * index, then repositions the grid.
 */
using Y4;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 类描述:觉醒战斗
/// </summary>
public class AwakeFightView : MonoBehaviour {

    public AwakeFightItem item;
    public UIGrid grid;
    public UILabel infoLb;

	void Start () {
        
	}

    public void SetInfo(VoInstHero inst)
    {
        infoLb.text = "[EAE0B5]"+ inst.dictHero.name + CharConfig.Instance.awakeCopy;
        GameUiHandler.instance.RemoveGridAllChild(grid);
        
        List<DictHeroAwakenCheckPoint> checkPointList = DictManager.GetObjcetListByClass<DictHeroAwakenCheckPoint>();
        for (int i = 0; i < checkPointList.Count; i++ )
        {
            GameObject child = NGUITools.AddChild(grid.gameObject, this.item.gameObject);
            AwakeFightItem awakenItem = child.GetComponent<AwakeFightItem>();
            // The index i decides each row's background and whether it tracks checkpoint A (0) or
            // B.
            awakenItem.SetInfo(checkPointList[i], inst,i);
        }
        grid.Reposition();
    }

    // Update is called once per frame
	void Update () {
	
	}
}
