/*
 * Drives one opponent row in the arena list. SetInfo fills the rank, name, level, fighting power
 * and leader portrait from an ArenaItemInfo, and shows the portrait view. Clicking the portrait
 * swaps it for the formation slots, which are filled with hero heads. Clicking a slot swaps the
 * portrait back. The fight button checks the cooldown and remaining attempts, then opens the
 * deploy panel with ArrayHandler. ArrayHandler sends request "52", and FightResult copies the
 * opponent's team, heroes and kaer data into static BattleConst fields before loading the battle.
 * SetInfo must run before any click, because every handler reads itemInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class ArenaItemHandler : MonoBehaviour {
    public UILabel rank;
    public UILabel levelLb;
    public UILabel nameLb;
    public UILabel fightLb;
    public GameObject fightBtn;
    public UILabel fightBtn_lb;
    public UITexture head;

    // 点击队长头像，英雄立绘展开
    public GameObject headBg;
    public GameObject levelBg;

    /// <summary>
    /// The formation slots, grouped by index: 0–1 are front, 2–3 are middle, and 4 and up are back.
    /// A robot's 1-based position selects the slot, so position "3" is posList[2].
    /// </summary>
    public GameObject[] posList;
    public UILabel[] lbList;

    /// <summary>
    /// This is null until SetInfo runs. ClickHandler, ArrayHandler and FightResult dereference it
    /// without checking.
    /// </summary>
    private ArenaItemInfo itemInfo;

    void Start() {
        UIEventListener.Get(fightBtn).onClick = ClickHandler;
        UIEventListener.Get(headBg).onClick = ClickHandler;

        // Each slot gets its row label by index, so lbList must be at least as long as posList.
        for (int i = 0; i < posList.Length; i++) {
            UIEventListener.Get(posList[i]).onClick = HeroClick;
            if (i >= 4) {
                lbList[i].text = "[617277]" + CharConfig.Instance.backZ;
            } else if (i >= 2) {
                lbList[i].text = "[617277]" + CharConfig.Instance.middleZ;
            } else {
                lbList[i].text = "[617277]" + CharConfig.Instance.frontZ;
            }
        }
    }

    /// <summary>
    /// Any slot click collapses the formation view back to the portrait view, the same state
    /// SetInfo ends in.
    /// </summary>
    void HeroClick(GameObject obj) {
        for (int i = 0; i < posList.Length; i++) {
            posList[i].SetActive(false);
        }
        levelLb.gameObject.SetActive(true);
        head.gameObject.SetActive(true);
        headBg.gameObject.SetActive(true);
        levelBg.gameObject.SetActive(true);
    }

    void ClickHandler(GameObject obj) {
        SoundManager.clickSound();
        if (obj == fightBtn) {
            // A positive pvpTime means the cooldown is still running, so only a message is shown
            // and no deploy panel opens.
            if (ArenaPanelHandler.pvpTime > 0) {
                MessageBox.ShowSingle("[ff0000]" + CharConfig.Instance.timeNoOut + "[-]");
            } else {
                // pvpFightTimes is stored as a string and parsed on each click; a non-numeric
                // value throws.
                if (int.Parse(GlobalDataManager.playerProp.pvpFightTimes) > 0) {
                    GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
                    // ArrayHandler is handed to DeploySystem together with the arena function
                    // type.
                    DeploySystem.Instance.SetInfo((int)FuncType.Arena, ArrayHandler);
                } else {
                    MessageBox.ShowSingle("[ff0000]" + CharConfig.Instance.timesNotEnough + "[-]");
                }
            }
        } else {
            string img = "1";
            for (int i = 0; i < posList.Length; i++) {
                posList[i].SetActive(true);
            }
            // Only pvpHeroRobotList is drawn. If the list is empty, the slots open with whatever
            // textures they already hold.
            if (itemInfo.pvpHeroRobotList.Count > 0) {
                for (int i = 0; i < itemInfo.pvpHeroRobotList.Count; i++) {
                    InstHeroRobot robot = itemInfo.pvpHeroRobotList[i];
                    img = DictManager.getDataById<DictHero>(robot.heroId).image;
                    // The position string is converted to a zero-based index. A position outside
                    // 1..posList.Length throws.
                    posList[int.Parse(robot.position) - 1].GetComponentInChildren<UITexture>().mainTexture =
                        ResManager.getRes(UrlManager.ArenaHeroSmallHead + img) as Texture;
                    UILabel gradeLabel = posList[int.Parse(robot.position) - 1].GetComponentInChildren<UILabel>();
                    if (gradeLabel != null) {
                        gradeLabel.gameObject.SetActive(false);
                    }
                }
            }
            levelLb.gameObject.SetActive(false);
            head.gameObject.SetActive(false);
            headBg.gameObject.SetActive(false);
            levelBg.gameObject.SetActive(false);
        }
    }

    public void ArrayHandler() {
        // The request carries the opponent's userId and the rank's robot flag; FightResult
        // receives the reply.
        Common.netRequest("52", FightResult, true, itemInfo.userId, itemInfo.thisPVPRank.isRobot);
    }

    private void FightResult(Y4.ReponseBody data) {
        // Only flag 1 proceeds; any other reply leaves BattleConst untouched and loads no battle.
        if (data.flag == 1) {
            ArenaFightResultHandler.instPVPTeam = itemInfo.thisPVPTeam;//选择的玩家队长信息
            BattleConst.pvpHeroItems = itemInfo.pvpHeroList;//选择的玩家英雄信息
            BattleConst.playerPVPHeroInfo = data.playerPVPHeroInfo;

            // A robot opponent's kaer is built from its DictRobot entry. A player's kaer is
            // filtered from the arena panel's cached response.
            if (itemInfo.thisPVPRank.isRobot == "1") {
                DictRobot robotDict = DictManager.getDataById<DictRobot>(itemInfo.thisPVPTeam.robotId);
                BattleConst.instKaer = new InstKaer();
                BattleConst.instKaer.id = int.Parse(robotDict.id);
                BattleConst.instKaer.nowLevel = robotDict.kaerLevel + string.Empty;
                // The static lists are cleared before they are refilled, so data from an earlier
                // battle does not carry over.
                BattleConst.kaerElementList.RemoveRange(0, BattleConst.kaerElementList.Count);
                // Three elements are built: typeId 1 from bingLevel, typeId 2 from leiLevel and
                // typeId 3 from huoLevel.
                InstKaerElement kaerElement = new InstKaerElement();
                kaerElement.typeId = 1 + string.Empty;
                kaerElement.level = robotDict.bingLevel + string.Empty;
                BattleConst.kaerElementList.Add(kaerElement);
                kaerElement = new InstKaerElement();
                kaerElement.typeId = 2 + string.Empty;
                kaerElement.level = robotDict.leiLevel + string.Empty;
                BattleConst.kaerElementList.Add(kaerElement);
                kaerElement = new InstKaerElement();
                kaerElement.typeId = 3 + string.Empty;
                kaerElement.level = robotDict.huoLevel + string.Empty;
                BattleConst.kaerElementList.Add(kaerElement);
                BattleConst.kaerEqipList.RemoveRange(0, BattleConst.kaerEqipList.Count);
                // Every equipment row whose rpId matches the robot's kaerequipRpid is added, each
                // at the robot's single kaerequipLevel.
                List<DictKaerEquipBaseProp> dictKaerEquipBaseList = DictManager.FindData<DictKaerEquipBaseProp>(new string[] { "rpId" }, new object[] { robotDict.kaerequipRpid });
                foreach (DictKaerEquipBaseProp eachKaerEquip in dictKaerEquipBaseList) {
                    InstKaerEquip instKaerEquip = new InstKaerEquip();
                    instKaerEquip.equipId = eachKaerEquip.equipTypeId + string.Empty;
                    instKaerEquip.rpId = eachKaerEquip.rpId + string.Empty;
                    instKaerEquip.level = robotDict.kaerequipLevel + string.Empty;
                    BattleConst.kaerEqipList.Add(instKaerEquip);
                }

            } else {
                // The row must sit two levels below the object holding ArenaPanelHandler in the
                // hierarchy.
                ReponseBody localData = transform.parent.parent.GetComponent<ArenaPanelHandler>().responData;
                // If several entries match, the last one wins. If none match, BattleConst.instKaer
                // keeps its previous value.
                for (int i = 0; i < localData.instKaer.Count; i++) {
                    if (localData.instKaer[i].userId == itemInfo.thisPVPTeam.userId) {
                        BattleConst.instKaer = localData.instKaer[i];
                    }
                }
                BattleConst.kaerElementList.RemoveRange(0, BattleConst.kaerElementList.Count);
                for (int i = 0; i < localData.instKaerElement.Count; i++) {
                    if (localData.instKaerElement[i].userId == itemInfo.thisPVPTeam.userId) {
                        BattleConst.kaerElementList.Add(localData.instKaerElement[i]);
                    }
                }
                BattleConst.kaerEqipList.RemoveRange(0, BattleConst.kaerEqipList.Count);
                for (int i = 0; i < localData.instKaerEquip.Count; i++) {
                    if (localData.instKaerEquip[i].userId == itemInfo.thisPVPTeam.userId) {
                        BattleConst.kaerEqipList.Add(localData.instKaerEquip[i]);
                    }
                }

            }

            // The response is stored after all opponent fields are set, just before the battle
            // loads.
            BattleConst.reponseBody = data;

            BattleHandler.loadBattle(0, (int)FuncType.Arena);
        }
    }

    public void SetInfo(ArenaItemInfo info) {
        itemInfo = info;
        rank.text = "[EAE0B5]" + CharConfig.Instance.arenaRank + " " + info.thisPVPRank.rank;
        fightBtn_lb.text = CharConfig.Instance.btnName1;
        // With no team, the level, name, power and portrait keep whatever this row showed before.
        if (info.thisPVPTeam != null) {
            levelLb.text = info.thisPVPTeam.level + string.Empty;
            nameLb.text = "[EAE0B5]" + info.thisPVPTeam.name;

            // This checks the team's robot flag, while FightResult checks the rank's flag. For
            // robots, power is summed from pvpHeroList, which is only filled once Convert has run.
            if (itemInfo.thisPVPTeam.isRobot == "1") //玩家战斗力为伙伴战斗力之和
            {
                fightLb.text = "[FFDE00]" + CharConfig.Instance.arenaFight + HeroFightValueHandler.getFightValueByHerosRobort(info.pvpHeroList) + string.Empty;
            } else //玩家战斗力
              {
                fightLb.text = "[FFDE00]" + CharConfig.Instance.arenaFight + itemInfo.thisPVPTeam.teamFighting;
            }

            head.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + info.thisPVPTeam.headPhotoId) as Texture;
        }

        // Every SetInfo call resets the row to the portrait view with all slots hidden.
        for (int i = 0; i < posList.Length; i++) {
            posList[i].gameObject.SetActive(false);
        }
        levelLb.gameObject.SetActive(true);
        head.gameObject.SetActive(true);
        headBg.gameObject.SetActive(true);
        levelBg.gameObject.SetActive(true);
    }
}

/// <summary>
/// Holds everything one arena row needs: the rank entry, the leader team and two hero lists. The
/// robot list is converted into the InstHero list.
/// </summary>
public class ArenaItemInfo {
    public bool isRobot = false;
    public InstPlayerPVPRank thisPVPRank;
    public InstPVPTeam thisPVPTeam;
    public string userId;
    public List<InstHero> pvpHeroList = new List<InstHero>();
    public List<InstHeroRobot> pvpHeroRobotList = new List<InstHeroRobot>();

    /// <summary>
    /// Convert appends a copy of each robot hero to pvpHeroList without clearing it first, so
    /// calling it twice duplicates entries.
    /// </summary>
    public void Convert() {
        for (int i = 0; i < pvpHeroRobotList.Count; i++) {
            InstHero hero = new InstHero();
            setValueToObj(pvpHeroRobotList[i], hero);
            pvpHeroList.Add(hero);
        }
    }

    /// <summary>
    /// Only heroId, level, rpId, star, position and userId are copied; all other InstHero fields
    /// keep their defaults.
    /// </summary>
    public void setValueToObj(InstHeroRobot from, InstHero to) {
        to.heroId = from.heroId;
        to.level = from.level;
        to.rpId = from.rpId;
        to.star = from.star;
        to.position = from.position;
        to.userId = from.userId;
    }
}
