/*
 * Main screen with four tabs and a help button. SetInfo stores a server response in static
 * DataLogic fields and the level label, and opens the level-up tab the first time. Each tab click
 * destroys the current child view, instantiates that tab's prefab at a fixed offset, starts its
 * SetInfo coroutine, moves the object named kaerHelper and swaps the help text. The help button
 * opens a rule panel for the last tab opened.
 */
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class KaerPanel : ExtendedMonoBehaviour {
	
	public GameObject upLevelBtn;
	public GameObject skillBtn ;
	public GameObject fillInBtn;
	public GameObject equipBtn;
	public GameObject introduceBtn;
	public UILabel levelLb;

	public GameObject curObject;
	public ReponseBody kaerData;
	/// <summary>
	/// Last opened tab: 1 level-up, 2 skill, 3 fill-in, 4 equipment; it is passed to the rule
	/// panel.
	/// </summary>
	private int type;
	
	void Start () {
	    UIEventListener.Get(upLevelBtn).onClick = ClickHandler;
		upLevelBtn.transform.FindChild("Label").GetComponent<UILabel>().text = @_("升级");

		UIEventListener.Get(skillBtn).onClick = ClickHandler;
		skillBtn.transform.FindChild("Label").GetComponent<UILabel>().text = @_("技能");

		UIEventListener.Get(fillInBtn).onClick = ClickHandler;
		fillInBtn.transform.FindChild("Label").GetComponent<UILabel>().text = @_("镶嵌");
		
		UIEventListener.Get(equipBtn).onClick = ClickHandler;
		equipBtn.transform.FindChild("Label").GetComponent<UILabel>().text = @_("装备");

		UIEventListener.Get(introduceBtn).onClick = ClickHandler;
		introduceBtn.transform.FindChild("Label").GetComponent<UILabel>().text = string.Format("[{0}]{1}", "EAE0B5", CharConfig.Instance.upLevelIntroduce);
		
	}


	public void SetInfo(ReponseBody data)
	{
		// Only the first instKaer entry is used, so the data must carry at least one.
		DataLogic.instKaer = data.instKaer[0];
		DataLogic.kaerElementList = data.instKaerElement;
		DataLogic.kaerEqipList = data.instKaerEquip;
		kaerData = data;
		levelLb.text = "[EAE0B5]" + CharConfig.Instance.kaerLevel + "[FFDE00]" + CharConfig.Instance.level + " "+kaerData.instKaer[0].nowLevel + "[-][-]";
		// Later calls, such as from KaerEquipView.UpdateViewData, find a tab already open and
		// leave it in place.
		if(curObject == null)
			ClickHandler(upLevelBtn);
	}

	void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		if(obj == upLevelBtn)
		{
			// Only one tab view exists at a time, so the previous one is destroyed before its
			// replacement is added.
			if(curObject != null)
				Destroy(curObject);

			curObject = NGUITools.AddChild(gameObject, ResManager.getRes("kaer/upLevel/kaerLevelUpView") as GameObject);
			curObject.transform.localPosition = new Vector3(297,8,0);
			StartCoroutine(curObject.GetComponent<KaerLevelUpView>().SetInfo(this));
			// Needs an active scene object named kaerHelper; GameObject.Find returns null
			// otherwise.
			GameObject.Find("kaerHelper").GetComponent<KaerHelper>().Move(1);
			introduceBtn.GetComponentInChildren<UILabel>().text = "[EAE0B5]" + CharConfig.Instance.upLevelIntroduce;
			type = 1;
		}		
		else if(obj == skillBtn)
		{
			if(curObject != null)
				Destroy(curObject);
			
			curObject = NGUITools.AddChild(gameObject, ResManager.getRes("kaer/skill/kaerSkillView") as GameObject);
			curObject.transform.localPosition = new Vector3(297,-61.2f,0);
			StartCoroutine(curObject.GetComponent<KaerSkillView>().SetInfo(kaerData));
			GameObject.Find("kaerHelper").GetComponent<KaerHelper>().Move(4);
			introduceBtn.GetComponentInChildren<UILabel>().text = "[EAE0B5]" + CharConfig.Instance.skillIntroduce;
			type = 2;
		}
		else if(obj == fillInBtn)
		{
			if(curObject != null)
				Destroy(curObject);

			curObject = NGUITools.AddChild(gameObject, ResManager.getRes("kaer/fillIn/kaerElementView") as GameObject);
			curObject.transform.localPosition = new Vector3(297,-19,0);
			StartCoroutine(curObject.GetComponent<KaerElementView>().SetInfo(kaerData, this));
			GameObject.Find("kaerHelper").GetComponent<KaerHelper>().Move(3);
			introduceBtn.GetComponentInChildren<UILabel>().text = "[EAE0B5]" + CharConfig.Instance.fillInIntroduce;
			type = 3;
		}
		else if(obj == equipBtn)
		{
			if(curObject != null)
				Destroy(curObject);
			
			curObject = NGUITools.AddChild(gameObject, ResManager.getRes("kaer/equip/kaerEquipView") as GameObject);
			curObject.transform.localPosition = new Vector3(297,-19,0);
			KaerEquipView view = curObject.GetComponent<KaerEquipView>();

			 // The equipment view gets this panel so it can push refreshed data back through
			 // SetInfo.
			 StartCoroutine(view.SetInfo(kaerData, this));
			GameObject.Find("kaerHelper").GetComponent<KaerHelper>().Move(2);
			introduceBtn.GetComponentInChildren<UILabel>().text = "[EAE0B5]" + CharConfig.Instance.equipIntroduce;
			type = 4;
		}
		else if(obj == introduceBtn)
		{
			GameObject panel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/soulTry/rulePanel") as GameObject, 0, false);
			// The second argument is the current tab, which is still 0 if no tab has been opened.
			panel.GetComponent<RulePanelHandler>().SetInfo(9, type);
		}
	}
}
