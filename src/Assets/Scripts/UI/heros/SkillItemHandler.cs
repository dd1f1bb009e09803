/*
 * Drives one skill slot in a hero's skill panel. setSkillData fills the slot from the skill's
 * table row and the hero's learned skill. A learned skill shows its level and upgrade price; an
 * unlearned one shows the quality at which it unlocks. The level-up button checks player level,
 * coins and skill points before sending request 16. On success, upLevelResult raises the level
 * locally, saves it through DataLogic and has the owning panel redraw its point counter.
 */
using System;
using System.Collections;
using UnityEngine;
using Y4;
using I10NLibrary;
using I10NLibrary.Extensions;

public class SkillItemHandler : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel costLabel;
	public GameObject upLevelBtn;
	public GameObject coinIcon;
	public UITexture iconTexture;
	public GameObject lightPiece;
	public DictSkill dictSkill;
	/// <summary>
	/// Null means the hero has not learned this skill; the click, event and refresh paths check it
	/// before reading level.
	/// </summary>
	public InstHeroSkill isk;
	private InstHero instHero;
	private SkillPanelHandler sph;
	/// <summary>
	/// Coin price of the next level, truncated from the cost row; it stays 0 until setSkillConValue
	/// finds a row.
	/// </summary>
	private int upCost;

	void Start ()
	{
		UIEventListener.Get (upLevelBtn).onClick = liveClick;
		UIEventListener.Get (gameObject).onClick = ClickHandler;
		EventManager.RegisterHandler (EventName.UpdatePlayerInfo, UpdatePlayerInfo);
	}
	//点击技能
	public void ClickHandler (GameObject obj)
	{
		GameObject skillintro = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("heros/skill/skillIntroduce") as GameObject);
		skillintro.transform.localPosition = new Vector3 (0, 80, 0);
		skillintro.GetComponent<HeroSkillIntroduce> ().SetInfo (isk, dictSkill);
	}
	public void setSkillData (DictSkill skill, InstHero ins, InstHeroSkill instHeroSkill, SkillPanelHandler sp)
	{
		isk = instHeroSkill;
		dictSkill = skill;
		instHero = ins;
		sph = sp;
		nameLabel.text = "[EAE0B5]" + skill.skillName;
		iconTexture.mainTexture = ResManager.getRes ("img/heros/skill/" + skill.image) as Texture;

		if (instHeroSkill != null) {
			lightPiece.SetActive (true);
			levelLabel.text = "[EAE0B5]Lv." + instHeroSkill.level;
			//技能升级显示
			setSkillConValue (skill.skillTypeId, isk.level);
			iconTexture.color = Color.white;
			setUpButStatus (0);
		} else {
			lightPiece.SetActive (false);

			setUpButStatus (2);
			iconTexture.color = Color.black;

			// Unlearned skills of types 2, 3 and 4 show their unlock quality in their own colour;
			// other types keep the previous level text.
			if (skill.skillTypeId == 2) {
				levelLabel.text = "[ACFD22]" + CharConfig.Instance.openQuality1 + "[-]";
			}
			if (skill.skillTypeId == 3) {
				levelLabel.text = "[2DABFF]" + CharConfig.Instance.openQuality2 + "[-]";
			}
			if (skill.skillTypeId == 4) {
				levelLabel.text = "[C12FFF]" + CharConfig.Instance.openQuality3 + "[-]";
			}
		}
	}
	/// <summary>
	/// 0 and 1 both show the button, price and coin icon; 2 hides all three; any other value
	/// changes nothing.
	/// </summary>
	void setUpButStatus (int status)
	{
		if (status == 0) {
			upLevelBtn.SetActive (true);
			costLabel.enabled = true;
			coinIcon.SetActive (true);
		} else if (status == 1) {
			upLevelBtn.SetActive (true);
			costLabel.enabled = true;
			coinIcon.SetActive (true);
		} else if (status == 2) {
			upLevelBtn.SetActive (false);
			costLabel.enabled = false;
			coinIcon.SetActive (false);
		}
	}
	public void liveClick (GameObject obj)
	{
		SoundManager.clickSound ();

		// Checks run in the order level, coins, skill points, so only the first unmet one is
		// reported; all three are strings parsed on each click.
		if (int.Parse (GlobalDataManager.player.level) >= 2) {//开放级别2级
				if (float.Parse (GlobalDataManager.player.coin) >= upCost) {
					if (int.Parse (GlobalDataManager.player.skillPoint) > 0) {
				if (isk != null && dictSkill != null) {
					Common.netRequest ("16", upLevelResult, true, isk.pid);//技能升级
				}
					} else {
						MessageBox.ShowSingle ("[ff0000]" + CharConfig.Instance.skillNotEnough + "[-]");//技能点不足
					}
				} else {
					MessageBox.Show (() => {
						FunctionManager.open (34);//打开商店
					}, "[ff0000]" + CharConfig.Instance.coinNotEnough + "[-]");//金币不足
				}
		} else {
			MessageBox.ShowSingle ("[ff0000]" + string.Format (CharConfig.Instance.openLevel, 2) + "[-]");
		}
	}

	public void setSkillConValue (int tId, string skillLevel)
	{
		ArrayList al = DictManager.findData<DictSkillLevelUpConsume> (
			                    new string[]{ "skillTypeId", "skillLevel" }, 
			                    new object[]{ tId, skillLevel });
		// No matching row leaves the label, colour and upCost as they were.
		if (al != null && al.Count > 0) {
			DictSkillLevelUpConsume curConsume = al [0] as DictSkillLevelUpConsume;
			costLabel.text = curConsume.conditionValue + "";
			// The cast truncates a fractional cost, e.g. 150.7 becomes 150, while the colour test
			// below compares the full value.
			upCost = (int)curConsume.conditionValue;
			if (float.Parse(GlobalDataManager.player.coin) >= curConsume.conditionValue) {
				costLabel.color = Color.green;
			} else {
				costLabel.color = Color.red;
				setUpButStatus (1);
			}
		}
	}

	public void upLevelResult (ReponseBody data)
	{
		if (data.flag == 1) {
			if (data.singleParam.Count > 0) {
				GlobalDataManager.skillPointTime = int.Parse (data.singleParam [0].indexOrder);
			}
			GameObject fx = NGUITools.AddChild (iconTexture.gameObject, ResManager.getRes ("heros/effect/Efc_UI_yingxiong_jineng") as GameObject);
			UnityEngine.Object.Destroy (fx, 0.2f);

			// Level is stored as a string, so it is parsed and rebuilt: "3" becomes "4"; the label
			// and the field are both computed from the old value.
			levelLabel.text = "Lv." + (int.Parse (isk.level) + 1);
			isk.level = "" + (int.Parse (isk.level) + 1);
			DataLogic.addSkills (new ArrayList () { isk }, false);
			// Redraws the skill point text both on the panel two levels up the hierarchy and on
			// the stored sph.
			transform.parent.parent.GetComponent<SkillPanelHandler> ().SetPoint ();
			sph.SetPoint ();
			if (HerosPanelHandler.instance != null) {
				HerosPanelHandler.instance.UpDatePanel (DataLogic.getHeroById (instHero.heroId));
			}
		}
	}

	void OnDestroy ()
		{
		EventManager.UnRegisterHandler (EventName.UpdatePlayerInfo, UpdatePlayerInfo);
		}

	void UpdatePlayerInfo (CustomEvent obj)
	{
		// Only learned skills have a price to recolour when player data changes.
		if (isk != null && dictSkill != null) {
			setSkillConValue (dictSkill.skillTypeId, isk.level);
		}
	}
}
