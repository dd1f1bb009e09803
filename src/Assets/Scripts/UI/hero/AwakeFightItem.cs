/*
 * Row for one awakening checkpoint. SetInfo stores the checkpoint, hero and row index, then fills
 * the name, the description, a background chosen by index and a 0/1 or 1/1 progress label. The
 * enter button opens AwakeFightPanel with those same three values.
 */
using UnityEngine;

/// <summary>
/// 类描述:觉醒战斗副本
/// </summary>
public class AwakeFightItem : MonoBehaviour {

    public UILabel nameLb;
    public UILabel rateLb;
    public UILabel introduceLb;

    public GameObject enterBtn;
    public UITexture headTexture;

    DictHeroAwakenCheckPoint dictCheck;
    VoInstHero instHero;
    int selfIndex;

	void Start () {
        UIEventListener.Get(enterBtn).onClick = ClickHandler;
	}

    void ClickHandler(GameObject obj)
    {
        AwakeFightPanel panel = GameUiHandler.instance.AddToGameUi<AwakeFightPanel>(ResManager.getRes("MUI/hero/awaken/awakeFightPanel") as GameObject, 0, true);
        panel.SetInfo(this.dictCheck,this.instHero,this.selfIndex);
    }

    public void SetInfo(DictHeroAwakenCheckPoint check ,VoInstHero hero,int index)
    {
        this.dictCheck = check;
        this.instHero = hero;
        this.selfIndex = index;
        nameLb.text = "[FFCC66]"+ check.robotName;
        introduceLb.text = "[EAE0B5]"+check.descption;
        // Index 0 uses background bg28, and every other index uses bg45.
        headTexture.mainTexture = ResManager.getRes("img/function/bg" + (index == 0 ? 28 : 45)) as Texture;

        // Progress comes only from the first awaken record. Row 0 reads checkpointAState and any
        // other row reads checkpointBState; a state of "0" shows a red 0/1. With no record, the
        // rate label is left unchanged.
        if (hero.awakenList.Count > 0)
        {
            Y4.InstHeroAwaken awakenInst = hero.awakenList[0];
            if (index == 0)
            {
                if (awakenInst.checkPointAState == "0")
                {//A关卡没有通过
                    rateLb.text = "([FF0000]" + 0 + "[-]/1)";
                }
                else
                {
                    rateLb.text = "(" + 1 + "/1)";
                }
            }
            else
            {
                rateLb.text = awakenInst.checkPointBState == "0" ? "([FF0000]" + 0 + "[-]/1)" : "(" + 1 + "/1)";
            }
        }
    }
	
	void Update () {
	
	}
}
