/*
 * Nickname change panel. Start reads the player's change count and the team-name dictionary, then
 * fills the input with a random name, and the dice rerolls it. Submit looks up the diamond cost
 * for the current count. Above 10 changes it uses 1000, and any positive cost needs a MessageBox
 * confirmation before ChangeNickName runs. ChangeNickName sends request "32" with the trimmed
 * name. On flag 1 the handler broadcasts ChangeNameEvent, starts the first guide when the stored
 * change count is "2", and closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;

public class ChangeName : ExtendedMonoBehaviour {

    public UIInput nameLbl;//应用昵称
    public UILabel nikeLb;
    public UILabel btnNameLb;
    /// <summary>
    /// Read once in Start from the global player data, and never updated by this panel.
    /// </summary>
    private int count;//修改次数
    List<DictTeamName> arr;
    void Start()
    {
        nikeLb.text = "[EAE0B5]"+CharConfig.Instance.lbName_nike;
        btnNameLb.text =CharConfig.Instance.btnName_ok;

        count = int.Parse(GlobalDataManager.playerProp.nameHaveChangeTimes);
        // The as cast yields null when the dictionary list is not a List, and then the random name
        // step does nothing.
        arr = DictManager.GetObjcetListByClass<DictTeamName>() as List<DictTeamName>;
        RandomNiceName_Handler();
    }

    /// <summary>
    /// 点击骰子随机生成昵称
    /// </summary>
    public void OnDiceClick()
    {
        SoundManager.clickSound();
        RandomNiceName_Handler();
    }

    /// <summary>
    /// 随机生成昵称处理
    /// </summary>
    void RandomNiceName_Handler()
    {
        if (arr == null)
            return;

        // The two halves are chosen separately, so firstName of entry 3 can join secondName of
        // entry 7.
        int index1 = UnityEngine.Random.Range(0, arr.Count);
        int index2 = UnityEngine.Random.Range(0, arr.Count);
       
        string s1 = arr[index1].firstName;
        string s2 = arr[index2].secondName;

        nameLbl.value = s1 + s2;
    }

    /// <summary>
    /// 点击提交昵称
    /// </summary>
    public void OnSubmitBtnClick()
    {
        SoundManager.clickSound();
        // Takes the first consume row whose changeTimes equals the current count.
        DictChangeNameConsume dict = DictManager.findData<DictChangeNameConsume>(new string[] { "changeTimes" }, new object[] { count })[0] as DictChangeNameConsume;
        // Count 11 shows 1000 whatever the table says; count 0 uses the table's conditionValue.
        float tip = count > 10 ? 1000 : dict.conditionValue;
        if (tip > 0)
        {
            // ChangeNickName is the confirmation callback, so nothing is sent until the player
            // confirms.
            MessageBox.Show(new System.Action(ChangeNickName), string.Format(@_("确定花费{0}钻石更改昵称？"), tip));
            return;
        }
        ChangeNickName();
    }

    private void ChangeNickName()
    {
        string nick = nameLbl.value.Trim();
        // An empty or whitespace-only name sends nothing and shows no message.
        if (!string.IsNullOrEmpty(nick))
        {
            Common.netRequest("32", ChangeNickName_Handler, true, nick);
        }
    }

    /// <summary>
    /// 修改昵称回调
    /// </summary>
    /// <param name="data"></param>
    void ChangeNickName_Handler(ReponseBody data)
    {
        if (data.flag == 1)
        {
            EventManager.SendEvent(new ChangeNameEvent(nameLbl.value.Trim()));

            // The stored change count is compared as the string "2". On a match it writes this
            // user's guide key, shows guide 1 and reports role creation to the Android SDK.
            if (GlobalDataManager.playerProp.nameHaveChangeTimes == "2")
            {
                PlayerPrefs.SetString("guideIdStr" + GlobalDataManager.player.userId, "1=0");
                GuideHandler.showGuide(1);
                SDKAndroid.af_createRole(GlobalDataManager.player.name,GlobalDataManager.player.userId);
            }

            GameUiHandler.instance.RemoveToGameUi(gameObject);
                            
        }
    }

    /// <summary>
    /// Turns off the PanelCloseHandler on the object found by the path "changeName/bg"; renaming
    /// that object breaks this lookup.
    /// </summary>
    public void RemoveClose()
    {
        SoundManager.clickSound();
        GameObject bg = GameObject.Find("changeName/bg");
        bg.GetComponent<PanelCloseHandler>().enabled = false ;
      
    }

}
