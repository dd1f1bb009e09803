/*
 * Builds the guild log list. Each `InstFactionLog` becomes one line of colour-tagged text holding
 * time, actor and action, and the lines are added as grid children.
 */
using UnityEngine;
using Y4;
using System.Collections.Generic;

public class GuildLogHandler : MonoBehaviour {

    public UIGrid grid;

    public GameObject logItem;

    /// <summary>
    /// Reverses the caller's list in place before showing it. The loop then stops after 50 rows, so
    /// a 120-entry list shows the original entries 119 down to 70.
    /// </summary>
    public void setData(List<InstFactionLog> logs) {
        if (logs != null && logs.Count > 0) {
            logs.Reverse();
            for (int i = 0; i < logs.Count; i++)
            {
                if (i >= 50)
                {
                    break;
                }
                GameObject logInstance = NGUITools.AddChild(grid.gameObject, logItem);
                logInstance.SetActive(true);
                logInstance.GetComponentInChildren<UILabel>().text = getLogInfo(logs[i]);
            }
        }

    }

    /// <summary>
    /// `doTime` is parsed as a long and formatted by `Common.TimeParseBySeco`. The action text is
    /// chosen by `operationType` "1" to "5", and any other type leaves only the time and the actor
    /// name.
    /// </summary>
    public string getLogInfo(InstFactionLog log) {


        string res = string.Empty;
        res = res + "[EAE0B5]" + Common.TimeParseBySeco(long.Parse(log.doTime)) + "[-]   ";
        res = res + "[61EA17]" + log.doUserName + "[-]    ";


        if (log.operationType == "1")
        {
            res = res + "[EAE0B5] 加入公会[-] ";
        }

        if (log.operationType == "2")
        {
            res = res + "[EAE0B5] 退出公会[-] ";
        }

        if (log.operationType == "3")
        {
            res = res + "[EAE0B5] 将 ";
            res = res + "[61EA17]" + log.toUserName + "[-]";
            res = res + "   踢出公会 [-] ";
        }

        // For type "4", a `description` of "1` picks the first wording and any other value picks
        // the second.
        if (log.operationType == "4")
        {           
            res = res + "[EAE0B5] 将  [-] ";
            res = res + "[61EA17]" + log.toUserName + "[-]" +"    ";
            if(log.description == "1"){
                res = res + "[EAE0B5]" + " 提升为副会长  " + "[-] ";
            }else{
                res = res + "[EAE0B5]" + " 降为普通成员  " + "[-] ";
            }
            
        }
        // Type "5" names the receiving member after the fixed text, using the same green tag as
        // other member names.
        if (log.operationType == "5")
        {
            res = res + "[EAE0B5] 将会长转让给了  [-] ";
            res = res + "[61EA17]" + log.toUserName + "[-]" + "    ";

        }

        return res;
    }

}
