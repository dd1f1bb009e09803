/*
 * Runs the arena shop panel. SetInfo takes a server reply, keeps its shop entries sorted by index
 * order, and stores the refresh count and the cooldown. It then fills the grid through a
 * coroutine. Clicking refresh looks up the diamond cost for the current refresh count and asks for
 * confirmation. A successful refresh reply goes back into SetInfo and then updates the arena
 * panel. Update counts the cooldown down once a second and re-enables the button when it reaches
 * zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class ArenaShopHandler : ExtendedMonoBehaviour {
	
	public UILabel tipLb;
	public UILabel timeLb;
	
	public GameObject refreshBtn;
	
	public UIGrid table;
	private int coolTime = 0;
	public UILabel rongYaoLb;
	
	private List<Y4.InstPlayerShop> shopList = null;
	private string refreshTime = "1";
	private float timeStep = 1f;
	private int second=0;
	private int minute=0;
	private int hour=0;
	
	
	// Use this for initialization
	void Start () {		
		UIEventListener.Get(refreshBtn).onClick=RefrshHandler;
		refreshBtn.GetComponentInChildren<UILabel>().text = SingletonMonoBehaviourBase<CharConfig>.Instance.btnName_Refresh;
		
		
	}
	
	void RefrshHandler ( GameObject obj)
	{
		SoundManager.clickSound();
		string shopType = "1";
		
		// A count at or below zero is looked up as 1, and the lookup always uses shop type "2".
		if(int.Parse(refreshTime) <=0)
           refreshTime = 1+string.Empty;
		
		shopType="2";
			
		DictShopRefreshConsume refreshConsume;
		ArrayList a = DictManager.findData<DictShopRefreshConsume>(new string[]{"shopType","refreshTimes"}, new object[]{ shopType,refreshTime });
		
		// When no row matches this count, the row described as "max" gives the cost.
		if(a.Count == 0)
		{		
			ArrayList maxArr = 
				DictManager.findData<DictShopRefreshConsume>(new string[]{"shopType","description"}, new object[]{ shopType ,"max" });
			refreshConsume = maxArr[0] as DictShopRefreshConsume;
		}
		else
		{	refreshConsume = a[0]as DictShopRefreshConsume;	}
		int xx = (int)refreshConsume.conditionValue;
		
        MessageBox.Show(okHandler, string.Format(@_("确定花费[61EA17]{0}[-]钻石刷新商店"), xx), string.Empty);		
	}
	
	void okHandler()
	{
		Common.netRequest("57",netRefreshShopResult,true);
	}
	
	void netRefreshShopResult(Y4.ReponseBody data){
		
		
		if(data.flag ==1){
			SetInfo(data);
			
			GameObject content = GameUiHandler.instance.GetUiByName("arenaPanel");
			
			content.GetComponent<ArenaPanelHandler>().BuyThingUpdate();
			
			
			
			
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// With no cooldown left, the button stays enabled and nothing is counted down.
		if(coolTime <= 0)
        {
			refreshBtn.GetComponent<UIButton>().enabled = true;
			return;
		}
		timeStep -=Time.deltaTime;
		
		// Frame times are summed until one second has passed, and then one second is taken off the
		// cooldown.
		if( timeStep<= 0 )
		{
			timeStep = 1f;
			coolTime -= 1;
			hour = coolTime/3600;
			// For example, 3725 seconds gives hour 1, minute 2 and second 5, which is shown as
			// "01:02:05".
			minute = (coolTime - hour*3600)/60 ;
		    second = (coolTime - hour*3600)%60;		
			
			string str =System.DateTime.Parse(string.Format("{0}:{1}:{2}",hour,minute,second)).ToString("HH:mm:ss");
			timeLb.text = string.Format(SingletonMonoBehaviourBase<CharConfig>.Instance.arenaRefresh+"：[FFCC66]{0}[-]",str);	
		}
		
		rongYaoLb.text ="[FFDE00]"+ GlobalDataManager.player.pvpMedal + string.Empty;
	
	}
	
	
	public void SetInfo(Y4.ReponseBody data)
	{
		shopList = data.instPlayerShop;
		if(data.instShopRefTimes.Count>0)
		 refreshTime = data.instShopRefTimes[0].refTimes;
		
		shopList.Sort(SortHandler);
		
		Y4.CoolingTime cool = data.coolingTime.Count>0?data.coolingTime[0]:null;
		if(cool != null)
		{
			// remainTime is in milliseconds, and integer division drops any part of a second.
			coolTime = int.Parse(cool.remainTime)/1000;
			refreshBtn.GetComponent<UIButton>().enabled = coolTime>0?false:true;
		}
		
		tipLb.text = "[869fa6]"+SingletonMonoBehaviourBase<CharConfig>.Instance.arenaShopTip;
		rongYaoLb.text = "[FFDE00]"+ GlobalDataManager.player.pvpMedal + string.Empty;
		
		StartCoroutine(LoadItem());
	}
	
	IEnumerator LoadItem()
	{
		GameUiHandler.instance.RemoveGridAllChild(table);
		for( int i = 0 ;i<shopList.Count ;i++ )
		{
			GameObject obj =NGUITools.AddChild( table.gameObject , ResManager.getRes("MUI/arena/arenaShopItem") as GameObject);	
			ArenaShopItem item =obj.GetComponent<ArenaShopItem>();
			item.SetInfo( shopList[i]);
			table.Reposition();
			
			// Waits one frame after each item, so the grid fills gradually.
			yield return 0;
		}
		
	}
	
	
	/// <summary>
	/// Sorts in ascending order by the numeric value of indexOrder.
	/// </summary>
	private int SortHandler(Y4.InstPlayerShop instA ,Y4.InstPlayerShop instB)
	{
		if(int.Parse(instA.indexOrder)<int.Parse(instB.indexOrder))
		{
			return -1;
		}
		else if(int.Parse(instA.indexOrder)==int.Parse(instB.indexOrder))
		{
			return 0;
		}
		return 1;
	}
	
}
