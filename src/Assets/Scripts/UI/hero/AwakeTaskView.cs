/*
 * Lists a hero's awakening tasks. SetInfo sets the header, clears the grid, adds one AwakeTaskItem
 * per DictHeroAwakenTask row for the hero, then repositions the grid.
 */
using Y4;
using UnityEngine;
using System.Collections;

/// <summary>
/// 类描述:觉醒任务面板
/// </summary>
public class AwakeTaskView : MonoBehaviour 
{
    public UILabel infoLb; 
    public GameObject item;
    public UIGrid grid;
	void Start () 
    {
	

	}

    public void SetInfo(VoInstHero inst)
    {
        infoLb.text = "[EAE0B5]" + inst.dictHero.name + CharConfig.Instance.awakeTask;
        ArrayList arr = DictManager.findData<DictHeroAwakenTask>(new string[] { "heroId" },new object[]{inst.heroId});
        GameUiHandler.instance.RemoveGridAllChild(grid);
        for (int i = 0; i < arr.Count;i++ )
        {
            GameObject child = NGUITools.AddChild(grid.gameObject,item);
            AwakeTaskItem awaken = child.GetComponent<AwakeTaskItem>();
            // Passing i gives each row its one-based rank sprite.
            awaken.SetInfo(arr[i] as DictHeroAwakenTask,inst,i);
        }
        grid.Reposition();
    }
	

	void Update () 
    {
	
	}
}
