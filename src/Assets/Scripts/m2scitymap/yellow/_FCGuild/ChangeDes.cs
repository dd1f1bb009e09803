/*
 * Guild notice editor. Start labels the publish button, shows a hint and any current notice, and
 * caps the input. A click sends request "136" with the text and "3". Only on success is the text
 * copied into GuildHandler.myFaction.description and the panel closed.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class ChangeDes : ExtendedMonoBehaviour {
	public GameObject changeBtn;
	public UIInput NoticeInput;
	int LimitNum=100;
	void Start () {
			changeBtn.transform.FindChild("Label").GetComponent<UILabel>().text=ExtendedMonoBehaviour._("发布公告");
		NoticeInput.defaultText=string.Format(ExtendedMonoBehaviour._("公会公告字数小于{0}字"),LimitNum);
		NoticeInput.activeTextColor=Color.yellow;
		if(GuildHandler.myFaction.description!=string.Empty){
			NoticeInput.value=GuildHandler.myFaction.description;
		}
		// characterLimit is LimitNum*2, which is 200 characters with LimitNum at 100.
		NoticeInput.characterLimit=LimitNum*2;
		UIEventListener.Get(changeBtn).onClick=changeDes;
	}
	
	void changeDes(GameObject obj){
        Common.netRequest<Y4.ReponseBody>("136", changeDesHandler, true, NoticeInput.value, "3");
	}
	void changeDesHandler(Y4.ReponseBody data){
		if(data.flag==1){
			// The local copy changes only after the server accepts the change.
			GuildHandler.myFaction.description=NoticeInput.value;
			GameUiHandler.instance.RemoveToGameUi(gameObject);
		}
	}
}
