/*
 * Sets up the guild creation panel. Start binds the random and create buttons, sets the localized
 * texts and fills the coin and diamond cost labels from the consume table. The random button sends
 * request "140" and puts the reply's first indexOrder into the name input. The create button
 * rejects an empty name, then asks for confirmation before calling
 * GuildHandler.instance.createGuild.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;


public class GuildCreateHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour {

    public GameObject createBtnLabel;

    public GameObject randomBtn;

    public UIInput NameInput;

    public UILabel CoinLabel;

    public UILabel DiamondLabel;

    public UILabel CreatCostLabel;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(this.randomBtn).onClick = this.randomName;
        UIEventListener.Get(this.createBtnLabel).onClick = this.createGuild;
        createBtnLabel.GetComponent<UILabel>().text = _("创建公会");
        NameInput.defaultText = _("请输入公会名字");
        NameInput.activeTextColor = Color.yellow;

        CreatCostLabel.text = _("需花费");
        List<DictFactionConsume> dictFactionConsumeList = DictManager.GetObjcetListByClass<DictFactionConsume>();
        foreach (DictFactionConsume dictFactionConsume in dictFactionConsumeList)
        {
            // Only rows with type 1 are read. A row with conditionObj 2 sets the coin label and
            // one with 3 sets the diamond label, so with several such rows the last in list order
            // wins.
            if (dictFactionConsume.type == 1)
            {
                if (dictFactionConsume.conditionObj == 2)
                {
                    CoinLabel.text = dictFactionConsume.conditionValue.ToString();
                }
                if (dictFactionConsume.conditionObj == 3)
                {
                    DiamondLabel.text = dictFactionConsume.conditionValue.ToString();
                }
            }
        }
    }

    private void randomName(GameObject obj)
    {
        Common.netRequest("140", this.randomNameHandler, true);
    }

    private void randomNameHandler(ReponseBody data)
    {
        // The input changes only when flag is 1 and at least one entry came back.
        if (data.flag == 1 && data.singleParam.Count > 0)
        {
            NameInput.value = data.singleParam[0].indexOrder;
        }
    }

    private void createGuild(GameObject obj)
    {
        if (string.IsNullOrEmpty(this.NameInput.value))
        {
            SystemManager.ShowWarnInfo("请输入公会名称！");
            return;
        }

        MessageBox.Show(delegate()
        {
            // NameInput.value is read when this delegate runs, not when the create button was
            // clicked.
            GuildHandler.instance.createGuild(NameInput.value);
        }, null, "确定建立公会？", "确定", string.Empty);
    }

}
