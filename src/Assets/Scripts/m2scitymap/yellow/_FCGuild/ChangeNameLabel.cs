/*
 * A guild rename panel. On start it limits the name input to 14 characters, fills it with the
 * current faction name and shows the faction identity. The random button asks the server for a
 * name and writes it into the input. The change button checks that the label holds a new non-empty
 * name, asks for confirmation, then sends the rename request. On success it updates the stored
 * player and the cached faction name.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class ChangeNameLabel : ExtendedMonoBehaviour {
    public GameObject changeBtn;
    public GameObject randomBtn;
    public UILabel nameLabel;
    public UILabel idLabel;
    private UIInput _changeGuildNameInput;
    void Start()
    {
        UIEventListener.Get(randomBtn).onClick = randomName;
        UIEventListener.Get(changeBtn).onClick += changeGuildName;
        _changeGuildNameInput = nameLabel.GetComponent<UIInput>();
        _changeGuildNameInput.characterLimit = 14;
        _changeGuildNameInput.value = GuildHandler.myFaction.factionName;
        _changeGuildNameInput.activeTextColor = Color.yellow;
        idLabel.text = "[869fa6" + ExtendedMonoBehaviour._("]公会ID:") + GuildHandler.myFaction.identity;
    }

    void randomName(GameObject obj)
    {
        Common.netRequest<Y4.ReponseBody>("140", randomNameHandler);
    }
    void randomNameHandler(Y4.ReponseBody data)
    {
        // The count guard stops an index error on an empty list; only the first entry is used.
        if (data.flag == 1 && data.singleParam.Count > 0)
        {
            _changeGuildNameInput.value = data.singleParam[0].indexOrder;
            nameLabel.text = data.singleParam[0].indexOrder;
        }
    }
    void changeGuildName(GameObject obj)
    {
		// The label text is compared, so the check sees the random name as well as typed edits.
		if(!string.IsNullOrEmpty(nameLabel.text)&&nameLabel.text!=GuildHandler.myFaction.factionName){
            MessageBox.Show(() =>
            {
					Common.netRequest<Y4.ReponseBody>("136", changeNameResult, true, nameLabel.text, "2");
            },
            () =>
            {
                // The other MessageBox callback destroys this panel instead of sending the rename.
                if (gameObject != null)
                {
                    Destroy(gameObject);
                }
            }, ExtendedMonoBehaviour._("确定花费2000钻石更换公会名字吗？"), ExtendedMonoBehaviour._("确定"), string.Empty);
		}else{
			SystemManager.ShowWarnInfo(ExtendedMonoBehaviour._("您没有任何修改"));
       }
    }
    void changeNameResult(Y4.ReponseBody data)
    {
        if (data.flag == 1)
        {
			// The stored player is replaced only when the response includes a team entry.
			if(data.instPlayerTeam!=null&&data.instPlayerTeam.Count>0){
				GlobalDataManager.player=data.instPlayerTeam[0];
			}
            // The cached name is updated only after the server reports success, so a later check
            // at the change button compares against the new name.
            GuildHandler.myFaction.factionName = nameLabel.text;
            MessageBox.ShowSingle(null,ExtendedMonoBehaviour._("修改成功！"), ExtendedMonoBehaviour._("确定"));
        }
    }
}
