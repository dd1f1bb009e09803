/*
 * One difficulty entry in the level grid. SetInfo fills it from a DictSpecialCpCheckPoint: it
 * checks whether the player's level unlocks it, picks the difficulty sprite, reads the energy
 * cost, and shows as many visible bag rewards as there are slots. A click checks energy or level
 * and then passes the level id to PveBattleSystem.Instance, which goes on to the deploy step.
 * Pressing toggles selectedSprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;

public class PveLevel : ClickObject {

    public GameObject selectedSprite;
    public UILabel explainLbl;
    public UISprite img;
    /// <summary>
    /// isOpen, openTeamLevel and needHP are written by SetInfo and read by OnEnterLevel; needHP
    /// stays 0 when the level is locked or has no DictCheckPoint row.
    /// </summary>
    bool isOpen;
    int openTeamLevel;
    int needHP;

    /// <summary>
    /// Pre-placed reward slots; SetInfo fills them from index 0 and hides the rest.
    /// </summary>
    public List<BagItem> rewardItems = new List<BagItem>();
    public UILabel label;
	// Use this for initialization
	void Start () {
        label.text = CharConfig.Instance.fall;
	}

    public void SetInfo(DictSpecialCpCheckPoint cpCheckPoint)
    {
        this.ItemId = cpCheckPoint.checkPointId;
        // player.level is a string parsed here; e.g. level 30 against openTeamLevel 25 opens the
        // entry.
        this.isOpen = int.Parse(GlobalDataManager.player.level) >= cpCheckPoint.openTeamLevel;
        this.openTeamLevel = cpCheckPoint.openTeamLevel;

        // indexOrder 1 to 4 picks the sprite; any other value leaves the current sprite.
        switch (cpCheckPoint.indexOrder)
        {
            case 1:
                img.spriteName = "jiandan";
                break;
            case 2:
                img.spriteName = "kunnan";
                break;
            case 3:
                img.spriteName = "junan";
                break;
            case 4:
                img.spriteName = "chaonan";
                break;
            default:
                break;
        }

        if (isOpen)
        {
            DictCheckPoint data = DictManager.getDataById<DictCheckPoint>(cpCheckPoint.checkPointId.ToString());
            if (data != null)
            {
                needHP = data.powerConsumeNeed;
            }
            explainLbl.text = string.Empty;
        }
        else
        {
            // The localized openLevel text is a format string whose {0} gets the required level,
            // wrapped in red colour tags.
            explainLbl.text = string.Format("[ff0101]"+CharConfig.Instance.openLevel+"[-]", cpCheckPoint.openTeamLevel);
        }

        ArrayList list = DictManager.findData<DictCheckPointReward>(new string[] { "checkPointId" }, new object[] { cpCheckPoint.checkPointId });


        int index = 0;
        //总概率
        int totalProb = 0;
        // totalProb ends as the largest prob among type-5 rows, or 0 if there are none.
        foreach (DictCheckPointReward item in list)
        {
            if (item.conditionTypeId == 5)
            {
                if (item.prob >= totalProb)
                {
                    totalProb = item.prob;
                }
            }
        }
        //判断当前概率
        int rndReward = UnityEngine.Random.Range(1, totalProb);
        DictCheckPointReward randomRewardItem = null;
        int index2 = 0;
        // Walks the random-reward rows in table order. Each row whose prob the roll reaches
        // becomes the candidate, and the first row whose prob exceeds the roll ends the walk; that
        // row is taken only if it is the first one. With probs 30, 60, 100 and a roll of 45, the
        // 30 row is kept and 60 ends the walk.
        foreach (DictCheckPointReward item2 in list)
        {
            if (item2.conditionTypeId == (int)CheckPointRewardType.RandomReward)
            {
                if (rndReward >= item2.prob)
                {
                    randomRewardItem = item2;
                }
                else if (rndReward < item2.prob)
                {
                    if (index2 == 0)
                    {
                        randomRewardItem = item2;
                    }
                    break;
                }
                index2++;
            }
        }
        // Only GetByBag rows with isVisible == 1 fill slots; Fix and RandomReward rows are passed
        // over here.
        foreach (DictCheckPointReward item3 in list)
        {
            switch (item3.conditionTypeId)
            {
                case (int)CheckPointRewardType.Fix:
                    break;
                case (int)CheckPointRewardType.GetByBag:
                    if (item3.isVisible == 1)
                    {
                        SetRewardItem(item3.conditionObj, index);
                        index++;
                    }
                    break;
                case (int)CheckPointRewardType.RandomReward:
                    break;
                default:
                    break;
            }
        }
        // Slots after the last filled one are hidden; e.g. 2 visible rewards with 4 slots hides
        // slots 2 and 3.
        if (index >= rewardItems.Count)
        {
            return;
        }
        for (int i = index; i < rewardItems.Count; i++)
        {
            rewardItems[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Indexes beyond the available slots are ignored, so any extra rewards are not shown.
    /// </summary>
    private void SetRewardItem(int thingId, int index, bool isPlayerBase = false)
    {
        if (index >= rewardItems.Count)
        {
            return;
        }
        rewardItems[index].gameObject.SetActive(true);
        rewardItems[index].SetInfo(thingId, isPlayerBase);
    }
  
    public override void OnClick()
    {
        OnEnterLevel();
    }

    public void OnEnterLevel()
    {
        // An open level only checks that player.physical covers needHP; a locked one checks the
        // level again, which passes if the player has gained levels since SetInfo ran.
        if (isOpen)
        {
            if (int.Parse(GlobalDataManager.player.physical) < needHP)
            {
                SystemManager.ShowWarnInfo("体力不足");
                return;
            }
        }
        else
        {
            if (int.Parse(GlobalDataManager.player.level) < openTeamLevel)
            {
                SystemManager.ShowWarnInfo(string.Format(CharConfig.Instance.levelNot, openTeamLevel));
                return;
            }
        }
        // Switches back to the card view before PveBattleSystem opens the deploy panel.
        PveBattleSystem.Instance.SetActive(true);
        PveBattleSystem.Instance.OnEnterLevel(ItemId);
    }

    private void Awake()
    {
        // += adds this handler to any already on the shared listener.
        UIEventListener.Get(gameObject).onPress += OnPressHandler;
    }

    void OnPressHandler(GameObject go, bool pressed)
    {
        selectedSprite.SetActive(pressed);
    }
}
