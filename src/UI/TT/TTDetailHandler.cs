/*
 * Runs a timed deployment duel between the player's slots and the enemy's slots, with the turn
 * order written for slots 0 to 3. Each turn has its own countdown driven by InvokeRepeating. When
 * the last slot is filled, a five-second countdown copies every formation into BattleConst and
 * loads the battle. SetInfo takes the server reply, labels both sides and builds the enemy data,
 * and ArrayResult stores a formation in the slot at curIndex. Static fields carry the reply and
 * the results across scene loads: ShowFightResult grades the results, returns to town and marks
 * each slot, and OnDestroy clears the statics.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;

public class TTDetailHandler : MonoBehaviour {

	/// <summary>
	/// The self item list.
	/// </summary>
	public List<TTItem> selfList;
	
	/// <summary>
	/// The enemy item list.
	/// </summary>
	public List<TTItem> enemyList;
	
	/// <summary>
	/// The self name lb.
	/// </summary>
	public UILabel selfNameLb;
	
	/// <summary>
	/// The enemy name lb.
	/// </summary>
	public UILabel enemyNameLb;

	/// <summary>
	/// The time out lb.
	/// </summary>
	public UILabel timeOutLb;

	/// <summary>
	/// The cur click item.
	/// </summary>
	public TTItem curClickItem;

	/// <summary>
	/// The instance.
	/// </summary>
	public static TTDetailHandler instance;

	/// <summary>
	/// The rep data.
	/// </summary>
	public static ReponseBody repData;

	/// <summary>
	/// The pvp m.
	/// </summary>
	public static ArenaItemInfo pvpM;

	/// <summary>
	/// 剩余时间。
	/// </summary>
	int leftTime = 0;

	/// <summary>
	/// 最大时间。
	/// </summary>
	int maxTime = 20;

	/// <summary>
	/// The cur index.
	/// </summary>
	int curIndex = 0;
	
	/// <summary>
	/// The result list.
	/// </summary>
	public static List<int> resultList = new List<int>();

	/// <summary>
	/// The fight data.
	/// </summary>
	public static ReponseBody fightData;

	/// <summary>
	/// 可选择的随机列表。
	/// </summary>
	List<int> selectIndexList = new List<int>{0,1,2,3};

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		// The static instance lets the static ShowFightResult reach this panel, and
		// TTItemInfo.Init runs before the first slot opens.
		instance = this;
		TTItemInfo.Init ();
		for (int i = 0; i < selfList.Count; i++) {
			// Only the player's slots get click handlers; enemy slots are filled by the timer
			// alone.
			UIEventListener.Get (selfList [i].gameObject).onClick = ClickItemHandler;
		}
		// Starts the chain with player slot 0, and each timeout then opens the next turn.
		InitItem (TTItemType.Self, 0);
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable(){
	}

	/// <summary>
	/// Inits the item.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="index">Index.</param>
	/// 
	void InitItem(TTItemType type,int index){
		// Index guard; the turn order itself never goes past 3.
		if (index >= selfList.Count) {
			return ;
		}
		curIndex = index;
		if (type == TTItemType.Self) {
			selfList [index].Init ();
			selfList [index].MoveToPostion ();
			// Every turn gets a fresh 20-second countdown. The timer first fires one second later
			// and then every second until it is cancelled.
			leftTime = maxTime;
			InvokeRepeating ("SelfTimeOut", 1, 1);
		} else {
			enemyList [index].Init ();
			enemyList [index].MoveToPostion ();
			leftTime = maxTime;
			InvokeRepeating ("EnemyTimeOut", 1, 1);
		}
	}

	/// <summary>
	/// Selfs the time out.
	/// </summary>
	void SelfTimeOut(){
		if (leftTime <= 0) {
			leftTime = 0;
			CancelInvoke("SelfTimeOut");
			if (DeploySystem.Instance != null) {
				// If the deploy panel is still open when time runs out, the return button handler
				// runs before the slot is filled automatically.
				GameUiHandler.instance.returnBtnHandler();
			}
			// A player slot left empty gets the prepared formation from TTItemInfo.
			if(selfList[curIndex].heroList == null){
				ArrayResult(TTItemInfo.prepareSelfHeroList,TTItemInfo.prepareSelfPosList,TTItemInfo.prepareFight + "",TTItemType.Self);
			}

			// Turn order traced through both timeout methods: Self 0, Enemy 0, Enemy 1, Self 1,
			// Self 2, Enemy 2, Enemy 3, Self 3, then the fight countdown.
			if(curIndex == 0){
				InitItem(TTItemType.Enemy,curIndex);
			}else if(curIndex == 1){
				curIndex ++;
				InitItem(TTItemType.Self,curIndex);
			}else if(curIndex == 2){
				InitItem(TTItemType.Enemy,curIndex);
			}else{
				// After the last player slot a 5-second FightTimeOut countdown starts, so the
				// label below shows 5.
				leftTime = 5;
				InvokeRepeating ("FightTimeOut", 1, 1);
			}

			
		} else {
			leftTime --;
			//提前5秒发送卡牌选择。
			if(leftTime == 15){
				TTItemInfo.ArraySelf();
			}
		}
        // : 摆阵
		timeOutLb.text = "[FFFFFF]" + CharConfig.Instance.setArraying + "  [FFDE00]" + leftTime + "[-][-]";


		// While the deploy panel is open, its enter button mirrors the same countdown; it needs a
		// child named timeOutLabel.
		if (DeploySystem.Instance != null) {
			UIButton enterBtn = DeploySystem.Instance.enterBtn;
			Transform t = enterBtn.transform.FindChild("timeOutLabel");
			t.GetComponent<UILabel>().text = "[EAE0B5]"  + CharConfig.Instance.setTime + "[-][FFDE00]" + leftTime + "[-]";
		}
	}

	/// <summary>
	/// Enemys the time out.
	/// </summary>
	void EnemyTimeOut(){
		
		if (leftTime <= 0) {
			leftTime = 0;
			CancelInvoke("EnemyTimeOut");
			if(curIndex == 0){
				curIndex ++;
				InitItem(TTItemType.Enemy,curIndex);
			}else if(curIndex == 1){
				InitItem(TTItemType.Self,curIndex);

			}else if(curIndex == 2){
				curIndex ++;
				InitItem(TTItemType.Enemy,curIndex);
			}else{
				InitItem(TTItemType.Self,curIndex);
			}
		} else {
			leftTime --;
			if(leftTime == 10){
				// Random.Range with ints excludes the upper bound, so with four entries left the
				// index is 0, 1 or 2. Removing the entry means no formation value is drawn twice.
				int index = Random.Range(0,selectIndexList.Count -1);
				int fight = selectIndexList[index];
				selectIndexList.RemoveAt(index);
				
				// ArrayResult sets leftTime to 0, so the enemy turn ends on the next tick instead
				// of counting down the remaining 10 seconds.
				ArrayResult(TTItemInfo.enemyHeroList[fight],TTItemInfo.enemyPosList[fight],TTItemInfo.enemyFightList[fight] + "",TTItemType.Enemy);
			}
			
		}
        //摆阵
		timeOutLb.text = "[FFFFFF]" + CharConfig.Instance.setArraying + " [FFDE00]" + leftTime + "[-][-]";
	}

	/// <summary>
	/// Fights the time out.
	/// </summary>
	void FightTimeOut(){
		if (leftTime <= 0) {
			leftTime = 0;
			CancelInvoke ("FightTimeOut");
			// The lists are recreated so that no earlier duel's data reaches this battle; entry i
			// in each list matches slot i.
			BattleConst.ttSelfHeroList = null;
			BattleConst.ttSelfHeroList = new System.Collections.ArrayList();
			BattleConst.ttSelfPosList = null;
			BattleConst.ttSelfPosList = new System.Collections.ArrayList();
			BattleConst.ttEnemyHeroList = null;
			BattleConst.ttEnemyHeroList = new System.Collections.ArrayList();
			BattleConst.ttEnemyPosList = null;
			BattleConst.ttEnemyPosList = new System.Collections.ArrayList();
			BattleConst.playerPVPHeroInfo = new List<PlayerPVPHeroInfo>();
			// Relies on repData having been set by SetInfo before the countdown ends.
			BattleConst.playerPVPHeroInfo.AddRange(repData.playerPVPHeroInfo);
			for(int i = 0; i < selfList.Count;i ++){
				BattleConst.ttSelfHeroList.Add(selfList[i].heroList);
				BattleConst.ttSelfPosList.Add(selfList[i].posList);
				BattleConst.ttEnemyHeroList.Add(enemyList[i].heroList);
				BattleConst.ttEnemyPosList.Add(enemyList[i].posList);
			}
			// Win count, round and battle info restart for the new series.
			BattleConst.ttPvpWinCount = 0;
			BattleConst.ttPvpRound = 0;
			BattleConst.ttBattleInfo = null;
			// The callback passed to loadBattle removes the town UI.
			BattleHandler.loadBattle(0,(int)FunctionIndex.tt,() => {
                Common.RemoveTownUI();
			});
		} else {
			leftTime --;
		}
        timeOutLb.text = CharConfig.Instance.fightLeftTime + " " + leftTime;
	}


	/// <summary>
	/// Clicks the item handler.
	/// </summary>
	/// <param name="obj">Object.</param>
	void ClickItemHandler(GameObject obj){
		TTItem item = obj.GetComponent<TTItem> ();
		// Only player slots that are still empty open the deploy panel; filled slots and enemy
		// slots ignore clicks.
		if (item.type == TTItemType.Self && item.heroList == null) {
			curClickItem = item;
			GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/util/DeployPanel") as GameObject, 0, true);
            // DeploySystem.Instance is used right after AddToGameUi. The enter button's text
            // sprite is then swapped to the ttConfig sprite.
            DeploySystem.Instance.SetInfo((int)FunctionIndex.tt, () => { }, true);
			if (DeploySystem.Instance != null) {
				UIButton enterBtn = DeploySystem.Instance.enterBtn;
				Transform t = enterBtn.transform.FindChild("text");
				t.GetComponent<UISprite>().spriteName = "ttConfig";
			}

		}
	}

	/// <summary>
	/// Arrays the result.
	/// </summary>
	/// <param name="heroList">Hero list.</param>
	/// <param name="posList">Position list.</param>
	/// <param name="fight">战斗标识。</param>
    public void ArrayResult(ArrayList heroList = null, ArrayList posList = null, string fight = "", TTItemType type = TTItemType.Self)
    {
        if (type == TTItemType.Self)
        {
            // The formation goes to the slot of the current turn at curIndex, which is not
            // necessarily curClickItem.
            selfList[curIndex].SetInfo(heroList, posList, fight);
            TTItemInfo.AddOnPosHero(heroList);
            // Zeroing leftTime makes the running timer close this turn on its next tick.
            leftTime = 0;


        }
        else
        {
            enemyList[curIndex].SetInfo(heroList, posList, fight);
            TTItemInfo.enemyOnPosList.AddRange(heroList);
            leftTime = 0;
        }
    }

	/// <summary>
	/// Sets the info.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetInfo(ReponseBody data){
		// Stored statically so that FightTimeOut can read playerPVPHeroInfo later.
		repData = data;
		selfNameLb.text = "[EAE0B5]" + GlobalDataManager.player.name + "[-]   [FFDE00]" + CharConfig.Instance.level + "  " +GlobalDataManager.player.level + "[-]";
		// singleParam needs at least three entries: [1] follows the level text, [0] comes after
		// it, and [2] is read below as the robot flag.
		enemyNameLb.text = "[FFDE00]" + CharConfig.Instance.level + "  " + data.singleParam [1].indexOrder + "   [-][EAE0B5]" + data.singleParam [0].indexOrder + "[-]";
		pvpM = new ArenaItemInfo ();
		// Any value other than "0" marks the opponent as a robot.
		pvpM.isRobot = data.singleParam[2].indexOrder == "0" ? false : true;
		foreach (InstHeroRobot hero in data.instHeroRobot) {
			pvpM.pvpHeroRobotList.Add(hero);
		}
		pvpM.Convert ();
		// Enemy formations are prepared after pvpM is converted, and EnemyTimeOut later draws from
		// TTItemInfo's enemy lists.
		TTItemInfo.ArrayEnemy();
	}

	/// <summary>
	/// Shows the fight result.
	/// </summary>
	/// <param name="result">Result.</param>
	public static void ShowFightResult(List<int> result,ReponseBody data){
		resultList = result;
		fightData = data;
        System.Predicate<int> match = new System.Predicate<int>(((int vo) =>
        {
            return vo == 1;
        }));

        // Counts the rounds whose result is 1.
        List<int> list = resultList.FindAll(match);
		int jgNum;
        // Grading by wins: {1,0,1,1} has 3 wins, giving 1; {1,0,1,0} has 2, giving 0; {0,0,1,0}
        // has 1, giving -1.
        if (list.Count > 2)
        {
            jgNum = 1;//赢了
        }
        else if (list.Count == 2)
        {
            jgNum = 0;//平了
        }
        else
        {
            jgNum = -1;//输了
        }
        // Once the town scene loads, the win panel gets the reply and the grade, and an open
        // ttEnterPanel refreshes its counts through UpDateView.
        SceneManager.LoadScene("town", () =>
        {
            GameObject win = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/tt/ttWin") as GameObject, 0, false);
            win.GetComponent<TTWinHandler>().SetInfo(fightData,jgNum);
            //ΑT敌界面刷新
            GameObject ttEnter = GameObject.Find("ttEnterPanel");
            if (ttEnter != null)
            {
                ttEnter.GetComponent<TTEnterHandler>().UpDateView();
            }
        },true,false);

        // Runs at once, not inside the scene callback, so instance must still exist at this point.
        instance.UpdateResult();

	}


	/// <summary>
	/// Updates the result.
	/// </summary>
	public void UpdateResult(){
		// Slot i reads resultList[i], so the list needs at least one entry per player slot.
		if (resultList != null && resultList.Count > 0) {
			for(int i = 0 ;i < selfList.Count;i ++){
				selfList[i].SetFightResult(resultList[i]);
				if(resultList[i] == 1){//如果赢了，跑输。
					enemyList[i].SetFightResult(0);
				}else{
					// The enemy slot shows the opposite result: a 1 for the player gives 0, and
					// any other value gives 1.
					enemyList[i].SetFightResult(1);
				}
			}
			// resultList refers to the list passed to ShowFightResult, so clearing it also empties
			// the caller's list; the grade was already computed by then.
			resultList.Clear();
		}
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy () {
		// Statics outlive the panel, so they are reset here so that the next entry starts fresh.
		resultList = null;
		instance = null;
		pvpM = null;
		repData = null;

		//TTItemInfo的静态成员会在下次战击然自动初始化，但在手动退出战斗时会保存一份数据，所以新加以下代码。
		TTItemInfo.onPosList = null;//已上阵的列表。
		TTItemInfo.enemyOnPosList = null;//已上阵的列表。
		TTItemInfo.prepareSelfHeroList = null;//准备提交的英雄列表。
		TTItemInfo.prepareSelfPosList = null;//准备提交的位置列表。
		TTItemInfo.prepareFight = 0;//准备的战斗，战斗组合计0-15.
		         //敌方4个战斗分别的英雄列表。
		TTItemInfo.enemyHeroList = null;
		         //敌方4个战斗的位置列表。
		TTItemInfo.enemyPosList = null;
		         //敌方4个战斗的阵法列表。
		TTItemInfo.enemyFightList = null;

	}
}
