/*
 * UpStarItem shows a thing's icon and quality sprites derived from its rpId. UpstarPanelHandler
 * shows a thing along with where to get it and how many the player owns. With type 0 it looks up
 * the hero's first synthesis material; with type 1 the id is the thing itself. The owned count is
 * refreshed through DataLogic.thingHandler, which Start subscribes to and OnDestroy unsubscribes
 * from.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;
using I10NLibrary;

public class UpStarItem : MonoBehaviour
{
    public UISprite bg;
    public UISprite qualityFrame;
    public UISprite qualityGrain;
    public UITexture headTexture;
    public void SetInfo(DictThing thing)
    {
        Object obj = ResManager.getRes(UrlManager.ThingsUrl + thing.image);
        // The icon is replaced only when the resource loads; otherwise the previous texture stays.
        if (obj != null)
        {
            headTexture.mainTexture = obj as Texture;
        }
        bg.spriteName = "mainQualityBg" + ColorManager.getRpColorByRpId(thing.rpId + "");
        qualityFrame.spriteName = "mainQualityFrame" + ColorManager.getRpColorByRpId(thing.rpId + "");
        qualityGrain.spriteName = "mainQualityGrain" + ColorManager.getRpInnerColorByRpId(thing.rpId + "");

    }


}
public class UpstarPanelHandler : MonoBehaviour
{
    public UpStarItem item;
    public UILabel equipName;
    public UILabel equipNum;
    public UILabel equipProp;
    public UILabel equipIntroduce;
    public UILabel recommentLb;
    public UIGrid grid;

    public DictHero dictHero;
    public VoInstHero instHero;
    /// <summary>
    /// This is set by SetInfo and read by UpdateNum. Until a thing is loaded it stays unset.
    /// </summary>
    string thingId;
    int _type = 0;
    void Start()
    {
        DataLogic.thingHandler += UpdateNum;
        recommentLb.text = "[869fa6]" + CharConfig.Instance.lbName_recomment;
    }

    void OnDestroy()
    {
        if (HerosPanelHandler.instance != null)
        {
            HerosPanelHandler.instance.ShowEffect(true);
        }
        // This unsubscribe pairs with Start. Without it, the event would keep calling a destroyed
        // panel.
        DataLogic.thingHandler-=UpdateNum;
    }

    public void SetInfo(string strId, int type = 0)
    {
        _type = type;
        // With type 0, strId is a hero id. If the hero has no synthesis row, nothing loads. Any
        // type other than 0 or 1 does nothing.
        if (type == 0)
        {
            dictHero = DictManager.getDataById<DictHero>(strId);
            var dics = DictManager.findData<DictHeroSynthesisConsume>(new string[] { "heroId" }, new object[] { dictHero.id });

            if (dics.Count > 0)
            {
                thingId = ((DictHeroSynthesisConsume)dics[0]).conditionObj + "";
                equipIntroduce.text = "[869fa6]" + CharConfig.Instance.heroInfo15;
                StartCoroutine(LoadItem(thingId + ""));
            }

        }
        else if (type == 1)
        {
            thingId = strId + "";
            equipIntroduce.text = string.Empty;
            StartCoroutine(LoadItem(thingId + ""));
        }

    }
    IEnumerator LoadItem(string thingId)
    {
        // Each checkpoint reward with condition type 2 that gives this thing adds one source
        // entry.
        var rewardList = DictManager.findData<DictCheckPointReward>(new string[] { "conditionTypeId", "conditionObj" }, new object[] { 2, thingId });
        for (int i = 0; i < rewardList.Count; i++)
        {
            var obj = NGUITools.AddChild(grid.gameObject,ResManager.getRes("MUI/hero/ThingSourceItem") as GameObject);
            ThingSourceItem itemScript = obj.GetComponent<ThingSourceItem>();
            itemScript.SetInfo((DictCheckPointReward)rewardList[i]);
        }
        DictThing thing = DictManager.getDataById<DictThing>(thingId + "");


      
        item.SetInfo(thing);

        equipName.text = "[" + ColorManager.getQualityColor(thing.rpId + "") + "]" + thing.name;
        equipProp.text = "[EAE0B5]" + thing.description;
        // getWayFunctionId is comma-separated, so "3,7" adds two more entries to the same grid
        // before a single Reposition.
        string[] getWayList = (thing.getWayFunctionId + "").Split(',');
        for (int i = 0; i < getWayList.Length; i++)
        {
            var obj = NGUITools.AddChild(grid.gameObject,ResManager.getRes("MUI/hero/ThingSourceItem") as GameObject);
            ThingSourceItem itemScript = obj.GetComponent<ThingSourceItem>();
            itemScript.SetInfo(getWayList[i]);
        }

        grid.Reposition();
        UpdateNum();

        yield return 0;
    }

    public void UpdateNum()
    {

        // Thing-change events can arrive while the panel is hidden; those are ignored.
        if(this.gameObject==null||!this.gameObject.activeSelf) return;
        Y4.InstPlayerThing instThing = DataLogic.getThingById(thingId + "");
        DictThing thing = DictManager.getDataById<DictThing>(thingId + "");
        

        // If the player has no record of the thing, the count shows "0".
        this.equipNum.text=instThing==null?"0":instThing.num;

    }
}
