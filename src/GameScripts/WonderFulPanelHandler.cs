/*
 * Shows three tabs of paid offers. SetInfo picks a tab, fills the title, description and price
 * from that tab's table rows, highlights the tab and asks the server for the purchase state.
 * State_Handler turns that state into the buy button, the get button or a "got" label. Buying and
 * claiming send the tab's own request and, on success, call SetInfo again so the state is fetched
 * anew. Buy and get clicks read the id arrays with index, so SetInfo must have run before either
 * click.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

/// <summary>
/// 精彩活动面板 (MUI/huodong/wonderfulActivePanel): 0 魔契之手, 1 魔之契约, 2 月卡;
/// 打开协议的 singleParam[0] 为状态: 0 未购买, 1 已购买可领取, 2 今日已领取
/// </summary>
public class WonderFulPanelHandler : ExtendedMonoBehaviour
{
    public GameObject[] tabBtns;
    public UILabel titleLbl;
    public UILabel descLbl;
    public UILabel priceLbl;
    public UILabel stateLbl;
    public GameObject buyBtn;
    public GameObject getBtn;
    public GameObject closeBtn;

    /// <summary>
    /// Each array has one entry per tab, in tab order, so one index picks the open, buy and get
    /// requests of the same tab.
    /// </summary>
    static readonly string[] openIds = { "151", "154", "157" };
    static readonly string[] buyIds = { "149", "152", "155" };
    static readonly string[] getIds = { "150", "153", "156" };

    private int index = -1;

    void Start()
    {
        buyBtn.GetComponentInChildren<UILabel>().text = _("购买");
        getBtn.GetComponentInChildren<UILabel>().text = _("领取");
        UIEventListener.Get(buyBtn).onClick = BuyClick;
        UIEventListener.Get(getBtn).onClick = GetClick;
        UIEventListener.Get(closeBtn).onClick = CloseClick;
        for (int i = 0; i < tabBtns.Length; i++)
        {
            UIEventListener.Get(tabBtns[i]).onClick = TabClick;
        }
    }

    /// <param name="type">0 魔契之手, 1 魔之契约, 2 月卡</param>
    public void SetInfo(int type)
    {
        // Out-of-range tabs are pulled in: 5 becomes 2, and -1 (TabClick on a button not in
        // tabBtns) becomes 0.
        index = Mathf.Clamp(type, 0, openIds.Length - 1);
        titleLbl.text = string.Empty;
        descLbl.text = string.Empty;
        priceLbl.text = string.Empty;
        switch (index)
        {
            case 0:
                foreach (DictGoldHand hand in DictManager.GetObjcetListByClass<DictGoldHand>())
                {
                    // The title is overwritten for each row, so the last row's name stays, while
                    // the descriptions add up one line per row.
                    titleLbl.text = "[FFDE00]" + hand.name;
                    descLbl.text += "[EAE0B5]" + hand.description + "\n";
                }
                break;
            case 1:
                foreach (DictMagicBook book in DictManager.GetObjcetListByClass<DictMagicBook>())
                {
                    descLbl.text += "[EAE0B5]" + book.description + "\n";
                    priceLbl.text = book.buyConcume.ToString();
                }
                break;
            case 2:
                foreach (DictMonthCard card in DictManager.GetObjcetListByClass<DictMonthCard>())
                {
                    titleLbl.text = "[FFDE00]" + card.name;
                    descLbl.text += "[EAE0B5]" + card.description + "\n";
                    priceLbl.text = card.buyGold.ToString();
                }
                break;
        }
        for (int i = 0; i < tabBtns.Length; i++)
        {
            tabBtns[i].GetComponent<UISprite>().spriteName = i == index ? "tabSelected" : "tabNormal";
        }
        Common.netRequest(openIds[index], State_Handler);
    }

    void State_Handler(ReponseBody data)
    {
        if (data.flag != 1)
            return;
        // With no parameter the state counts as "0" (not bought), which shows the buy button. Any
        // value other than 0, 1 or 2 hides both buttons and the label.
        string state = data.singleParam.Count > 0 ? data.singleParam[0].indexOrder : "0";
        buyBtn.SetActive(state == "0");
        getBtn.SetActive(state == "1");
        stateLbl.text = state == "2" ? "[61EA17]" + CharConfig.Instance.geted : string.Empty;
        if (data.instPlayerTeam.Count > 0)
            GlobalDataManager.player = data.instPlayerTeam[0];
    }

    void TabClick(GameObject obj)
    {
        SoundManager.clickSound();
        SetInfo(System.Array.IndexOf(tabBtns, obj));
    }

    void BuyClick(GameObject obj)
    {
        SoundManager.clickSound();
        // The callback reads index when the reply arrives, so after a tab switch it refreshes the
        // tab now shown.
        Common.netRequest(buyIds[index], delegate(ReponseBody data)
        {
            if (data.flag == 1)
                SetInfo(index);
        });
    }

    void GetClick(GameObject obj)
    {
        SoundManager.clickSound();
        Common.netRequest(getIds[index], delegate(ReponseBody data)
        {
            if (data.flag != 1)
                return;
            if (data.condition.Count > 0)
                Common.ShowReward().SetInfo(data.condition);
            SetInfo(index);
        });
    }

    void CloseClick(GameObject obj)
    {
        SoundManager.clickSound();
        GameUiHandler.instance.RemoveToGameUi(gameObject);
    }
}
