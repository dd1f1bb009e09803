/*
 * On town entry, plays the town sound, reuses or adds mainUi, adds townUI, adds the notice panel
 * if absent, and runs the guide open-function check.
 */
using UnityEngine;

public class EnterTownAddUI : MonoBehaviour {

	public static bool isOne = true;
	// Use this for initialization
	void Start () {

		SoundManager.play("town",null,true,true);

		GameObject main = GameObject.Find("mainUi");
		
		if(main == null)
		{
				GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/town/mainUi") as GameObject);
		}
		else
		{
			main.transform.localPosition = Vector3.zero;
		}

		GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/town/townUI") as GameObject);

		// A name of "*" forces the change-name panel, which clears other UI and hides its close
		// button. Otherwise daily tasks open only on the first entry per run, because isOne is
		// static, and only when no guide step is pending.
		if(GlobalDataManager.player.name == "*")
		{
			GameObject cp = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/changeName") as GameObject, 1);
			cp.GetComponent<ChangeName>().RemoveClose();//屏蔽关闭按钮
		}else{
			if(!GuideInfo.needContinue||GuideInfo.stepInfo==null){
			if(isOne){
				GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/huodong/DailytasksPanel") as GameObject,1);
			}}
		}

		isOne = false;

		GuideTownMoveHelper.CheckOpenFunction();

		GameObject notice = GameObject.Find ("notice");

		if(notice == null)
		{
			GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/town/notice") as GameObject);
		}
	}
}
