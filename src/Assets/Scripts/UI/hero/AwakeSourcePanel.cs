/*
 * Panel for drawing awakening materials. Start and every reply to request "193" call SetInfo,
 * which shows the price from DictRaffleConsumption for the current heroSourceTimes count. A reply
 * can open AwakeAwardView with the returned items, and it updates heroSourceTimes from its first
 * singleParam.
 */
using Y4;
using UnityEngine;
using System.Collections;

/// <summary>
/// 类描述:觉醒资源来源
/// </summary>
public class AwakeSourcePanel : MonoBehaviour 
{
    public UILabel leftTitle;
    public UIGrid leftGrid;

    public UILabel middleTitle;
    public UIGrid middleGrid;

    public UILabel rightTitle;
    public UIGrid rightGrid;

    public UILabel infoLb;
    public UILabel priceLb;
    public GameObject btn;
    public AwakeHeroItem heroItem;
	void Start ()
    {
        UIEventListener.Get(btn).onClick = ClickHandler;
        btn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_10get;
        SetInfo();
	}

    void ClickHandler(GameObject obj)
    {
        Common.netRequest("193", (body) =>
        {
            if (body.condition.Count > 0)
            {
                GameObject panel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/awaken/awakeAwardPanel") as GameObject, 0, false);
                AwakeAwardView awaken = panel.GetComponent<AwakeAwardView>();
                awaken.SetInfo(body.condition);
            }

            if (body.singleParam.Count > 0)
            {
                // indexOrder is parsed as a float and truncated to an int, so "3.0" gives 3. The
                // new count changes the price that SetInfo shows next.
                GlobalDataManager.heroSourceTimes = (int)float.Parse(body.singleParam[0].indexOrder);
            }

            SetInfo();
        }, true);
    }

    public void SetInfo()
    {
        ArrayList arr = DictManager.findData<DictRaffleConsumption>(new string[] {"number"}, new object[] { GlobalDataManager.heroSourceTimes });
        // With no row for the current count, the price label keeps its previous text.
        if(arr.Count>0)
        {
            DictRaffleConsumption consumption = arr[0] as DictRaffleConsumption;
            priceLb.text = "[FFDE00]"+"x"+consumption.conditionValue;
        }
        infoLb.text = "[EAE0B5]" + CharConfig.Instance.awakeInfo4;
    }
	
	void Update () {
	
	}
}
