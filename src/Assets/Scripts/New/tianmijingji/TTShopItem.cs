/*
 * One entry in the ladder shop. SetInfo takes a shop record and looks up its thing and quality to
 * set the icon, frame and name. It reads prices from DictShopThingPrice: object 2 is the coin
 * label and object 14 is the ladder-point cost kept in buyCost. It then applies the limits: type 3
 * is a purchase cap with remaining count and sold-out state, and type 7 is a required tier. A buy
 * click checks the ladder-point balance locally and sends request "14". BuyResult then raises the
 * local purchase count, asks the TTShopHandler three parents up to refresh, and updates the
 * remaining count.
 */
using UnityEngine;
using System.Collections;
using Y4;

public class TTShopItem : MonoBehaviour
{

    /// <summary>
    /// 物品背景
    /// </summary>
    public UISprite bg;
    /// <summary>
    /// 物品外框
    /// </summary>
    public UISprite qualityFrame;
    /// <summary>
    /// 道具图片
    /// </summary>
    public UITexture headTex;
    /// <summary>
    /// 数量
    /// </summary>
    public UILabel numLb;
    /// <summary>
    /// 名称
    /// </summary>
    public UILabel nameLb;
    /// <summary>
    /// 描述
    /// </summary>
    public UILabel descriptLb;

    public GameObject recomment;

    /// <summary>
    /// 金币图标
    /// </summary>
    public UISprite coinIcon;
    /// <summary>
    /// 金币文本
    /// </summary>
    public UILabel costCoinLabel;
    public UISprite ttMoneyIcon;
    public UILabel costTTMoneyLabel;

    public GameObject buyBtn;
    public GameObject sellOutBg;
    public GameObject sellOutLb;
    public UILabel zuType;
    public UILabel leftTimeLb;


    /// <summary>
    /// Record from the last SetInfo; its isSale string is used as the purchase count and BuyResult
    /// changes it in place.
    /// </summary>
    private InstPlayerShop instPlayerShop;

    /// <summary>
    /// Ladder-point price, set only by a price row with conditionObj 14; without one it stays 0, so
    /// the local balance check passes for any non-negative balance.
    /// </summary>
    private int buyCost = 0;
    /// <summary>
    /// Set only when a type 3 cap exists; while null, BuyResult leaves the sold-out state and
    /// remaining count alone.
    /// </summary>
    private DictShopThingLimit limit;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buyBtn).onClick = BuyHandler;
        sellOutLb.GetComponent<UILabel>().text = CharConfig.Instance.lbName_sellOut;
        buyBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.buy;
    }

    void BuyHandler(GameObject obj)
    {
        SoundManager.clickSound();
        // ladderPoint is stored as a string and parsed on each click; when it is too low the
        // warning is shown and no request is sent.
        if (int.Parse(GlobalDataManager.playerProp.ladderPoint) >= buyCost)
        {
            NetHandler handler = new GameObject().AddComponent<NetHandler>();
            handler.isShowLoading = true;
            handler.request("14", instPlayerShop.pid);
            handler.handler += BuyResult;
        }
        else
        {
            SystemManager.ShowWarnInfo(CharConfig.Instance.ttScoreNotEnough);
            return;
        }
    }
    public void BuyResult(ReponseBody data)
    {
        if (data.flag == 1)
        {
            // The count is raised locally, so "1" becomes "2", instead of being read back from the
            // response.
            instPlayerShop.isSale = (int.Parse(instPlayerShop.isSale) + 1).ToString();
            // Relies on the TTShopHandler sitting exactly three parents up; moving this item in
            // the hierarchy breaks the lookup.
            transform.parent.parent.parent.GetComponent<TTShopHandler>().UpdateView();
            if (limit != null)
            {
                // With a cap of 3, a count that reaches 3 shows sold-out and 0 remaining; a count
                // of 2 shows 3 - 2 = 1 remaining.
                if (float.Parse(instPlayerShop.isSale) >= limit.shopLimitValue)
                {
                    sellOutLb.SetActive(true); 
                    buyBtn.SetActive(false);
                    sellOutBg.SetActive(true);
                    leftTimeLb.text = CharConfig.Instance.ttLeftExchangeTime + 0;
                }
                else
                {
                    leftTimeLb.text = CharConfig.Instance.ttLeftExchangeTime + ((int)limit.shopLimitValue - int.Parse(instPlayerShop.isSale));
                }
            }
            
        }
    }

    public void SetInfo(InstPlayerShop item)
    {
        instPlayerShop = item;
        DictShopThing dict = DictManager.getDataById<DictShopThing>(item.shopThingId);

        DictThing thingVo = DictManager.getDataById<DictThing>(dict.thingId + "");
        DictRp dictRp = DictManager.getDataById<DictRp>(thingVo.rpId + "");
        headTex.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + thingVo.image) as Texture;

        if (dictRp != null)
        {
            // Frame and background sprites take the rpColor as a suffix; without a DictRp they
            // keep their current sprites.
            qualityFrame.spriteName = "mainQualityFrame" + dictRp.rpColor;
            bg.spriteName = "mainQualityBg" + dictRp.rpColor;
        }
        // Both price icons start hidden, and only the price kinds that exist for this item turn
        // one back on.
        coinIcon.gameObject.SetActive(false);
        ttMoneyIcon.gameObject.SetActive(false);
        ArrayList obj = DictManager.findData<DictShopThingPrice>(new string[] { "shopThingId" }, new object[] { dict.id });
        foreach (DictShopThingPrice vo in obj)
        {
            if (vo.conditionObj == 2)
            {
                costCoinLabel.text = "[FFDE00]" + (vo.conditionValue);
                coinIcon.gameObject.SetActive(true);
            }
            else if (vo.conditionObj == 14)
            {
                buyCost = (int)vo.conditionValue;
                costTTMoneyLabel.text = "[FFDE00]" + (vo.conditionValue);
                ttMoneyIcon.gameObject.SetActive(true);
            }
        }
        // Sold-out markers are reset here and turned on again only by a cap that is already
        // reached.
        recomment.SetActive(false);
        numLb.text = dict.num + "";
        nameLb.text = "[" + ColorManager.getQualityColor(ColorManager.getRpColorByRpId(thingVo.rpId + "")) + "]" + thingVo.name;
        descriptLb.text = "[EAE0B5]" + thingVo.description;
        sellOutBg.SetActive(false);
        sellOutLb.SetActive(false);
        ArrayList list = DictManager.findData<DictShopThingLimit>(new string[] { "shopThingId" }, new object[] { item.shopThingId });
        for (int i = 0; i < list.Count; i++)
        {
            DictShopThingLimit limitVo = list[i] as DictShopThingLimit;
            if (limitVo.shopLimitTypeId == 3)//限购
            {
                // Remaining = cap - sold, so a cap of 5 with isSale "2" shows 3.
                leftTimeLb.text = CharConfig.Instance.ttLeftExchangeTime + ((int)limitVo.shopLimitValue - int.Parse(item.isSale));
                limit = limitVo;
                // Compared as strings, so isSale must equal the cap's text form; a cap of 5 gives
                // "5".
                if (item.isSale == limitVo.shopLimitValue + "")
                {
                    sellOutLb.SetActive(true); 
                    buyBtn.SetActive(false);
                    sellOutBg.SetActive(true);
                }
            }
            else if (limitVo.shopLimitTypeId == 7)//排名限制
            {
                // A type 7 value is a DictLadderRank id, and its name is shown in zuType as the
                // required tier.
                DictLadderRank name = DictManager.getDataById<DictLadderRank>(limitVo.shopLimitValue + "");
                zuType.text = name.name;
                // The player's tier comes from the first ladder entry in TTEnterHandler.repData.
                // If its id is below the required id, the buy button's collider is turned off and
                // its sprite is swapped.
                if (int.Parse(TTEnterHandler.repData.instLadder[0].nowRankId) < int.Parse(name.id))
                {
                    buyBtn.GetComponent<BoxCollider>().enabled = false;
                    buyBtn.GetComponent<UISprite>().spriteName = "mainBlackBtn1";
                }
            }
        }
    }
}
