/*
 * Runs the guild search list. Awake binds the find and change buttons and sets their labels and
 * the input placeholder. Both buttons send request "141": find sends mode "1" with the typed text,
 * and change sends mode "2" with an empty string. Both replies go to findGuildByVauleHandler,
 * which clears the grid and rebuilds it from instFaction.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class GuildFindHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour {
    
    public GameObject findBtn;

    public GameObject changeBtn;

    public UIGrid grid;

    public UIInput InputBox;

    public UIScrollView ScrollView;
	public void Awake () {
        UIEventListener.Get(this.findBtn).onClick = this.findGuildByVaule;
        UIEventListener.Get(this.changeBtn).onClick = this.change;
        findBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("查找公会");
        changeBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("换一批");

        InputBox.value = string.Empty;
        InputBox.defaultText = _("输入公会名字或ID");
	}

    /// <summary>
    /// This appends without removing old items, so callers clear the grid first. Each faction gets
    /// one guildItem prefab, then the grid and scroll view are re-laid out.
    /// </summary>
    public void setData(List<InstFaction> guildList)
    {
        foreach (InstFaction ins in guildList)
        {
            GameObject re = NGUITools.AddChild(grid.gameObject, ResManager.getRes("MUI/guild/guildItem"));
            GuildItemHandler itemHandler = re.GetComponent<GuildItemHandler>();
            itemHandler.setData(ins);
        }
        grid.Reposition();
        ScrollView.ResetPosition();
    }

    public void findGuildByVaule(GameObject obj)
    {
        // An empty input sends nothing and keeps the current list.
        if (!string.IsNullOrEmpty(InputBox.value))
        {
            Common.netRequest("141", findGuildByVauleHandler, true, "1", InputBox.value);
        }
    }

    public void findGuildByVauleHandler(ReponseBody data)
    {
        cleanGrid();
        setData(data.instFaction);
    }

    public void change(GameObject obj)
    {
        Common.netRequest("141", findGuildByVauleHandler, true, "2", string.Empty);
    }

    public void changeHandler(ReponseBody data)
    {
        cleanGrid();
        setData(data.instFaction);
    }

    public void cleanGrid(){
        Common.ClearChildren(grid.gameObject);
    }
}
