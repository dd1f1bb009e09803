/*
 * Shows the hero's skill point counter and fills the skill slots. SetInfo assigns each of the
 * hero's skills to the slot numbered by its type, then asks the server (request 43) for the
 * regeneration countdown. A repeating one-second timer counts the shared
 * GlobalDataManager.skillPointTime down in milliseconds, adds a point when it runs out, and
 * redraws through SetPoint. SkillItemHandler also calls SetPoint after a level-up. Buying a refill
 * is only possible at zero points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;
using I10NLibrary;
using I10NLibrary.Extensions;

public class SkillPanelHandler : ExtendedMonoBehaviour
{
	public GameObject addBtn;
	public UILabel skillValue;
	public UILabel skillValueLb;
	public UIGrid skillGrid;
	VoInstHero instHero;
	/// <summary>
	/// Indexed by skillTypeId - 1, so skill types 1 to 4 need four entries here.
	/// </summary>
	public List<SkillItemHandler> skillList=new List<SkillItemHandler>();

	void Start ()
	{
		UIEventListener.Get (addBtn).onClick = buySkillPoint;

		InvokeRepeating ("skillPointTimeUpdate", 1, 1.0f);

		skillValueLb.text = "[EAE0B5]" + CharConfig.Instance.skillPoint;
		addBtn.GetComponentInChildren<UILabel> ().text = CharConfig.Instance.buy;
	}

	public IEnumerator SetInfo (VoInstHero vo)
	{
		yield return 0;
		GlobalDataManager.skillPointTime = 0;
		instHero = vo;
		ArrayList heroskills = DictManager.findData<DictHeroSkill>(new string[]{"heroId"},new object[]{instHero.heroId});
		foreach (DictHeroSkill heroSkill in heroskills) {
			DictSkill skill = DictManager.getDataById<DictSkill> (heroSkill.skillId + "");
			// Types 5 and 6 have no slot and are skipped; the learned-skill lookup may return
			// null, which puts the slot in its locked state.
			if (skill.skillTypeId != 5 && skill.skillTypeId != 6) {
				skillList [skill.skillTypeId - 1].setSkillData (skill, instHero, DataLogic.getHeroSkillsBySkillId (instHero.heroId, skill.id), this);
			}
		}

		Common.netRequest ("43", setSkillPointInfo);
	}

	void setSkillPointInfo (ReponseBody data)//获得下次技能点恢复的具体时间
	{
		if (data.flag == 1) {
			// An indexOrder of "0" leaves the countdown at the 0 set in SetInfo.
			if (data.singleParam [0] != null && data.singleParam [0].indexOrder != "0") {
				GlobalDataManager.skillPointTime = int.Parse (data.singleParam [0].indexOrder);
				SetPoint ();
			}
		}
	}

	public void SetPoint ()
	{
		if (GlobalDataManager.player == null) {
			return;
		}
		skillValue.text = "[FFDE00]" + GlobalDataManager.player.skillPoint;
		// The cap is 10 points, or 20 when the player's VIP row for function 16 is open;
		// skillPointTimeUpdate applies the same rule.
		int maxPoint = 10;
		ArrayList failFd = DictManager.findData<DictVIPOpenFunction> (
			                   new string[]{ "vipId", "vipFunctionId" }, 
			                   new object[]{ GlobalDataManager.player.vipId, 16});
		if (failFd.Count > 0) {
			DictVIPOpenFunction dictfailFd = failFd [0] as DictVIPOpenFunction;
			if (dictfailFd != null && dictfailFd.isOpen == 1) {
				maxPoint = 20;
			}
		}
		// At or above the cap the text says full and buying is hidden; at zero the countdown shows
		// with the buy button; otherwise the countdown shows without it. Substring(3) drops the
		// first three characters of the formatted time.
		if (int.Parse (GlobalDataManager.player.skillPoint) >= maxPoint) {
			skillValue.text = "[FFDE00]" + GlobalDataManager.player.skillPoint + CharConfig.Instance.full + "[-]";
			addBtn.SetActive (false);
		} else if (GlobalDataManager.player.skillPoint == "0") {

			skillValue.text = "[FFDE00]" + GlobalDataManager.player.skillPoint + " (" + UnixTime.ConvertoStringTime (GlobalDataManager.skillPointTime).Substring (3) + ")[-]";
			addBtn.SetActive (true);
		} else {
			addBtn.SetActive (false);
			skillValue.text = "[FFDE00]" + GlobalDataManager.player.skillPoint + " (" + UnixTime.ConvertoStringTime (GlobalDataManager.skillPointTime).Substring (3) + ")";
		}
	}
	//技能点购买
	public void buySkillPoint (GameObject obj)
	{
		SoundManager.clickSound ();
		if (int.Parse (GlobalDataManager.player.skillPoint) > 0) {
			return;
		}
		InstPlayerTeamProp playerProp = GlobalDataManager.playerProp;
		DictSkillPointConsume curDict = null;
		// The price row id is the number of refills already bought, capped at 10: 3 earlier buys
		// read row "3", 12 read row "10".
		if (int.Parse (playerProp.skillPointHaveBuyTimes) < 10) {
			curDict = DictManager.getDataById<DictSkillPointConsume> (int.Parse (playerProp.skillPointHaveBuyTimes) + "");
		} else {
			curDict = DictManager.getDataById<DictSkillPointConsume> ("10");
		}
		MessageBox.Show (getSureResult, string.Format (_("确定花费[FFFF00]{0}[-]钻石回满技能点，已经购买[FFFF00]{1}[-]次")
			, curDict.conditionValue.ToString (), (int.Parse (playerProp.skillPointHaveBuyTimes) - 1).ToString ()));
	}

	void getSureResult ()
	{
		Common.netRequest ("28", buySkillPointResult, true);
	}

	void buySkillPointResult (ReponseBody data)
	{
		if (data.flag == 1) {
			// Redraws the points and the cost colour of every learned slot after the refill.
			SetPoint ();
			for (int i = 0; i < skillList.Count; i++) {
				if (skillList[i].isk != null) {
					skillList [i].setSkillConValue (skillList[i].dictSkill.skillTypeId, skillList[i].isk.level);
				}
			}
		}
	}

	void skillPointTimeUpdate ()
	{
		// Runs once per second, so 1000 is one second in milliseconds and the 300000 below
		// restarts a five-minute wait.
		GlobalDataManager.skillPointTime -= 1000;
		if (GlobalDataManager.skillPointTime <= 0 && GlobalDataManager.player != null) {
			int maxPoint = 10;
			ArrayList failFd = DictManager.findData<DictVIPOpenFunction> (
				                   new string[]{ "vipId", "vipFunctionId" }, 
				                   new object[]{ GlobalDataManager.player.vipId, 16 });
			
			if (failFd.Count > 0) {
				DictVIPOpenFunction dictfailFd = failFd [0] as DictVIPOpenFunction;
				if (dictfailFd.isOpen == 1) {
					maxPoint = 20;
				}
			}
			// A point is added only below the cap, but the timer restarts either way.
			if (int.Parse (GlobalDataManager.player.skillPoint) < maxPoint) {
				GlobalDataManager.player.skillPoint = (int.Parse (GlobalDataManager.player.skillPoint) + 1) + "";
			}
			GlobalDataManager.skillPointTime = 300000;
		}
		SetPoint ();
	}

	void OnDestroy ()
	{
		CancelInvoke ("skillPointTimeUpdate");
	}
}
