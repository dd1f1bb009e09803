/*
 * Lists and runs the tasks of the guild shield. ShieldTaskPanel adds one ShieldTaskItem for each
 * GuildHandler.shieldTaskList entry whose state is not "2". It also publishes a static ResetTable
 * callback so items can relayout the table. Each item maps its task state to a button mode.
 * Unfinished type 0 tasks ask the player to pick a thing and sacrifice it with request "173".
 * Other unfinished tasks jump to a game function. Completed tasks claim their reward with request
 * "174", which refreshes the GuildHandler state, sends ResetKingShieldInfoEvent and removes the
 * item.
 */
using I10NLibrary.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Y4;

public class ShieldTaskItem : ExtendedMonoBehaviour {
    public GameObject TaskBtn;
    public UILabel TaskTitle;
    public UILabel TaskInfo;

    public GameObject RewardItem;
    public UISprite ReawrdItemBgSprite;
    public UISprite ReawrdItemFrameSprite;
    public UITexture ReawrdItemTexture;
    public UILabel ReawrdItemDesc;
    public UILabel ChooseLabel;

    private InstFactionShieldTask _instShieldTask;
    private DictFactionShieldTask _shieldTask;
    /// <summary>
    /// Function id opened by the go-to button; values of 0 or less open nothing.
    /// </summary>
    int doFuctionId;
    GameObject kingShieldChooseThing;
    /// <summary>
    /// Thing picked in the chooser panel; a sacrifice is refused while this is null.
    /// </summary>
    VoThings _selectThing;

    private enum taskBtnState
    {
        canReward,
        goTo,
        finish,
        xianji
    }

    public void setData(InstFactionShieldTask instShieldTask)
    {
        _instShieldTask = instShieldTask;
        _shieldTask = DictManager.getDataById<DictFactionShieldTask>(instShieldTask.shieldTaskId);
        TaskTitle.text = string.Format("[FFDE00]{0}[-]", _shieldTask.name);
        TaskInfo.text = _shieldTask.description;
        ReawrdItemDesc.text = _shieldTask.description;
        ChooseLabel.text = "[61EA17]点击选择[-]".@_();
        doFuctionId = _shieldTask.doFuctionId;
        // State "0" is unfinished, with type 0 meaning a sacrifice task. State "1" can be claimed.
        // Any other state counts as finished.
        if (instShieldTask.state == "0")
        {
            if(_shieldTask.type == 0)
            {
                setBtnState(taskBtnState.xianji);
            }
            else
            {
                setBtnState(taskBtnState.goTo);
            }
        }
        else if (instShieldTask.state == "1")
        {
            setBtnState(taskBtnState.canReward);
        }
        else
        {
            setBtnState(taskBtnState.finish);
        }
    }

    /// <summary>
    /// Each mode rebinds the button's click handler. The finish mode only relabels the button and
    /// keeps any earlier handler and enabled state.
    /// </summary>
    void setBtnState(taskBtnState state)
    {
        switch (state)
        {
            case taskBtnState.canReward:
                RewardItem.gameObject.SetActive(false);
                TaskInfo.gameObject.SetActive(true);
                TaskBtn.transform.GetComponent<UIButton>().isEnabled = true;
                TaskBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "领取奖励".@_();
                UIEventListener.Get(TaskBtn).onClick = getReward;
                break;
            case taskBtnState.goTo:
                RewardItem.gameObject.SetActive(false);
                TaskInfo.gameObject.SetActive(true);
                UIEventListener.Get(TaskBtn).onClick = taskGoToClick;
                TaskBtn.transform.GetComponent<UIButton>().isEnabled = true;
                TaskBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "去看看".@_();
                break;
            case taskBtnState.xianji:
                TaskInfo.gameObject.SetActive(false);
                RewardItem.gameObject.SetActive(true);
                UIEventListener.Get(RewardItem).onClick = xianjiSelect;
                UIEventListener.Get(TaskBtn).onClick = WorshipSubmit;
                TaskBtn.transform.GetComponent<UIButton>().isEnabled = true;
                TaskBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "献祭".@_();
                break;
            case taskBtnState.finish:
                TaskBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "已完成".@_();
                break;
        }
    }

    public void taskGoToClick(GameObject obj)
    {
        // The button is disabled before the jump, so repeated clicks do nothing.
        TaskBtn.transform.GetComponent<UIButton>().isEnabled = false;
        if (doFuctionId > 0)
            goToAnotherPage(doFuctionId);
    }

    public void goToAnotherPage(int functionId)
    {
        // The coroutine reads doFuctionId from the field.
        StartCoroutine(this.EnterFunction());
    }



    IEnumerator EnterFunction()
    {
        // If the function is open and the current scene is not "town", the coroutine loads town
        // asynchronously and waits. Only then does it open the function and remove the shield
        // panel if one is still found.
        var isOpen = FunctionManager.isOpen(doFuctionId, true);
        if (isOpen)
        {
            if (Application.loadedLevelName != "town")
            {
                AsyncOperation opera = Application.LoadLevelAsync("town");
                yield return opera;
            }
            FunctionManager.open(doFuctionId);
            if (GameObject.Find("kingShieldPanel") != null)
                GameUiHandler.instance.RemoveToGameUi(GameObject.Find("kingShieldPanel").gameObject, 0);
        }
    }

    public void getReward(GameObject obj)
    {
        Common.netRequest("174", new Action<ReponseBody>(getRewardResult), true, _instShieldTask.pid);
    }

    void getRewardResult(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }

        // Builds one line per reward: condition type "1" names a player base property and "2"
        // names a thing. Other types are left out.
        StringBuilder sb = new StringBuilder();
        List<Condition> conditionList = data.condition;
        foreach (Condition item in conditionList)
        {
            if (item.conditionTypeId == "1")
            {
                var playerAttr = DictManager.getDataById<DictPlayerBaseProp>(item.conditionObj);
                sb.AppendFormat("{0} +{1}\n", playerAttr.name, item.conditionValue);
            }
            else if (item.conditionTypeId == "2")
            {//物品 
                var thing = DictManager.getDataById<DictThing>(item.conditionObj);
                sb.AppendFormat("{0} +{1}\n", thing.name, item.conditionValue);
            }
        }

        if (data.instFactionShield != null && data.instFactionShield.Count > 0)
        {
            GuildHandler.kingShield = data.instFactionShield[0];
        }
        if (data.instPlayerFactionProp.Count != 0)
        {
            GuildHandler.CurrentPlayerFactionProp = data.instPlayerFactionProp[0];
        }
        if (data.instFactionMember.Count != 0)
        {
            GuildHandler.myMember = data.instFactionMember[0];
        }
        EventManager.SendEvent(new ResetKingShieldInfoEvent());
        MessageBox.Show(null, sb.ToString());
        // Destroy only takes effect later in the frame, so the item is deactivated first, letting
        // the table reposition at once without it.
        gameObject.SetActive(false);
        if (ShieldTaskPanel.ResetTable != null)
        {
            ShieldTaskPanel.ResetTable();
        }
        Destroy(gameObject);
    }

    void xianjiSelect(GameObject obj)
    {
        // Opens the chooser filtered by the task's targetTypeId; SelectCallback receives the pick.
        kingShieldChooseThing = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/kingShieldChooseThing") as GameObject, 3, false);
        kingShieldChooseThing.GetComponent<KingShiedChooseThing>().setData("1", _shieldTask.targetTypeId, SelectCallback);
    }

    void SelectCallback(VoThings voThings)
    {
        _selectThing = voThings;
        // The thing's rp record sets the quality frame and background sprites. The icon is loaded
        // from the things path, and then the chooser is closed.
        DictRp rp = DictManager.getDataById<DictRp>(voThings.dictThing.rpId+string.Empty);
        if (rp != null)
        {
            ReawrdItemFrameSprite.spriteName = "mainQualityFrame" + rp.rpColor;
            ReawrdItemBgSprite.spriteName = "mainQualityBg" + rp.rpColor;
        }
        if (ReawrdItemTexture != null)
        {
            ReawrdItemTexture.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + voThings.dictThing.image)as Texture;
        }
        if(kingShieldChooseThing!=null)
        GameUiHandler.instance.RemoveToGameUi(kingShieldChooseThing);
    }

    void WorshipSubmit(GameObject go)
    {
        if (_selectThing == null)
        {
            MessageBox.Show(null, "请添加一个要祭献物品！".@_());
            return;
        }
        // Sends the task pid and the selected thing's pid.
        Common.netRequest("173", new Action<ReponseBody>(WorshipResult), true, _instShieldTask.pid, _selectThing.pid);
    }

    void WorshipResult(ReponseBody data)
    {
        if (data.flag == 1)
        {
            if (data.instFactionShieldTask != null && data.instFactionShieldTask.Count != 0)
            {
                // A successful sacrifice re-runs setData with the returned task, so the button
                // mode follows the new state.
                setData(data.instFactionShieldTask[0]);
            }
        }
    }

}

public class ShieldTaskPanel : MonoBehaviour
{
    public GameObject guildTaskItem;
    public UITable table;
    public UIScrollView ScrollView;

    /// <summary>
    /// Set by setData and cleared in OnDestroy, so items only call into a panel that still exists.
    /// </summary>
    public static RepositionTable ResetTable;

    public delegate void RepositionTable();

    public void setData()
    {
        if (GuildHandler.shieldTaskList != null && GuildHandler.shieldTaskList.Count > 0)
        {
            for (int i = 0; i < GuildHandler.shieldTaskList.Count; i++)
            {
                // Tasks with state "2" are never listed.
                if (GuildHandler.shieldTaskList[i].state == "2") continue;
                GameObject tempTask = NGUITools.AddChild(table.gameObject, guildTaskItem);
                tempTask.SetActive(true);
                tempTask.GetComponent<ShieldTaskItem>().setData(GuildHandler.shieldTaskList[i]);
            }
        }
        ResetTablePosition();
        // The callback is assigned after the first layout, replacing any earlier panel's callback.
        ResetTable = new RepositionTable(ResetTablePosition);
    }

    public void ResetTablePosition()
    {
        table.Reposition();
        ScrollView.ResetPosition();
    }

    void OnDestroy()
    {
        ResetTable = null;
    }
}
