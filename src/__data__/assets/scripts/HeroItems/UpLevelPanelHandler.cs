/*
 * Drives the hero level-up panel. SetInfo fills the name, level, description and experience bar,
 * then builds one book item for each of three fixed thing ids. Each book item's costNum counts how
 * many of that book are queued. CheckAndAddExp refuses more books once the hero's team level cap
 * would be filled. AddExp previews the resulting level through the recursive Test. When the panel
 * is destroyed, OnDestroy sends the queued books to HerosLogic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;
using I10NLibrary;

public class UpLevelPanelHandler : MonoBehaviour
{
    public UIGrid grid;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel sliderLabel;
    public UILabel introduce;
    public UISlider slider;

    public UpLevelHeroItem heroItem;
    public VoInstHero instHero;
    public List<UpLevelBookItem> bookList = new List<UpLevelBookItem>();
    public GameObject effect;
    /// <summary>
    /// newLevel is 0 until AddExp runs; after that it holds the previewed level. beforeLevel is the
    /// level last shown, used to decide when to play the level-up effect.
    /// </summary>
    int newLevel;
    int beforeLevel;

    public void SetInfo(VoInstHero inst)
    {
        this.instHero = inst;
        heroItem.SetInfo(inst);
        // A positive inner colour adds "+N" after the hero name.
        if (int.Parse(ColorManager.getRpInnerColorByRpId(instHero.rpId)) > 0)
        {
            nameLabel.text = "[" + ColorManager.getQualityColor(instHero.dictRp.rpColor + "") + "]" + instHero.dictHero.name + "+" + ColorManager.getRpInnerColorByRpId(instHero.rpId) + "[-]";
        }
        else
        {
            nameLabel.text = "[" + ColorManager.getQualityColor(instHero.dictRp.rpColor + "") + "]" + instHero.dictHero.name + "[-]";
        }
        beforeLevel = int.Parse(inst.level);
        levelLabel.text = "[61EA17]" + CharConfig.Instance.level + "  " + inst.level;
        introduce.text = "[869fa6]" + inst.dictHero.description;
        long beforeExp = 0;

        // DictHeroLevelUp.exp is a running total, so the row for level-1 is where the current
        // level starts. For level 5 with exp 1200, maxExp 1500 and a level 4 row of 1000, the bar
        // reads "200/500" and the slider is 0.4.
        if (int.Parse(inst.level) > 1)
        {
            beforeExp = (long)(DictManager.findData<DictHeroLevelUp>(new string[] { "level" }, new object[] { int.Parse(inst.level) - 1 })[0] as DictHeroLevelUp).exp;
        }
        sliderLabel.text = "[FFFFFF]" + ((long)(float.Parse(inst.exp)) - beforeExp) + "/" + ((long)(float.Parse(inst.maxExp)) - beforeExp);
        slider.value = (float.Parse(inst.exp) - beforeExp) / (float.Parse(inst.maxExp) - beforeExp);
        StartCoroutine(LoadItem());

    }
    IEnumerator LoadItem()
    {
        // Building starts one frame after SetInfo.
        yield return 0;

        string[] list = new string[] { 165 + "", 166 + "", 167 + "" };
        var tlist = grid.GetChildList();
        for (int j = 0; j < tlist.Count; j++)
        {
            tlist[j].parent = null;
            Destroy(tlist[j].gameObject);
        }
        for (int i = 0; i < list.Length; i++)
        {
            var item = NGUITools.AddChild(grid.gameObject, ResManager.getRes("MUI/hero/levelUp/bookItem") as GameObject);
            item.name = i + "item";
            var itemScript = item.GetComponent<UpLevelBookItem>();
            itemScript.SetInfo(instHero.heroId, list[i]);
            // bookList is only appended to here; CheckAndAddExp, AddExp and OnDestroy all read it.
            bookList.Add(itemScript);
        }
        grid.Reposition();
    }
    public bool CheckAndAddExp(string thingId)
    {
        // The hero level limit comes from the player's team level row.
        DictTeamLevelUp cTeamLevel = DictManager.findData<DictTeamLevelUp>(new string[] { "teamLevel" }, new object[] { GlobalDataManager.player.level })[0] as DictTeamLevelUp;
        int limitlevel = cTeamLevel.heroLevelLimit;
        // The total is current experience plus each book's conditionValue times its queued count.
        long maxExp =(long) float.Parse(instHero.exp);
        foreach (var item in bookList)
        {

            var thingEffect = DictManager.findData<DictThingEffect>(new string[] { "thingId" }, new object[] { item.dictThing.id })[0] as DictThingEffect;
            maxExp += (long)thingEffect.conditionValue * item.costNum;

        }
        int beforelevel = int.Parse(instHero.level);
        // After a preview, the check starts from the previewed level instead of the stored one.
        if (newLevel > 0)
        {
            beforelevel = newLevel;
        }
        var cLevel = DictManager.findData<DictHeroLevelUp>(new string[] { "level" }, new object[] { beforelevel })[0] as DictHeroLevelUp;



        // Above the cap, the level is clamped and the total set to that level's full threshold, so
        // the check below returns false.
        if (beforelevel > limitlevel)
        {
            beforelevel = limitlevel;
            cLevel = DictManager.findData<DictHeroLevelUp>(new string[] { "level" }, new object[] { beforelevel })[0] as DictHeroLevelUp;
            maxExp = (long)cLevel.exp;
        }

        long beforeExp = 0;
        if (beforelevel > 1)
        {
            beforeExp = (long)(DictManager.findData<DictHeroLevelUp>(new string[] { "level" }, new object[] { beforelevel - 1 })[0] as DictHeroLevelUp).exp;
        }
        // This reduces to total >= threshold of the cap level. For a cap of 30 with a threshold of
        // 9000, a total of 9100 shows the max-level message and returns false. Otherwise the
        // method returns true.
        if (beforelevel >= limitlevel && maxExp - beforeExp >= (long)(cLevel.exp - beforeExp))
        {
            MessageBox.ShowSingle(CharConfig.Instance.tomaxLevel);
            return false;
        }

        return true;
    }
    public void AddExp()
    {


        long maxExp = (long)(float.Parse(instHero.exp));
        foreach (var item in bookList)
        {

            var thingEffect = DictManager.findData<DictThingEffect>(new string[] { "thingId" }, new object[] { item.dictThing.id })[0] as DictThingEffect;
            maxExp += (long)thingEffect.conditionValue * item.costNum;

        }
        // The preview always restarts from the stored level with the full queued total.
        newLevel = int.Parse(instHero.level);

        Test(maxExp);




    }
    /// <summary>
    /// Test climbs one level per call while the total reaches newLevel's threshold. Then it clamps
    /// to the team cap and redraws the label and bar. For level 5 (threshold 1500), level 6 (2100)
    /// and a total of 1800, it moves to 6 and shows "300/600" with the slider at 0.5. Every level
    /// passed needs a DictHeroLevelUp row, or [0] throws.
    /// </summary>
    void Test(long maxExp)
    {


        var cLevel = DictManager.findData<DictHeroLevelUp>(new string[] { "level" }, new object[] { newLevel })[0] as DictHeroLevelUp;

        if (maxExp < cLevel.exp)
        {
            //判断升级，
            DictTeamLevelUp cTeamLevel = DictManager.findData<DictTeamLevelUp>(new string[] { "teamLevel" }, new object[] { GlobalDataManager.player.level })[0] as DictTeamLevelUp;
            int limitlevel = cTeamLevel.heroLevelLimit;

            if (newLevel > limitlevel)
            {
                newLevel = limitlevel;
                cLevel = DictManager.findData<DictHeroLevelUp>(new string[] { "level" }, new object[] { newLevel })[0] as DictHeroLevelUp;
                maxExp = (long)cLevel.exp;
            }

            long beforeExp = 0;
            if (newLevel > 1)
            {
                beforeExp = (long)(DictManager.findData<DictHeroLevelUp>(new string[] { "level" }, new object[] { newLevel - 1 })[0] as DictHeroLevelUp).exp;
            }

            // The effect plays only when the previewed level passes the level last shown. Updating
            // beforeLevel right after means adding more books within the same level does not
            // replay it.
            if (beforeLevel != 0 && newLevel > beforeLevel)
            {
                effect = NGUITools.AddChild(gameObject, ResManager.getRes("heros/effect/Efc_UI_yx_tb_shengji") as GameObject);
                effect.transform.localPosition = new Vector3(-294.2f, 125.53f, 0f);
                effect.AddComponent<EffectPlayOnDestroy>();
            }
            beforeLevel = newLevel;
            levelLabel.text = "[61EA17]" + CharConfig.Instance.level + "  " + newLevel;
            sliderLabel.text = "[FFFFFF]" + (maxExp - beforeExp) + "/" + (long)(cLevel.exp - beforeExp);
            slider.value = (float)(maxExp - beforeExp) / (float)(cLevel.exp - beforeExp);
            return;
        }

        newLevel++;
        Test(maxExp);
    }


    void OnDestroy()
    {
        // HerosLogic is created under the global object if no HeroLogicObj exists, so the book use
        // below has a receiver.
        var objHeroLogic = GameObject.Find("HeroLogicObj");
        if (objHeroLogic == null)
        {
            objHeroLogic = new GameObject();
            objHeroLogic.name = "HeroLogicObj";
            objHeroLogic.AddComponent<HerosLogic>();
            objHeroLogic.transform.parent = GlobalDataManager.globalGameObject.transform;
        }
        HerosLogic.expUsingList.Clear();
        for (int i = 0; i < bookList.Count; i++)
        {

            if (bookList[i].costNum > 0)
            {

                // Each queued book becomes "pid|heroId|count".
                HerosLogic.expUsingList.Add(bookList[i].instThing.pid + "|" + instHero.heroId + "|" + bookList[i].costNum);
            }
            // UseExpThing runs once, on the last pass of the loop. If bookList is empty, it is not
            // called.
            if (i == bookList.Count - 1)
            {
                HerosLogic.instance.UseExpThing();
            }
        }

        if (HerosPanelHandler.instance != null)
        {
            HerosPanelHandler.instance.ShowEffect(true);
        }
    }
}
