/*
 * Guild boss panel. Start localizes the tab and button labels, loads the boss definitions, locks
 * or unlocks tabs by the guild's level, then shows the first boss. SetData is the shared path for
 * every tab click. It skips a reselected boss, shows the description and model, and sends request
 * "195". OpenGuildBoss_Handler then fills the name, level, damage progress and remaining
 * challenges. The reward and ranking buttons read curBoss and instBoss, so they show whichever
 * boss loaded last.
 */
using UnityEngine;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class GuildBossCtrl : ExtendedMonoBehaviour {
    public UILabel ToggleLabel_One;
    public UILabel ToggleLabel_Two;
    public UILabel ToggleLabel_Three;
    public UILabel ToggleLabel_Four;

    public UILabel RuleLabel;
    public UILabel SearceRewardLabel;
    public UILabel HurtRankLabel;

    List<DictFactionBoss> GBList = new List<DictFactionBoss>();

	public UILabel descLbl;
	public UILabel nameLbl;
	public UILabel levelLbl;
	public UILabel persentLbl;
	public GameObject modelGo;
	private bool challengeEnable=true;
	public UIButton challengeBtn;
	public UILabel btnLbl;
	public List<GameObject> disableGos;
	void Start () {
        ToggleLabel_One.text = _("鹰身女妖");
        ToggleLabel_Two.text = _("地狱熊怪");
        ToggleLabel_Three.text = _("大萨特");
        ToggleLabel_Four.text = _("远古黑龙");
        RuleLabel.text = _("规则说明");
        SearceRewardLabel.text = _("查看奖励");
        HurtRankLabel.text = _("伤害排行");
        btnLbl.text = _("-/- 挑 战");

        GBList = DictManager.GetObjcetListByClass<DictFactionBoss>();
        
        // factionLevel is held as a string; a non-numeric value throws here.
        int level = int.Parse(GuildHandler.myFaction.factionLevel);
        // Starts at 1, so the first boss is never checked against the level. Boss i maps to
        // disableGos[i-1].
        for (int i = 1; i < GBList.Count; i++)
        {
            // An unlocked boss hides its overlay object; a locked one disables the button on the
            // overlay's parent.
            if (GBList[i].openFactionLevel <= level)
            {
				disableGos[i-1].SetActive(false);
			}else{
				disableGos[i-1].transform.parent.GetComponent<UIButton>().isEnabled=false;
			}
        }

		SetData(GBList[0]);
	}
	DictFactionBoss curBoss;
	private Y4.InstFactionBoss instBoss;

	private void OpenGuildBoss_Handler (Y4.ReponseBody data)
	{
		// Only the first instance record is read.
		instBoss = data.instFactionBoss[0];
		nameLbl.text = curBoss.name;
		levelLbl.text = string.Format("( {0} 级 )",instBoss.nowLevel);
		// Shows damage dealt as maxBlood minus blood over maxBlood; max 1000 and blood 400 give
		// "600/1000".
		persentLbl.text = string.Format("{0}/{1}",int.Parse(instBoss.maxBlood)-int.Parse(instBoss.blood),instBoss.maxBlood);

		// Once the count reaches zero, challengeEnable stays false for the panel's life. Responses
		// for other bosses then leave the button text and state as they are.
		if(challengeEnable)
        {
			int enableCount = 2;//默认可挑战 2次；
			if(data.singleParam.Count>0)
			{
				// A value in singleParam replaces the default of 2.
				enableCount = int.Parse( data.singleParam[0].indexOrder);
			}

			if(enableCount > 0)
			{
				btnLbl.text = string.Format("[66ff02]{0}[-]/2 挑 战 ",enableCount);
			}
			else 
			{
				challengeEnable = false;
				btnLbl.text = 	string.Format("[7f8183]{0}/2 挑 战[-] ",enableCount);//剩余 0次挑战次数；
				challengeBtn.isEnabled = false;
			}
		}
	}

	void LoadModel()
	{
		// The previous model is cleared first so switching bosses leaves a single instance. The
		// prefab path below doesn't depend on curBoss.
		Common.ClearChildren (modelGo);
		GameObject playerModel = Common.Instantiate(modelGo, Resources.Load("hero/1"));
		playerModel.AddComponent<UIParticleDepth>();
	}


    public void OnRuleClick()
    {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi<RulePanel>(ResManager.getRes("MUI/util/rulePanel") as GameObject).SetInfo(_("1、分为抵抗天灾和剿灭近卫两种战斗，每种战斗的开启时间和奖励物品不同；\n\n2、每个战斗所使用的英雄不同；抵抗天灾只能使用近卫的英雄；剿灭近卫只能使用天灾的英雄；\n\n3、每场战斗都分4个难度，难度越高获得的奖励越丰厚；\n\n4、每场战斗每天可以打3次且次数不可购买；"));
    }

    public void OnSearchRewardClick()
    {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi<GuildRewardCtrl>(ResManager.getRes("MUI/guild/GuildBossReward") as GameObject).SetInfo(curBoss, instBoss);
    }

    public void OnHurtRankClick()
    {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi<GBHurtRankCtrl>(ResManager.getRes("MUI/guild/GBHurtRank") as GameObject).SetInfo(curBoss);
    }

    public void OnChallengeClick()
    {
        SoundManager.clickSound();
        // The deploy panel opens first, then DeploySystem gets a callback that plays the
        // transition sound and loads battle 95. This boss panel is removed at the end.
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);// 编队界面；
        DeploySystem.Instance.SetInfo(95,()=>{
            SoundManager.play("transformBattle", null);
            BattleHandler.loadBattle(0, 95, null);
        },true);
        GameUiHandler.instance.RemoveToGameUi(gameObject);
    }

    public void OnFirstTagClick()
    {
        SoundManager.clickSound();
        // The tab handlers index GBList directly, so it needs at least four entries.
        SetData(GBList[0]);
    }

    public void OnSecondTagClick()
    {
        SoundManager.clickSound();
        SetData(GBList[1]);
    }

    public void OnThirdTagClick()
    {
        SoundManager.clickSound();
        SetData(GBList[2]);
    }

    public void OnFourthTagClick()
    {
        SoundManager.clickSound();
        SetData(GBList[3]);
    }

	private void SetData (DictFactionBoss dictFactionBoss)
	{
		// Reselecting the shown boss skips the model reload and the network request.
		if(curBoss != null && curBoss.id == dictFactionBoss.id) 
			return ;

		curBoss = dictFactionBoss;
		descLbl.text = curBoss.description;
		LoadModel ();
		
		Common.netRequest<Y4.ReponseBody>("195", OpenGuildBoss_Handler , true, curBoss.id);
	}
	
    public void OnValueChange(UIToggle to)
    {
        if (to.value)
        {
			// A selected tab's label turns near-white and an unselected one pale gold.
			to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(247f/255, 240f/255, 240f/255);
        }
		else
		{
			to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(234f/255,224f/255,181f/255);
		}
    }
}
