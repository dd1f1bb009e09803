/*
 * Drives the recharge screen. Start localizes the labels, wires the pay-channel buttons,
 * subscribes to the recharge callback event and sends request "118". Its reply updates the VIP
 * progress and rebuilds one RechargeItem per recharge table entry. Clicking a row stores it in
 * buyItem and opens the channel page. A channel button then stores its channel and sends request
 * "164" for that item. The reply carries an order id, which Pay turns into JSON for
 * SDKHandler.pay. Each callback event re-requests the data, and OnDestroy unsubscribes.
 */
using Y4;
using UnityEngine;
using I10NLibrary.Extensions;
using System.Collections.Generic;

public class RechargeSystem : ExtendedMonoBehaviour
{
    /// <summary>
    /// These values are written into paramPayChannel by the two channel buttons.
    /// </summary>
    public const string PayChannel_Google = "google";
    public const string PayChannel_Other = "other";

    public UITable grid;
    public GameObject itemPrefab;

    public UISprite curVipLevel;
    public UISprite nextVipLevel;
    public UILabel needMoneyLbl;
    public UILabel progressLbl;
    public UIProgressBar progressBar;
    public GameObject maxVipTipGo;
    public GameObject notMaxVipTipGo;

    public GameObject SelectPayChannelPage;
    public UIButton GooglePayButton;
    public UIButton OtherPayButton;
    public UILabel SelectPageDesc;
    public GameObject CloseBox;

    int curVip;
    DictRechagre buyItem;
    public UILabel lb_1;
    public UILabel lb_2;
    public UILabel lb_3;
    public UILabel btntxt;
    /// <summary>
    /// Set by a channel button before request "164" is sent, and read by its reply handler to
    /// choose the channel passed to Pay.
    /// </summary>
    string _currentPayChannel = string.Empty;

    void Start()
    {
        lb_1.GetComponentInChildren<UILabel>().text = _("当前");
        lb_2.GetComponentInChildren<UILabel>().text = _("再充值");
        lb_3.GetComponentInChildren<UILabel>().text = _("即可成为");
        btntxt.GetComponentInChildren<UILabel>().text = _("VIP特权");
        SelectPageDesc.text = _("第三方支付10级开启");
        GooglePayButton.transform.Find("Label").GetComponent<UILabel>().text = _("google支付");
        OtherPayButton.transform.Find("Label").GetComponent<UILabel>().text = _(" 第三方支付");
        maxVipTipGo.SetActive(false);
        // The not-max tip is moved far off-screen instead of being deactivated. ProcessVipInfo
        // moves it back to the origin when the level is below the top.
        notMaxVipTipGo.transform.localPosition = new Vector3(10000, 0, 0);

        SelectPayChannelPage.SetActive(false);

        UIEventListener.Get(GooglePayButton.gameObject).onClick = GooglePayButton_OnClick;
        UIEventListener.Get(OtherPayButton.gameObject).onClick = OtherPayButton_OnClick;
        UIEventListener.Get(CloseBox).onClick = CloseSelectPage_OnClick;

        // 注册充值后，再次请求充值信息
        EventManager.RegisterHandler(EventName.RechargeCallback, RequestRechargeInfo);

        // The argument is null because the handler never reads its event argument.
        RequestRechargeInfo(null);
    }

    void RequestRechargeInfo(CustomEvent customEvent)
    {
        Common.netRequest("118", GetRechargeInfo_Handler);
    }

    void GetRechargeInfo_Handler(ReponseBody data)
    {
        // Flag 0 leaves the display untouched. Otherwise only the first instPlayerVIP entry is
        // used.
        if (data.flag == 0)
        {
            return;
        }

        ProcessVipInfo(data.instPlayerVIP[0]);
    }

    void ProcessVipInfo(InstPlayerVIP playerVIP)
    {
        InstPlayerVIP vipInfo = playerVIP;
        curVip = int.Parse(GlobalDataManager.player.vipId);

        DictVIP dict = DictManager.getDataById<DictVIP>(curVip + "");
        int nextVipMoney = (int)dict.rechargeNum;
        // Progress is measured from the current level's threshold. Example: the current level
        // needs 100, the next needs 300 and the player has 180. That gives haveMoney 80 of
        // nextVipMoney 200, and needMoney 120.
        int haveMoney = int.Parse(vipInfo.rechargeNum) - (int)dict.rechargeNum;
        // Sprite names are one below the level. At level 5 the current sprite is "vip4" and the
        // next is "vip5".
        curVipLevel.spriteName = "vip" + (curVip - 1);
        curVipLevel.MakePixelPerfect();

        // Level "16" is treated as the top. Both values become the span between levels 15 and 16,
        // so with 5000 and 4000 the bar reads 1000/1000 and is full.
        if (GlobalDataManager.player.vipId.Equals("16"))
        {
            maxVipTipGo.SetActive(true);
            maxVipTipGo.GetComponent<UILabel>().text = I10NLibrary.Extensions.ExtendedMonoBehaviour._("[e61612]VIP等级已满[-]");
            notMaxVipTipGo.transform.localPosition = new Vector3(10000, 0, 0);
            DictVIP preDict = DictManager.getDataById<DictVIP>((curVip - 1) + "");
            haveMoney = nextVipMoney = (int)dict.rechargeNum - (int)preDict.rechargeNum;
        }
        else
        {
            maxVipTipGo.SetActive(false);
            notMaxVipTipGo.transform.localPosition = Vector3.zero;
            DictVIP nextVip = DictManager.getDataById<DictVIP>((curVip + 1) + "");
            nextVipMoney = (int)nextVip.rechargeNum - (int)dict.rechargeNum;

            int needMoney = nextVipMoney - haveMoney;
            nextVipLevel.spriteName = "vip" + (curVip);
            nextVipLevel.MakePixelPerfect();
            needMoneyLbl.text = needMoney + "";
        }

        progressLbl.text = string.Format("{0}/{1}", haveMoney, nextVipMoney);
        // Multiplying by 1.0f makes the division floating-point, so 80/200 gives 0.4 instead of 0.
        progressBar.value = haveMoney * 1.0f / nextVipMoney;

        // Old rows are cleared first, so a repeat request after a recharge does not duplicate the
        // list.
        Common.ClearChildren(grid.gameObject);

        List<DictRechagre> temp = DictManager.GetObjcetListByClass<DictRechagre>();
        foreach (DictRechagre item in temp)
        {
            GameObject go = Instantiate(itemPrefab) as GameObject;
            Common.AddChild(grid.gameObject, go);
            go.GetComponent<RechargeItem>().SetInfo(item, SelectRechargeChannel);
        }

        grid.Reposition();
    }

    void CloseSelectPage_OnClick(GameObject go)
    {
        SelectPayChannelPage.SetActive(false);
    }

    void SelectRechargeChannel(DictRechagre item)
    {
        // buyItem is read when the order request is sent and again when Pay builds the parameters.
        buyItem = item;
        SelectPayChannelPage.SetActive(true);

        if (int.Parse(GlobalDataManager.player.level) <= 10)
        {
            OtherPayButton.enabled = false;
        }
    }

    void GooglePayButton_OnClick(GameObject go)
    {
        _currentPayChannel = PayChannel_Google;
        OnRecharge(buyItem);
    }

    void OtherPayButton_OnClick(GameObject go)
    {
        _currentPayChannel = PayChannel_Other;
        OnRecharge(buyItem);
    }

    void OnRecharge(DictRechagre item)
    {
        Debug.Log("韩国开始支付平台id" + GlobalDataManager.platformId + " userid" + GlobalDataManager.player.userId);
        // Requests an order for this item, passing the platform ids. The reply goes to
        // SimulateRecharge_Handler.
        Common.netRequest("164", SimulateRecharge_Handler, true, item.id.ToString(), GlobalDataManager.platformId, GlobalDataManager.platformUserId);
    }

    void SimulateRecharge_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }

        // 得到订单编号，请求支付
        Pay(data.singleParam[0].indexOrder, _currentPayChannel);
    }

    void Pay(string orderId, string channelId)
    {
        payParameters p = new payParameters();
        var v4 = orderId;
        p.paramBillNo = v4;
        p.paramPrice = buyItem.rechargeMoney.ToString();
        p.paramBillTitle = buyItem.rechargeName;
        p.paramRoleId = GlobalDataManager.platformUserId;
        // The zone id is the part of serverKey after the first 's'. "s12" splits into ["", "12"]
        // and gives "12", while a key with no 's' leaves it empty.
        string[] spltstrs = GlobalDataManager.serverKey.Split('s');
        string zoneid = string.Empty;
        if (spltstrs.Length > 1)
        {
            zoneid = spltstrs[1];
        }
        p.paramZoneId = zoneid;
        p.paramProductOrignalPrice = buyItem.rechargeMoney + string.Empty;
        p.paramProductCount = "1";
        p.paramProductId = buyItem.id;
        p.paramNoteTwo = string.Empty;
        p.paramUserName = GlobalDataManager.player.name;
        p.paramProductDes = buyItem.description;
        p.paramUserId = GlobalDataManager.player.userId;
        p.paramRoleLevel = GlobalDataManager.player.level;
        p.paramAppId = string.Empty;
        p.paramPayChannel = channelId;

        // LitJson writes the public fields by name, so renaming a payParameters field changes the
        // JSON keys sent to the SDK. paramNoteOne is left unset here.
        var payStr = LitJson.JsonMapper.ToJson(p);
        
        print("payStr===================" + payStr);
        SDKHandler.pay(payStr);
    }

    void OnApplicationFocus()
    {
    }

    public void OnVipClick()
    {
        // This panel is removed first, and the VIP panel opens in its place.
        GameUiHandler.instance.RemoveToGameUi(gameObject);
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/vipPanel") as GameObject,0,false);
    }

    void OnDestroy()
    {
        // Matches the registration in Start, so a destroyed panel stops receiving refresh events.
        EventManager.UnRegisterHandler(EventName.RechargeCallback, RequestRechargeInfo);
    }
}


/// <summary>
/// A data carrier for payment parameters. Its field names become the JSON keys in Pay, and every
/// value is a string.
/// </summary>
public class payParameters
{
    public string paramBillNo;//必须唯一
    public string paramPrice;
    public string paramBillTitle;//订单标题
    public string paramRoleId;
    public string paramZoneId;
    public string paramProductOrignalPrice;
    public string paramProductCount;//默认1
    public string paramProductId;
    public string paramNoteOne;
    public string paramNoteTwo;
    public string paramUserName;
    public string paramProductDes;
    public string paramUserId;
    public string paramRoleLevel;
    public string paramAppId;
    public string paramPayChannel;
}
