/*
 * One tile in the equipment grid. SetInfo finds this equipment's owned instance in the view's
 * response data and draws its icon, quality sprites and level. A click asks the owning view to
 * select this tile, and the view then sets selected on every tile so that only one highlight
 * shows.
 */
using UnityEngine;
using Y4;

public class KaerEquip : MonoBehaviour {
	
	public UISprite bg;
	public UISprite qualityFrame;
	public UISprite qualityGrain;
	public GameObject selectbg;

	public UITexture headTexture;
	public UILabel levelLabel;
	
	private bool _selected;
	
	private KaerEquipView kaerEquipView;
	
	public InstKaerEquip instEquip;
	public DictKaerEquip dictKaerEquip;
	
	void Start()
	{
		UIEventListener.Get(gameObject).onClick = ClickHandler;
	}

	
	public void SetInfo(DictKaerEquip dict, KaerEquipView view)
	{
		kaerEquipView = view;
		dictKaerEquip = dict;
		// Scans every owned entry, and if several share the id, the last match is kept.
		for(int i=0; i<kaerEquipView.repData.instKaerEquip.Count;i++)
		{
			if(kaerEquipView.repData.instKaerEquip[i].equipId == dict.id)
			{
				instEquip = kaerEquipView.repData.instKaerEquip[i];
			}
		}
		headTexture.mainTexture = ResManager.getRes(UrlManager.KaerEquip + dict.id) as Texture;
		
		bg.spriteName = "mainQualityBg"+ColorManager.getRpColorByRpId(instEquip.rpId+string.Empty);
		qualityFrame.spriteName = "mainQualityFrame"+ColorManager.getRpColorByRpId(instEquip.rpId+string.Empty);
		qualityGrain.spriteName = "mainQualityGrain"+ColorManager.getRpInnerColorByRpId(instEquip.rpId+string.Empty);
		
		levelLabel.text = instEquip.level;
	}
	
	void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		kaerEquipView.ShowSelelt(dictKaerEquip,instEquip);
	}
	
	public bool selected
	{
		get
		{
			return _selected;
		}
		set
		{
			_selected = value;
			if(selectbg != null)
				selectbg.SetActive(_selected);
		}
	}
}
