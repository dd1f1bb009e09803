/*
 * Draws one of the element inlay slots: SetInfo either fills the slot from an element (type ring,
 * icon, particle effect, exp bar and level) or shows it as empty with a fill hint. Clicking the
 * power button sends a level-up request; the reply patches the element in the owning view's
 * repData, makes the view redraw every slot, and then this slot redraws itself. With no magic
 * power left, a message box opens the split panel instead.
 */
using UnityEngine;
using Y4;

public class KaerElementItem : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
	public GameObject circleBg;
	public UISprite circleForward;
	public UILabel elementName;
	public UISprite icon; 
	public UILabel upExp;
	public UILabel upExpValue;
	public UILabel clickFillLb;
	public GameObject unFillBg;
	
	
	public GameObject zhuneng;
	public UILabel levelLb;//能量查看
	
	private KaerElementView kaerElementView = null;
	public InstKaerElement instElement = null;
	
	public UILabel clickFillLb1;
	
	
	/// <summary>
	/// Particle object attached under the icon for the current element type; SetInfo destroys the
	/// previous one first so redraws do not stack effects.
	/// </summary>
	private GameObject effect;
	void Start()
	{
		clickFillLb1.text = _("点击镶嵌");
		UIEventListener.Get (zhuneng).onClick = ClickHandler;
	}
	
	public void SetInfo(InstKaerElement inst,KaerElementView itemView)
	{
		instElement = inst;
		kaerElementView = itemView;
		
		if (instElement != null) {
			
			if (effect != null) {
				Destroy (effect);
			}
			
			zhuneng.SetActive(true);
			clickFillLb.text = string.Empty;
			unFillBg.SetActive(false);
			circleForward.gameObject.SetActive(true);
			circleBg.SetActive(true);
			icon.gameObject.SetActive(true);
			
			if (instElement.typeId == "1") {//冰
				circleForward.spriteName = "bing";
				icon.spriteName = "boll"+1;
				effect = NGUITools.AddChild (icon.gameObject, ResManager.getRes ("kaer/effect/Efc_ui_kaer_jineng_ice_001") as GameObject);
				
			} else if (instElement.typeId == "2") {//雷
            
				circleForward.spriteName = "lei";
				icon.spriteName = "boll" + 3;
                
				//为了技能好区分，雷元素火元素的icon调换了位置
				effect = NGUITools.AddChild (icon.gameObject, ResManager.getRes ("kaer/effect/Efc_ui_kaer_jineng_lightning_001") as GameObject);
				
			} else if (instElement.typeId == "3") {//火
           
				circleForward.spriteName = "huo";
				icon.spriteName = "boll" + 2;
                
				effect = NGUITools.AddChild (icon.gameObject, ResManager.getRes ("kaer/effect/Efc_ui_kaer_jineng_fire_001") as GameObject);
			}
			
			DictKaerElement dictKaerElement = DictManager.getDataById<DictKaerElement>(instElement.elementId);
			elementName.text = ("[FFDE00]"+ dictKaerElement.name);
			levelLb.text = "[FFDE00]"+ CharConfig.Instance.level + "  " + instElement.level;
			upExp.text = "[EAE0B5]"+CharConfig.Instance.uplevelExp;
			
			//是否满级
			if(  int.Parse(instElement.exp) >= dictKaerElement.exp)
			{
				upExpValue.text = ("[61EA17]" + instElement.exp + "[-]/"+ dictKaerElement.exp );
			}else{
				upExpValue.text = ("[FF0000]" + instElement.exp + "[-]/" + dictKaerElement.exp );
			}
			
			// Ring fill is the exp ratio, e.g. 30 of 120 gives 0.25; parsing as float keeps the
			// division from truncating to zero.
			circleForward.fillAmount = float.Parse(instElement.exp) / dictKaerElement.exp;
			
			//最大等级
			if(instElement.level == "10")
			{
				zhuneng.SetActive(false);
				upExp.text = string.Empty;
				upExpValue.text = "[FF0000]Max";
				circleForward.fillAmount = 1;
			}
		}
		else
		{
			if(zhuneng != null)
            {
                zhuneng.SetActive(false);
            }
			
			clickFillLb.text = "[869fa6]" + CharConfig.Instance.fillInfo;
			unFillBg.SetActive(true);
			circleForward.gameObject.SetActive(false);
			circleBg.SetActive(true);
			icon.gameObject.SetActive(false);
			
			elementName.text = string.Empty;
			upExp.text = string.Empty;
			levelLb.text = string.Empty;
			upExpValue.text = string.Empty;
		}
	}
	
	private void ClickHandler( GameObject obj )
	{
		// magicPower is held as a string; zero or less stops the request and opens a message box
		// whose callback opens the split panel.
		if( int.Parse(GlobalDataManager.player.magicPower ) <= 0)
		{
			MessageBox.Show( AlertHandler ,CharConfig.Instance.monengNoEnough,string.Empty);
			return;
		}
		
		// The reply goes to upLevelKaerYuanSu; instElement.pid names the element to upgrade.
		Common.netRequest("78", upLevelKaerYuanSu, true, instElement.pid);
	}
	
	/*提升元素等级*/
	private void upLevelKaerYuanSu(ReponseBody data)
	{
		// Only flag 1 is handled, and the code then reads instKaerElement[0], so a successful
		// reply has to carry at least one element.
		if(data.flag == 1)
		{
			if(data.instPlayerTeam.Count > 0)
			{
				GlobalDataManager.player = data.instPlayerTeam[0];
			}
			
			if(instElement.pid == data.instKaerElement[0].pid)
			{
				// The level-up effect plays only when the returned level is above the shown one,
				// and gets an EffectPlayOnDestroy component.
				if(int.Parse(data.instKaerElement[0].level) > int.Parse(instElement.level))
				{
					GameObject effect = NGUITools.AddChild(icon.gameObject, ResManager.getRes("kaer/effect/Efc_ui_kaer_xiangqian_shengji") as GameObject);
					effect.AddComponent<EffectPlayOnDestroy>();
				}
				instElement = data.instKaerElement[0];
			}
			
			//先找到数据进行下替换
			for( int i=0; i<kaerElementView.repData.instKaerElement.Count; i++ )
			{
				if( kaerElementView.repData.instKaerElement[i].pid == data.instKaerElement[0].pid )
				{
					kaerElementView.repData.instKaerElement[i] = data.instKaerElement[0];
				}
			}
			
			kaerElementView.UpdateViewData(kaerElementView.repData);
			// Redraws this slot again from instElement after the full view refresh.
			SetInfo(instElement, kaerElementView);
		}
	}
	
	private void AlertHandler()
	{
		GameObject panel = GameUiHandler.instance.AddToGameUi(
			ResManager.getRes("kaer/fillIn/kaerElementSplitPanel") as GameObject, 0, false);
		KaerElementSplitPanel script = panel.GetComponent<KaerElementSplitPanel>();
		script.SetInfo(kaerElementView);
	}
}
