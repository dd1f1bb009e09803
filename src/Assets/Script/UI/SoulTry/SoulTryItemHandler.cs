/*
 * Fills one opponent slot of a three-slot challenge panel and starts a fight against that
 * opponent. SetInfo reads the team at its index from the response, copies the robot heroes whose
 * userId matches that team into heroList, and shows the team's level, name, fighting value, head
 * picture and reward. A click checks the remaining fight count and opens the deploy panel, handing
 * it ArrayHandler as a callback. ArrayHandler sends request "72" with this slot's condition
 * object, and on success FightResult passes heroList and two static values to the battle before
 * loading it. SetInfo must run before any click, because reData and selfIndex come only from it.
 */
using System.Collections.Generic;
using Y4;
using UnityEngine;

public class SoulTryItemHandler : MonoBehaviour
{
    public UILabel canAwardlabel;
    public UILabel fightLb;
    public UILabel levelLb;
    public UILabel nameLb;
    public UITexture texture;
    public FightThingItemHandler thing;

    /// <summary>
    /// Rebuilt from scratch on every SetInfo call and handed to BattleConst.pvpHeroItems when the
    /// fight request succeeds.
    /// </summary>
    public List<InstHero> heroList;
    private ReponseBody reData;
    private int selfIndex;

    /// <summary>
    /// Static, so every slot shares these two fields; FightResult overwrites them with the values
    /// of whichever slot last fought.
    /// </summary>
    public static string mainHeroId;
    public static string hurtNum;

    //点击
    private void OnClick()
    {
        SoundManager.clickSound();

        // soulFightTimes is kept as a string and parsed on every click; a count of zero or less
        // shows the not-enough-times message in red instead of the deploy panel.
        if (int.Parse(GlobalDataManager.playerProp.soulFightTimes) > 0)
        {
            FightThingItemHandler.isShow = false;
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
            // Only ArrayHandler is passed here, so the fight request goes out from that callback
            // and never directly from this click.
            DeploySystem.Instance.SetInfo(43, ArrayHandler, true);
        }
        else
        {
            MessageBox.ShowSingle(string.Concat("[ff0000]", CharConfig.Instance.timesNotEnough, "[-]"));
        }
    }

    public void ArrayHandler()
    {
        // Indexes condition by selfIndex with no length check, so it relies on SetInfo having
        // stored a response that has an entry for this slot.
        Common.netRequest("72", FightResult, true, reData.condition[selfIndex].conditionObj);
    }

    private void FightResult(ReponseBody data)
    {
        // Only flag 1 starts a battle; any other flag leaves the panel as it is.
        if (data.flag == 1)
        {
            BattleConst.pvpHeroItems = heroList;

            // Each length guard skips its assignment when the list is too short, so that static
            // keeps the value from an earlier fight.
            if (reData.condition.Count > selfIndex)
            {
                mainHeroId = reData.condition[selfIndex].conditionObj;
            }

            if (reData.singleParam.Count > selfIndex)
            {
                hurtNum = reData.singleParam[selfIndex].indexOrder;
            }

            BattleHandler.loadBattle(0, 43);
        }
    }

    public void SetInfo(int index, ReponseBody data)
    {
        reData = data;
        selfIndex = index;

        heroList = new List<InstHero>();

        InstPVPTeam pvpTemp = data.instPVPTeam[index];

        // Copies six fields into a new InstHero for each matching robot; for example, 15 robots of
        // which 5 share the team's userId give a heroList of those 5, in list order.
        for (int i = 0; i < data.instHeroRobot.Count; i++)
        {
            if (data.instHeroRobot[i].userId == pvpTemp.userId)
            {
                InstHero hero = new InstHero();
                hero.heroId = data.instHeroRobot[i].heroId;
                hero.star = data.instHeroRobot[i].star;
                hero.userId = data.instHeroRobot[i].userId;
                hero.level = data.instHeroRobot[i].level;
                hero.rpId = data.instHeroRobot[i].rpId;
                hero.position = data.instHeroRobot[i].position;

                heroList.Add(hero);
            }
        }


        levelLb.text = string.Concat(pvpTemp.level);
        nameLb.text = string.Concat("[EAE0B5]", pvpTemp.name);
        // teamFighting is parsed as a float and cast to int, so "1234.9" is shown as 1234.
        fightLb.text = string.Concat("[FFDE00]", CharConfig.Instance.arenaFight, " ", (int)float.Parse(pvpTemp.teamFighting));
        texture.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + pvpTemp.headPhotoId) as Texture;
        canAwardlabel.text = string.Concat("[869fa6]", CharConfig.Instance.soulTryCanReward);

        // A reward is shown only when the condition list reaches this index: type "2" is an item
        // with conditionValue as its count, type "3" is a hero with conditionValue as its level,
        // and any other type leaves thing as it was.
        if (data.condition.Count > index)
        {
            //物品
            if (data.condition[index].conditionTypeId == "2")
            {
                VoThings thingInfo = new VoThings("0");
                thingInfo.thingId = data.condition[index].conditionObj;
                thingInfo.num = data.condition[index].conditionValue;

                thing.SetInfo(thingInfo);
            }
            //英雄
            else if (data.condition[index].conditionTypeId == "3")
            {
                DictHero dictHero = DictManager.getDataById<DictHero>(data.condition[index].conditionObj);

                VoInstHero heroInfo = new VoInstHero("0");
                heroInfo.heroId = data.condition[index].conditionObj;
                heroInfo.level = data.condition[index].conditionValue;

                thing.SetInfo(null,heroInfo);
            }
        }
    }
}
