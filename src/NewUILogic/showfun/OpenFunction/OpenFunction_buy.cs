/*
 * Shows a purchase prompt for one of two functions, chosen by the id given to setInfo: id 35 buys
 * stamina for diamonds and id 34 turns diamonds into gold coins. setInfo must run before Start,
 * because Start reads the stored id and callback. Confirming the prompt sends a network request,
 * and its reply goes to the caller's callback. On success a BuyGoldOrPhysicEvent is raised, and
 * after a coin purchase the coin prompt opens again through Start.
 */
using UnityEngine;
using System.Collections;
using System;
using Y4;

public class OpenFunction_buy : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
    /// <summary>
    /// Counts coin prompts shown by this instance. The first prompt uses the short MessageBox.Show
    /// overload, and later ones pass explicit confirm and cancel labels.
    /// </summary>
    int BuyGoldCont = 0;
    int funid;
	Action<object> callBackhandler;

	public void setInfo(int fid, Action<object> callBackhandler)
	{
		funid = fid;
		this.callBackhandler = callBackhandler;
	}
	void Start()
	{
		if (funid == 35)
		{
			// The price row is looked up with the bought-count string as its id. When no row
			// matches, row "11" is used, so counts past the table reuse that row's price.
			DictPhysicalConsume cost = DictManager.getDataById<DictPhysicalConsume>(GlobalDataManager.playerProp.physicalHaveBuyTimes);
			if (null == cost)
			{
				cost = DictManager.getDataById<DictPhysicalConsume>("11");
			}
			// The displayed count is the stored count minus one, e.g. stored "3" with limit "5"
			// shows "2/5".
			string showtimes = (int.Parse(GlobalDataManager.playerProp.physicalHaveBuyTimes) - 1) + "/" + GlobalDataManager.playerProp.physicalBuyTimes;
            //Note 特殊策划
			ArrayList ar = DictManager.findData<DictVIPOpenFunction>(new string[] { "vipId", "vipFunctionId" }, new object[] { GlobalDataManager.player.vipId, 1 });
			// When a VIP row exists for the player's vipId and function 1, its openTimes raises
			// the shown limit: limit 5 plus openTimes 2 shows "2/7".
			if (ar.Count > 0)
			{
				DictVIPOpenFunction dict = ar[0] as DictVIPOpenFunction;
				showtimes = (int.Parse(GlobalDataManager.playerProp.physicalHaveBuyTimes) - 1) 
					+ "/" + (int.Parse(GlobalDataManager.playerProp.physicalBuyTimes) + int.Parse(dict.openTimes));
			}
			MessageBox.Show(addPhysicalHandle, string.Format(@_("[{0}]确定花费[{1}]{2}[-]钻石\n购买[{3}]100[-]体力\n(今日已购买[{4}]{5}[-]次)[-]"),
																	"EAE0B5", "61EA17", cost.conditionValue, "61EA17", "61EA17", showtimes), "");
		}
		else if (funid == 34)
		{
			DictGoldToCoin dict = DictManager.getDataById<DictGoldToCoin>(GlobalDataManager.playerProp.goldToCoinHaveBuyTimes);

			ArrayList data = null;
			string nextlevel = GlobalDataManager.player.level;
			data = DictManager.findData<DictTeamLevelCoin>(new string[] { "teamLevel" }, new object[] { nextlevel });
			DictTeamLevelCoin leveldict = null;
			if (null != data && data.Count > 0)
			{
				leveldict = data[0] as DictTeamLevelCoin;
			}
			if (null == dict)
			{
				dict = DictManager.getDataById<DictGoldToCoin>("11");
			}
			string showtimes = (int.Parse(GlobalDataManager.playerProp.goldToCoinHaveBuyTimes) - 1) + "/" + GlobalDataManager.playerProp.goldToCoinBuyTimes;
			if (BuyGoldCont == 0)
			{	
                // The coin amount is coinRadio times the coin value of the row for the player's
                // level.
                MessageBox.Show(addCoinHandler, string.Format(@_("[{0}]确定花费[{1}]{2}[-]钻石\n购买[{3}]{4}[-]金币\n[-]"),
																		"EAE0B5", "61EA17", dict.goldConsume, "61EA17", dict.coinRadio * leveldict.coin), "");
			}
			else
			{
                
                MessageBox.Show(addCoinHandler, null, string.Format(@_("[{0}]确定花费[{1}]{2}[-]钻石\n购买[{3}]{4}[-]金币\n[-]"),
                                                                        "EAE0B5", "61EA17", dict.goldConsume, "61EA17", dict.coinRadio * leveldict.coin), 
								@_("确定购买"), @_("取消")	);

			}

			BuyGoldCont++;
		}
			
	}
	void addPhysicalHandle()
	{
		Common.netRequest("44", addPhysicalBack, true);
	}

	void addPhysicalBack(Y4.ReponseBody data)
	{
		// The callback gets every reply, failed ones included, while the event is sent only when
		// flag is 1.
		if (callBackhandler != null)
		{
			callBackhandler(data);
		}
		if (data.flag == 1)
		{
			EventManager.SendEvent(new BuyGoldOrPhysicEvent());
		}
			
	}
	void addCoinHandler()
	{
        Common.netRequest("111", AddCoinResult, true);
	}
	void AddCoinResult(Y4.ReponseBody data)
	{

		if (callBackhandler != null)
		{
			callBackhandler(data);
		}

		if (data.flag == 1)
		{
			EventManager.SendEvent(new BuyGoldOrPhysicEvent());
			//Note 此处有个额外的增益计算
			if (data.singleParam.Count > 0 && int.Parse(data.singleParam[0].indexOrder) > 1 )
			{
				DictGoldToCoin goldToCoin = DictManager.getDataById<DictGoldToCoin>(
											int.Parse(GlobalDataManager.playerProp.goldToCoinHaveBuyTimes) - 1 + "");
				if (null == goldToCoin)
				{
					goldToCoin = DictManager.getDataById<DictGoldToCoin>("11");
				}
				DictTeamLevelCoin teamLevel = DictManager.findData<DictTeamLevelCoin>(
					new string[] { "teamLevel" }, new object[] { GlobalDataManager.player.level })[0] as DictTeamLevelCoin;
				// Example: multiplier 3, coinRadio 1.5 and level coin 100 give
				// (3-1)*CeilToInt(15)*100 = 3000, which is shown as 3000/10 = 300.
				int bonusCoin = (int)((int.Parse(data.singleParam[0].indexOrder) - 1) 
					* Mathf.CeilToInt(goldToCoin.coinRadio * 10) * teamLevel.coin);
				string tColor = string.Empty;
				// The color tier depends on the multiplier: 8 and up, 5 to 7, or 2 to 4.
				if (int.Parse(data.singleParam[0].indexOrder) >= 8)
					tColor = "[FFC22D]" + bonusCoin / 10 + "[-]";
				else if ((int.Parse(data.singleParam[0].indexOrder) >= 5 ))
					tColor = "[C12FFF]" + bonusCoin / 10 + "[-]";
				else if (int.Parse(data.singleParam[0].indexOrder) >= 2)
					tColor = "[2DABFF]" + bonusCoin / 10 + "[-]";
				else{
					tColor = "[ACFD22]" + bonusCoin / 10 + "[-]";
				}
				

				// Confirming calls Start again, which raises BuyGoldCont and reopens the coin
				// prompt with explicit button labels.
				MessageBox.Show(()=> {
					Start();
				},null, string.Format(@_("[{0}]恭喜你出现[{1}]{2}[-]倍暴击\n额外获得{3}金币\n是否继续购买"),
						"EAE0B5", "61EA17", data.singleParam[0].indexOrder,tColor), @_("继续购买"), @_("取消"));
			}
			else
			{
				Start();
			}
		}
	}
}
