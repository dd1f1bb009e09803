/*
 * Builds the server selection screen from lists passed in through setInfo, which has to run before
 * Start because Start reads both lists. Start reads the last chosen server id from PlayerPrefs,
 * shows that server's name and state, and adds one left-grid item per group, marking the group
 * that holds it. Choosing a group fills the right grid with that group's servers. Choosing a
 * server clears GlobalDataManager and sends a ChangeServerEvent with its id. Ids are strings in
 * the models and ints in the callbacks, and the two are matched through ToString.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;
/// <summary>
/// 改变游戏服务
/// </summary>
public class SelectServer : ExtendedMonoBehaviour
{

    public GameObject ServerRangeitem;
    public GameObject ServerNameitem;
    public UIGrid ServerRangeGrid;
    public UIGrid ServerListGrid;
    public UIScrollView RightScrollView;
    public UILabel UsingServerLbl;//正在使用的服务器
    public UILabel UsingServerStateLbl;
    public UILabel SelectSvrRangeLbl;
    public UILabel newLandLb;
    /// <summary>
    /// Servers belong to a group when their serverGroupId equals that group's pid.
    /// </summary>
    List<ServerLoginModelGroup> svrGroupList;
    List<ServerLoginModel> svrModelList;
    string selectedSvrPid;

    public void setInfo(List<ServerLoginModelGroup> gList, List<ServerLoginModel> mList)
    {
        svrGroupList = gList;
        svrModelList = mList;
    }

    void Start()
    {
        //获取当前服务器
        selectedSvrPid = PlayerPrefs.GetString("SelectedServer");
        newLandLb.text = _("最近登录");
        // With no saved id, or an id missing from the list, selectSvr is null, the labels keep
        // their current text and no group is marked.
        ServerLoginModel selectSvr = svrModelList.Find(a => a.pid.Equals(selectedSvrPid));
        //当前分区
        ServerLoginModelGroup selectGroup = selectSvr == null ? null : svrGroupList.Find(a => a.pid.Equals(selectSvr.serverGroupId));
        //指定当前服务器，当前服务器状态
        if (selectSvr != null)
        {
            UsingServerLbl.text = selectSvr.serverName;
            UsingServerStateLbl.text = selectSvr.serverState;
        }
        Common.ClearChildren(ServerRangeGrid.gameObject);
        foreach (ServerLoginModelGroup svrGroup in svrGroupList)
        {
            GameObject svrRangeObj = Instantiate(ServerRangeitem) as GameObject;
            Common.AddChild(ServerRangeGrid.gameObject, svrRangeObj, false);
            bool selected = false;
            // Compares references, so only the exact instance that Find returned is marked.
            if (svrGroup == selectGroup)
            {
                selected = true;
            }
            svrRangeObj.GetComponent<ServerRangeItem>().SetInfo(svrGroup.pid, svrGroup.name, OnSvrRangeSelected, selected);
        }
        ServerRangeGrid.Reposition();
    }

    void OnSvrRangeSelected(int pid)
    {
        SoundManager.clickSound();
        //找到对应的分区组
        ServerLoginModelGroup selectGroup = svrGroupList.Find(a => a.pid.Equals(pid.ToString()));
        //更改左侧的分区显示
        SelectSvrRangeLbl.text = selectGroup.name;
        //找到分区组中的所有的服务器并显示
        List<ServerLoginModel> svrList = svrModelList.FindAll(a => a.serverGroupId.Equals(pid.ToString()));
        // Clearing first keeps rows from piling up when the player switches groups.
        Common.ClearChildren(ServerListGrid.gameObject);
        // Read again on every group choice instead of reusing the value from Start.
        selectedSvrPid = PlayerPrefs.GetString("SelectedServer");
        foreach (ServerLoginModel svr in svrList)
        {
            GameObject svrNameObj = Instantiate(ServerNameitem) as GameObject;
            Common.AddChild(ServerListGrid.gameObject, svrNameObj, false);
            bool selected = false;
            if (svr.pid.Equals(selectedSvrPid))
            {
                selected = true;
            }
            svrNameObj.GetComponent<ServerNameItem>().SetInfo(svr.pid, svr.serverName, svr.serverState, OnServerSelected, selected);
        }
        ServerListGrid.Reposition();
        // Called after Reposition so the view opens at the start of the new list.
        RightScrollView.ResetPosition();
    }

    void OnServerSelected(int pid)
    {
        SoundManager.clickSound();
        // Cleared before the event is sent, so ChangeServerEvent handlers run with the global data
        // already emptied.
        GlobalDataManager.Clean();
        EventManager.SendEvent(new ChangeServerEvent(pid.ToString()));
    }

}
