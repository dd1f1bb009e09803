/*
 * Displays one arena shop entry and buys it. SetInfo must run first: it stores the shop record,
 * follows shopThingId to the shop item, its thing and its rarity record for icon, frame and text,
 * and lays out up to two prices. Awake wires the button to BuyHandler, which sends the stored pid.
 * BuyResult then marks the entry sold and asks the arena panel to refresh.
 */
using UnityEngine;
using System.Collections;
using I10NLibrary.Extensions;

public class ArenaShopItem : MonoBehaviour {
	
	public UISprite bg;
	public UISprite qualityFrame;
	public UITexture headTex;
	public GameObject recomment;
	
	public UILabel numLb;
	public UILabel nameLb;
	public UILabel descriptLb;
	
	public UILabel costCoinLabel;			
	public UILabel costRongYaoLabel;			
				
	
	public GameObject coinObj;
	public GameObject rongyaoObj;
	
	public GameObject buyBtn;
	public GameObject sellOut;	
	public UILabel sellOutLb;
	
	
	/// <summary>
	/// Set by SetInfo; BuyHandler reads its pid, so a click before SetInfo would dereference null.
	/// </summary>
	private Y4.InstPlayerShop instPlayerShop = null;
	
	void Awake()
	{
		UIEventListener.Get(buyBtn).onClick=BuyHandler;
		buyBtn.GetComponentInChildren<UILabel>().text = SingletonMonoBehaviourBase<CharConfig>.Instance.btnName_Exchange;
		sellOutLb.text = SingletonMonoBehaviourBase<CharConfig>.Instance.lbName_sellOut;
	}
	
	void BuyHandler(GameObject obj)
	{
		SoundManager.clickSound();
		Common.netRequest("58",BuyResult,true, new string[]{instPlayerShop.pid} );
	}
	
	
	public void BuyResult(Y4.ReponseBody data)
	{
		// Only flag 1 changes anything; any other response leaves the entry buyable.
		if(data.flag ==1)
		{
			// Once the flag is set, the sold-out state is shown the same way SetInfo shows it for
			// an entry that was already sold.
			instPlayerShop.isSale="1";
			if(instPlayerShop.isSale =="1")
			{
				buyBtn.SetActive(false);
				sellOutLb.gameObject.SetActive(true);
				sellOut.SetActive(true);
			}
			
			
			
			GameObject content = GameUiHandler.instance.GetUiByName("arenaPanel");
			
			content.GetComponent<ArenaPanelHandler>().BuyThingUpdate();
			
			
		}
		
	}
	
	public void SetInfo(Y4.InstPlayerShop item)
	{
		instPlayerShop = item;
		
		
		
		DictShopThing shopData =  DictManager.getDataById<DictShopThing>(item.shopThingId); 
		
		DictThing thing = DictManager.getDataById<DictThing>(shopData.thingId+"");
		
		DictRp dictRp = DictManager.getDataById<DictRp>(thing.rpId+"");
		
		headTex.mainTexture =  ResManager.getRes(UrlManager.ThingsUrl+thing.image)as Texture;
		
		// A missing rarity record leaves the prefab's frame and background sprites as they were.
		if(dictRp!=null){
			qualityFrame.spriteName = "mainQualityFrame"+dictRp.rpColor;
			bg.spriteName = "mainQualityBg"+dictRp.rpColor;
		}
		
		
		
		//以下是价格
		coinObj.SetActive(false);
		rongyaoObj.SetActive(false);
		costRongYaoLabel.text = string.Empty;
		costCoinLabel.text = string.Empty;	
		
		bool hasCoin = false;
		bool hasRongyao = false;		
		
		
		// A conditionObj of 3 fills the coin label and 7 fills the rongyao label; other price rows
		// are ignored.
		ArrayList list  = DictManager.findData<DictShopThingPrice>(new string[]{"shopThingId"}, new object[]{ shopData.id });
		
		foreach (DictShopThingPrice item2 in list) {
		
			if(item2.conditionObj==3)
			{
				costCoinLabel.text = "[FFDE00]" + item2.conditionValue;
				coinObj.SetActive(true);	
				hasCoin = true;
			}else if(item2.conditionObj == 7)
			{
				costRongYaoLabel.text ="[FFDE00]" + item2.conditionValue;
				rongyaoObj.SetActive(true);
				hasRongyao = true;
				
			}
			
		}		
		
		// With both prices, rongyao takes the left slot and coin the right. A single price takes
		// the left slot. With neither, both stay hidden and unmoved.
		if(hasCoin == true && hasRongyao ==true)
		{
			costRongYaoLabel.transform.localPosition = new Vector3(-110,-78,0);
			rongyaoObj.transform.localPosition = new Vector3(-192,-78,0);
			
			costCoinLabel.transform.localPosition = new Vector3(33,-78,0);
			coinObj.transform.localPosition =  new Vector3(-46f,-78,0);
		}
		if(hasCoin ==true && hasRongyao==false)
		{
			costCoinLabel.transform.localPosition = new Vector3(-110,-78,0);
			coinObj.transform.localPosition =  new Vector3(-192f,-78,0);
		}
		
		if(hasCoin == false && hasRongyao ==true)
		{			
			costRongYaoLabel.transform.localPosition = new Vector3(-110,-78,0);
			rongyaoObj.transform.localPosition = new Vector3(-192,-78,0);
		}
		
		
		
		
		
		recomment.SetActive(false);
		//具体内容
		DictShopThing itemPrice =DictManager.getDataById<DictShopThing>(item.shopThingId); 
		numLb.text = itemPrice.num+string.Empty;
		nameLb.text =  "[" +ColorManager.getQualityColor(ColorManager.getRpColorByRpId(thing.rpId+string.Empty)) + "]"+thing.name;
		descriptLb.text ="[EAE0B5]"+thing.description;
		
		// Resets the sold-out state before checking isSale; buyBtn is not re-enabled here.
		sellOut.SetActive(false);
		sellOutLb.gameObject.SetActive(false);
		if(item.isSale =="1")
		{
			sellOutLb.gameObject.SetActive(true);
			buyBtn.SetActive(false);
			sellOut.SetActive(true);
		}
		
	}
	
}
