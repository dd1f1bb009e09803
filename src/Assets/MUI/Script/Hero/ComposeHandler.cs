/*
 * Shows the recipe for one target thing: the target icon, up to four ingredient cells placed by
 * ingredient count, the matching arrow graphic, and the coin cost. It also sends the compose
 * request. SetInfo must run before the compose button is used, because it stores the thing id and
 * cost row that ComposeEquip and UpdatePlayerInfo read. Clicking an ingredient passes its id back
 * to the parent panel chosen by comType. A successful compose runs SetInfo again so the counts
 * refresh. The cost label is recoloured whenever a player-info update event fires.
 */
using UnityEngine;
using System.Collections;
using I10NLibrary;
using I10NLibrary.Extensions;
using Y4;


public class ComposeHandler : ExtendedMonoBehaviour {

	public EquipItem3 aimItem;
	public GameObject composeBtn;
	public UILabel costLabel;
	public UILabel coLabel;
	public EquipItem4[] itemList;
	private string _thingId;
	public GameObject[] arrowList;
	/// <summary>
	/// 1 进阶面板发送数据
	/// </summary>
	private int comType = 0;
	/// <summary>
	/// Slot position tables indexed by ingredient count minus one: entry k holds k+1 local
	/// positions, one per visible ingredient cell.
	/// </summary>
	public ArrayList pos = new ArrayList();
	/// <summary>
	/// The coin-cost row found by the last SetInfo, or null when the thing has none;
	/// UpdatePlayerInfo recolours the cost from it.
	/// </summary>
	private DictThingSynthesis dts;
	// Use this for initialization
	void Start () {
		for(int i=0;i<itemList.Length;i++){
			UIEventListener.Get(itemList[i].gameObject).onClick=ClickItemHandler;
		}
		UIEventListener.Get(composeBtn).onClick = ComposeEquip;
		composeBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_compose;
		// Paired with the unregister in OnDestroy so the handler does not outlive this object.
		EventManager.RegisterHandler(EventName.UpdatePlayerInfo, UpdatePlayerInfo);
	}
	/// <summary>
	/// Sets the info.
	/// </summary>
	/// <param name="thingId">Thing identifier.</param>
	public void SetInfo (string thingId,int type=0){
		comType = type;
		_thingId = thingId;
		Vector3[] v0=new Vector3[]{new Vector3(201.6f,-102f,0)};
		Vector3[] v1=new Vector3[]{new Vector3(88f,-102f,0),new Vector3(325f,-102f,0)};
		Vector3[] v2=new Vector3[]{new Vector3(-3f,-102f,0),new Vector3(200f,-102f,0),new Vector3(404f,-102f,0)};
		Vector3[] v3=new Vector3[]{new Vector3(-3f,-102f,0),new Vector3(133f,-102f,0),new Vector3(265f,-102f,0),new Vector3(399f,-102f,0)};
		pos.Add(v0);
		pos.Add(v1);
		pos.Add(v2);
		pos.Add(v3);
		aimItem.SetInfo(thingId);
		// Rows with conditionTypeId 2 are the ingredients: conditionObj is the ingredient thing
		// and conditionValue the amount needed. With two rows, pos[1] is picked, the cells sit at
		// x 88 and 325, cells 2 and 3 are hidden, and only arrowList[1] is active.
		ArrayList synList = DictManager.findData<DictThingSynthesis>(new string[]{"thingId","conditionTypeId"},new object[]{thingId,2});
		Vector3[] v = pos[synList.Count-1] as Vector3[];
		for(int i=0;i<itemList.Length;i++){
			if(i < synList.Count){
				itemList[i].gameObject.SetActive(true);
				itemList[i].SetInfo(synList[i] as DictThingSynthesis);
				itemList[i].transform.localPosition = v[i];
			}else{
				itemList[i].gameObject.SetActive(false);
			}
		}
		for(int i=0;i<arrowList.Length;i++){
			if(synList.Count-1 == i){
				arrowList[i].SetActive(true);
			}else{
				arrowList[i].SetActive(false);
			}
		}
		// The first conditionTypeId 1 row is the coin cost; its conditionValue is compared with
		// the player's coin, which is parsed from a string.
		ArrayList conditionList = DictManager.findData<DictThingSynthesis>(new string[]{"thingId","conditionTypeId"},new object[]{thingId,1});
		costLabel.text = "0";
		if(conditionList.Count>0){
			dts = conditionList[0] as DictThingSynthesis;
			if(float.Parse(GlobalDataManager.player.coin) >= dts.conditionValue){
				costLabel.text = string.Format("[61EA17]{0}",dts.conditionValue);
			}else{
				costLabel.text = string.Format("[FF0000]{0}",dts.conditionValue);
			}
			// A cost of zero or less clears both labels and moves the button to x 208, the same
			// spot used when there is no cost row; a positive cost shifts it right to x 355 to
			// make room for the labels.
			if(dts.conditionValue<=0){
				costLabel.text = string.Empty;
				coLabel.text = string.Empty;
				composeBtn.transform.localPosition = new Vector3(208f,-258f,0);
			}else{
				coLabel.text = _("消耗金币");
				composeBtn.transform.localPosition = new Vector3(355f,-258f,0);
			}
		}else{
			dts = null;
			costLabel.text = string.Empty;
			coLabel.text = string.Empty;
			composeBtn.transform.localPosition = new Vector3(208f,-258f,0);
		}
	}
	/// <summary>
	/// click thing item
	/// </summary>
	/// <param name="obj">Object.</param>
	void ClickItemHandler(GameObject obj){
		SoundManager.clickSound();
		EquipItem4 item = obj.GetComponent<EquipItem4>();
		// comType 0 routes the clicked ingredient's id to ComposePanelHandler on the parent, and 1
		// routes it to KaerShengJiePanel; any other value only plays the sound.
		if(comType == 0){
			StartCoroutine(transform.parent.GetComponent<ComposePanelHandler>().SetAimThing(item.dictThing.id));
		}else if(comType == 1){
			StartCoroutine(transform.parent.GetComponent<KaerShengJiePanel>().SetAimThing(item.dictThing.id));
		}
	}
	/// <summary>
	/// send conpose data
	/// </summary>
	/// <param name="obj">Object.</param>
	void ComposeEquip(GameObject obj){
		SoundManager.clickSound();
		// Request "37" carries only the target thing id; the server reply arrives in
		// ComposeEquipResult.
		Common.netRequest("37",ComposeEquipResult,true,_thingId);
	}
	/// <summary>
	/// result
	/// </summary>
	/// <param name="data">Data.</param>
	void ComposeEquipResult(Y4.ReponseBody data){
		if(data.flag == 1){//数据
			// Running SetInfo again redraws owned counts and the cost colour after the compose has
			// changed them.
			SetInfo(_thingId,comType);
			//播放特效
			GameObject zb = aimItem.GetComponentInChildren<UISprite>().gameObject;
			// The effect is parented under the target icon's sprite, and EffectPlayOnDestroy is
			// attached to the new effect object.
			GameObject effect = NGUITools.AddChild(zb,(ResManager.getRes("heros/effect/Efc_UI_zhuangbei_hecheng") as GameObject));
			effect.AddComponent<EffectPlayOnDestroy>();
			// If the heroes panel is open, its equipment view is rebuilt for the same hero so the
			// new thing shows there too.
			GameObject herosPanel = GameUiHandler.instance.GetUiByName("herosPanel");
			if(herosPanel != null){
				EquipPanelHandler handler = herosPanel.GetComponentInChildren<EquipPanelHandler>();
				handler.StartCoroutine(handler.SetInfo(handler.instHero));
			}
		}
	}

	void UpdatePlayerInfo(CustomEvent obj){
		if(dts != null){
			// A zero or negative cost keeps the empty labels SetInfo left behind.
			if(dts.conditionValue <=0)return;
				if(float.Parse(GlobalDataManager.player.coin) >= dts.conditionValue){
					costLabel.text = string.Format("[61EA17]{0}",dts.conditionValue);
				}else{
					costLabel.text = string.Format("[FF0000]{0}",dts.conditionValue);
				}
		}
	}

	void OnDestroy(){
		EventManager.UnRegisterHandler(EventName.UpdatePlayerInfo, UpdatePlayerInfo);
	}
}
