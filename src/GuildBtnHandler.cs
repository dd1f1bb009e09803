/*
 * Routes NGUI clicks by the clicked GameObject's name. NGUI sends OnClick to the object that was
 * clicked. Background and cancel close the parent panel, most names open a GuildHandler activity,
 * and disbanding asks for confirmation first. Any name not listed does nothing, so renaming a
 * button object in the scene changes or removes its action.
 */
using UnityEngine;
public class GuildBtnHandler : MonoBehaviour
{
	void Start () {

	}

	void OnClick()
	{
		// Names must match these strings exactly, including case.
		switch (name) {
		case "BgColiderSprite":
			// Removes the parent, since this object is a child of the panel being closed.
			GameUiHandler.instance.RemoveToGameUi(gameObject.transform.parent.gameObject);
			break;
		case "crateBtn":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.createGuild);
			break;
		case "joinBtn":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.findGuild);
			break;
		case "guildInfo":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.guildInfo);
			break;
		case "guildManager":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.guildManager);
			break;
		case "guildMember":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.guildMember);
			break;
		case "btn_rhsq":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.joinReqList);
			break;
		case "btn_cygl":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.memberManager);
			break;
		case "btn_xggg":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.ChangeDes);
			break;
		case "btn_ggmc":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.changeGuildName);
			break;
		case "btn_zrhz":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.ChangeMonster);
			break;
		case "btn_jsgh":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.freeGuildDialog);
			break;
		case "btn_ggtx":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.ChangeImg);
			break;
		case "freeGuildBtn":
			// The disband activity opens only after confirmation; cancelling runs an empty
			// callback.
			MessageBox.Show(()=> {
				GuildHandler.instance.open(GuildHandler.ActivityType_Enum.freeGuild);
			}, () => {}, "确定解散？", "确定", string.Empty);
			break;
		case "quitBtn":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.quitGuild);
			break;
		case "guildLog":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.GuildLog);
			break;
		case "cancelBtn":
			GameUiHandler.instance.RemoveToGameUi(gameObject.transform.parent.gameObject);
			break;
		case "btn_sqsz":
			GuildHandler.instance.open(GuildHandler.ActivityType_Enum.ChangeSetting);
			break;
		default:
			break;
		}
	}
}
