/*
 * Detail panel for one equipment slot of a hero. It shows the name, owned count, and stats with
 * any enchant bonus, plus buttons to equip the item or open the enchant panel. SetInfo must be
 * called first, because it stores the hero and slot that UpdateThing and the button handlers read.
 * It then starts a chain of AimThingItem steps in thingGrid, one step per thing on the path to
 * obtaining the equipment. Selecting a step trims the chain after it and shows a ComposeHandler
 * child if the thing has synthesis rows, or an ObtainHandler child if it has none. UpdateThing
 * refreshes counts and button states on thing-change events, after enabling and after equipping.
 */
using UnityEngine;
using System.Collections;
using Y4;
using System.Collections.Generic;
using I10NLibrary;

public class ComposePanelHandler : MonoBehaviour {
	public EquipItem2 equip2;
	public UILabel equipName;
	public UILabel equipNum;
	public UILabel equipProp;
	public UILabel equipStateLb;
	public UILabel equipIntroduce;
	public UIGrid thingGrid;
	public GameObject equipBtn;
	public GameObject fumoBtn;
	public DictHeroEquip dictHeroEquip;
	private DictEquip dictEquip;
	private InstHeroEquip instEquip;
	public VoInstHero instHero;
	private int equipState;
	private GameObject compose = null;
	private GameObject obtain = null;

	// Use this for initialization
	void Start () {
		if(fumoBtn.activeSelf){
			fumoBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_fumo;
		}
		equipBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_equip;
		UIEventListener.Get(equipBtn).onClick = EquipHandler;
		UIEventListener.Get(fumoBtn).onClick = EquipHandler;
		// Removed again in OnDestroy.
		DataLogic.thingHandler += UpdateThing;
	}
	void OnDestroy(){
		DataLogic.thingHandler -= UpdateThing;
		// The heroes panel effect is shown again only if no object named fumo exists when this
		// panel is destroyed.
		GameObject obj = GameObject.Find("fumo");
		if(HerosPanelHandler.instance != null && obj == null)
			HerosPanelHandler.instance.ShowEffect(true);
	}
	
	void OnEnable () {
		// UpdateThing runs one second after the panel is enabled, through updateFightOver.
		Invoke("updateFightOver",1.0f);
	}
	void updateFightOver(){
		UpdateThing();
	}
	/// <summary>
	/// 装备或者附魔
	/// </summary>
	/// <param name="obj">Object.</param>
	void EquipHandler(GameObject obj){
		SoundManager.clickSound();
		if(obj == equipBtn){
			// Equipping needs the hero level (stored as a string and parsed) to be at least the
			// equipment's heroLevel; request "19" sends the slot id and the hero pid.
			if(int.Parse(instHero.level) >= dictEquip.heroLevel){
				Common.netRequest("19",EquipResult,true,dictHeroEquip.id+string.Empty,instHero.pid+string.Empty);
			}else{
				MessageBox.ShowSingle(CharConfig.Instance.levelNotEnough);
			}
		}else if(obj == fumoBtn){
			// The enchant button replaces this panel with the fumo panel and hands it the same
			// hero, slot and state.
			GameUiHandler.instance.RemoveToGameUi(gameObject,0);
			GameObject fum = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/fumo") as GameObject,0,false);
			fum.GetComponent<FumoHandler>().SetInfo(instHero,dictHeroEquip,equipState);
		}
	}
	/// <summary>
	/// equip result
	/// </summary>
	/// <param name="data">Data.</param>
	void EquipResult(ReponseBody data){
		if(data.flag == 1){
			// newEquipList is emptied and then holds only this slot's id.
			EquipPanelHandler.newEquipList.RemoveRange(0,EquipPanelHandler.newEquipList.Count);
			EquipPanelHandler.newEquipList.Add(dictHeroEquip.id);
			// On success the new equipment is recorded, the heroes panel and counts are refreshed,
			// this panel closes, and the stat gain is shown.
			DataLogic.addHeroEquip(data.instHeroEquip,false);
			if(HerosPanelHandler.instance != null)
				HerosPanelHandler.instance.UpDatePanel(instHero);
			UpdateThing();
			GameUiHandler.instance.RemoveToGameUi(gameObject,0);
			HerosLogic.ShowEquipAddProp(new ArrayList(){dictEquip.id},instHero.dictHero.heroTypeId+string.Empty);
			DataLogic.addTings(new ArrayList());
		}
	}

	/// <summary>
	/// Sets the info.
	/// </summary>
	/// <param name="vo">Vo.</param>
	/// <param name="dict">Dictionary.</param>
	public void SetInfo(VoInstHero vo,DictHeroEquip dict,int state){
		instHero = vo;
		dictHeroEquip = dict;
		equipState = state;
		// instEquip is null for an empty slot; instMagic then stays null, and the stats below are
		// shown without an enchant bonus.
		instEquip = instHero.GetHeroEquip(dictHeroEquip);
		InstEquipMagic instMagic = null;
		if(instEquip != null) instMagic = instHero.getHeroEquipMagic(instEquip);
		dictEquip = DictManager.getDataById<DictEquip>(dictHeroEquip.equipId+string.Empty);
		equip2.SetInfo(dictHeroEquip,vo);
		// The name is coloured by the equipment's rarity, mapped first to a colour id and then to
		// a quality colour.
		equipName.text = "["+ColorManager.getQualityColor(""+ColorManager.getRpColorByRpId(dictEquip.rpId+string.Empty))+"]"+dictEquip.name;
		equipStateLb.text = string.Empty;
		// The red requirement line appears only while the hero level is below heroLevel; otherwise
		// the label stays empty.
		if(dictEquip.heroLevel > int.Parse(instHero.level)){
			equipStateLb.text = "[FF0000]"+CharConfig.Instance.needHeroLevel+dictEquip.heroLevel;
		}
		equipIntroduce.text = "[869fa6]"+dictEquip.description;
		UpdateThing();
		ArrayList list = DictManager.findData<DictEquipProp>(new string[]{"equipId"},new object[]{dictHeroEquip.equipId});
		string propStr = string.Empty;
		for(int i=0;i<list.Count;i++){
			DictEquipProp dict1 = list[i] as DictEquipProp;
			DictFightProp prop = DictManager.getDataById<DictFightProp>(dict1.propId+string.Empty);
			if(instMagic != null){
				// The bonus comes from the level-up row for this rarity and enchant level. For
				// example, fightValue 100 with a level-up fightValue of 0.2 shows "100 +20"; both
				// parts are truncated to int.
				ArrayList style = DictManager.findData<DictEquipLevelUp>(new string[]{"rpId","level"},new object[]{dictEquip.rpId,instMagic.level});
				if(style.Count > 0){
					DictEquipLevelUp levelUp = style[0] as DictEquipLevelUp;
					propStr = propStr + "[EAE0B5]"+prop.name+": [-][FFDE00]"+(int)dict1.fightValue+"[-][61EA17] +"+(int)(dict1.fightValue*levelUp.fightValue)+"[-]\n";
				}else
					propStr = propStr + "[EAE0B5]"+prop.name+": [-][FFDE00]"+(int)dict1.fightValue+"[-]\n";
			}else
				propStr = propStr + "[EAE0B5]"+prop.name+": [-][FFDE00]"+(int)dict1.fightValue+"[-]\n";
		}
		equipProp.text = string.Empty+propStr;
		//提现碎片组合物品
		StartCoroutine(SetAimThing(dictEquip.thingId+string.Empty));
	}
	/// <summary>
	/// Sets the aim thing.
	/// </summary>
	/// <returns>The aim thing.</returns>
	/// <param name="thingId">Thing identifier.</param>
	public IEnumerator SetAimThing(string thingId){
		// The entry is added one frame after the coroutine starts.
		yield return 0;
		GameObject aim = ResManager.getRes("heros/fumo/AimThingItem") as GameObject;
		// Each new step is appended at the end of the grid and clicked at once, so it becomes both
		// the last and the selected step.
		GameObject ned = NGUITools.AddChild(thingGrid.gameObject,aim);
		UIEventListener.Get(ned).onClick = ItemClickHandler;
		ned.GetComponent<AimThingItem>().SetInfo(thingId);
		thingGrid.Reposition();
		ItemClickHandler(ned);
	}
	/// <summary>
	/// Items the click handler.
	/// </summary>
	/// <param name="obj">Object.</param>
	void ItemClickHandler(GameObject obj){
		// Trims the chain after the clicked step. For example, with steps A, B, C, clicking B
		// gives num 1, so C is destroyed, A shows an arrow and B does not.
		List<Transform> list = thingGrid.GetChildList();
		int num = list.IndexOf(obj.transform);
		List<Transform> temper = new List<Transform>();
		for(int i=num+1;i<list.Count;i++){
			// Detaching before Destroy keeps the removed steps out of the grid's Reposition,
			// because Unity's Destroy only takes effect at the end of the frame.
			list[i].gameObject.transform.parent = null;
			Destroy(list[i].gameObject);
			temper.Add(list[i]);
		}
		foreach(Transform t in temper){
			if(list.Contains(t)){
				list.Remove(t);
			}
		}
		temper.Clear();
		thingGrid.Reposition();
		for(int i=0;i<list.Count;i++){
			if(i == num){
				list[i].GetComponent<AimThingItem>().ShowArrow(false);
			}else{
				list[i].GetComponent<AimThingItem>().ShowArrow(true);
			}
		}
		AimThingItem item = obj.GetComponent<AimThingItem>();
		SetThing(item.thing.id+string.Empty);
	}
	/// <summary>
	/// Lds the thing.
	/// </summary>
	/// <param name="thingId">Thing identifier.</param>
	public void SetThing(string thingId){
		// Any synthesis row for the thing, whatever its conditionTypeId, makes it composable;
		// otherwise its drop sources are shown.
		ArrayList conditionList = DictManager.findData<DictThingSynthesis>(new string[]{"thingId"},new object[]{thingId});
		if(conditionList.Count > 0){
			// Both children are created on first need and reused afterwards, and only one of them
			// is active at a time.
			if(compose == null){
				compose = ResManager.getRes("MUI/hero/compose") as GameObject;
				compose = NGUITools.AddChild(gameObject,compose);
			}
			compose.SetActive(true);
			if(obtain != null){
				obtain.SetActive(false);
			}
			compose.GetComponent<ComposeHandler>().SetInfo(thingId);
		}else{
			if(obtain == null){
				obtain = ResManager.getRes("MUI/hero/obtain") as GameObject;
				obtain = NGUITools.AddChild(gameObject,obtain);
			}
			obtain.SetActive(true);
			if(compose != null){
				compose.SetActive(false);
			}
			obtain.GetComponent<ObtainHandler>().SetInfo(thingId);
		}
	}

	/// <summary>
	/// update thing info
	/// </summary>
	public void UpdateThing(){
		// Returns early while the panel is inactive.
		if(this.gameObject == null || !this.gameObject.activeSelf) return;
		DictEquip dictEquip = DictManager.getDataById<DictEquip>(dictHeroEquip.equipId+string.Empty);
		InstPlayerThing thing = DataLogic.getThingById(dictEquip.thingId+string.Empty);
		if(thing == null){
			equipNum.text = "[EAE0B5]"+CharConfig.Instance.num+"[-]"+0;
		}else{
			equipNum.text = "[EAE0B5]"+CharConfig.Instance.num+"[-]"+thing.num;
		}
		// The equip button is first reset to a disabled grey state. It is enabled only when the
		// slot is empty and at least one of the equipment's thing is owned.
		equipBtn.GetComponent<UIButton>().enabled = false;
		equipBtn.GetComponent<UISprite>().spriteName = "mainBlackBtn1";
		equipBtn.GetComponentInChildren<UILabel>().color = Color.grey;
		if(instEquip == null && thing != null && int.Parse(thing.num) > 0){
			equipBtn.GetComponent<UIButton>().enabled = true;
			equipBtn.GetComponent<UISprite>().spriteName = "mainYellowBtn1";
			equipBtn.GetComponentInChildren<UILabel>().color = Color.white;
		}
		// The enchant button is shown only when level-up rows exist for this rarity and the slot
		// already holds the equipment.
		ArrayList equipMagic = DictManager.findData<DictEquipLevelUp>(new string[]{"rpId"},new object[]{dictEquip.rpId+string.Empty});
		fumoBtn.SetActive(false);
		if(equipMagic.Count >0 && instEquip != null){
			fumoBtn.SetActive(true);
			fumoBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_fumo;
		}
	}
}
