/*
 * Builds hero-related display data and drives one queued server action. ShowEquipAddProp sums
 * equipment stat bonuses per fight property and shows each total as a warning popup. The
 * equipment-upgrade helpers read the hero's current magic level and experience and walk the
 * DictEquipLevelUp rows for the equipment's rpId to find the current or next row, the experience
 * left, or the coin cost of spending a given amount. SortHeroList orders DataLogic.heroList, and
 * the skill-description builders turn DictSkillGrowUp rows into marked-up text. The queued
 * experience items in expUsingList are sent one request at a time, each success scheduling the
 * next.
 */
using UnityEngine;
using System.Collections;
using Y4;
using System.Text;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class HerosLogic : MonoBehaviour {
	/// <summary>
	/// Placeholder token in skill description text; GetSkillDescriptForKorea replaces it with the
	/// computed hurt value.
	/// </summary>
	const string _hurtValue = "[#AAA#]";
	/// <summary>
	/// Placeholder token in skill description text; it is replaced with the grow-up row's times
	/// value.
	/// </summary>
	const string _timeValue = "[#A#]";
	/// <summary>
	/// Set in Awake, so it stays null until a HerosLogic component has woken, and the latest one to
	/// wake wins.
	/// </summary>
	public static HerosLogic instance;
	private static Dictionary<string,int> toolPrices;
	
	void Awake(){
		instance = this;
	}
	
	/// <summary>
	/// Each entry of list is an equipment id matched against equipId in DictEquipProp. Every
	/// matching row adds its fightValue under its own fight property. The result is merged by
	/// AddProp, so one popup appears per distinct property rather than per row.
	/// </summary>
	public static void ShowEquipAddProp (ArrayList list, string heroTypeId)
	{
		List<EquipProp> needList = new List<EquipProp> ();
		for (int i = 0; i < list.Count; i++) {
			ArrayList equipPropList = DictManager.findData<DictEquipProp> (new string[]{"equipId"}, new object[]{list [i]});
			foreach (DictEquipProp equipProp in equipPropList) {
				DictFightProp fightProp = DictManager.getDataById<DictFightProp> (equipProp.propId + string.Empty);
				AddProp (fightProp.id, fightProp.name, equipProp.fightValue, needList);
				//武器开路。装备展示添加
				if (equipProp.propId == 15 || equipProp.propId == 16 || equipProp.propId == 17) {
					//开路基础属性
					DictBaserProp baseProp = DictManager.findData<DictBaserProp> (new string[]{ "heroAndNpcTypeId",
						"propTypeId"}, new object[]{heroTypeId, equipProp.propId - 14}) [0] as DictBaserProp;
					// Each positive base stat is scaled by the equipment's fightValue and credited
					// to a fixed fight-prop id; for example, blood 50 with fightValue 0.2 adds 10
					// under id 1.
					if (baseProp.blood > 0) {
						DictFightProp tempProp = DictManager.getDataById<DictFightProp> (1 + string.Empty);
						AddProp (tempProp.id, tempProp.name, baseProp.blood * equipProp.fightValue, needList);
					}
					if (baseProp.outerHurt > 0) {
						DictFightProp tempProp2 = DictManager.getDataById<DictFightProp> (3 + string.Empty);
						AddProp (tempProp2.id, tempProp2.name, baseProp.outerHurt * equipProp.fightValue, needList);
					}
					if (baseProp.interHurt > 0) {
						DictFightProp tempProp3 = DictManager.getDataById<DictFightProp> (4 + string.Empty);
						AddProp (tempProp3.id, tempProp3.name, baseProp.interHurt * equipProp.fightValue, needList);
					}
					if (baseProp.outerDefense > 0) {
						DictFightProp tempProp4 = DictManager.getDataById<DictFightProp> (5 + string.Empty);
						AddProp (tempProp4.id, tempProp4.name, baseProp.outerDefense * equipProp.fightValue, needList);
					}
					if (baseProp.boolReply > 0) {
						DictFightProp tempProp5 = DictManager.getDataById<DictFightProp> (7 + string.Empty);
						AddProp (tempProp5.id, tempProp5.name, baseProp.boolReply * equipProp.fightValue, needList);
					}
					if (baseProp.interDefense > 0) {
						DictFightProp tempProp6 = DictManager.getDataById<DictFightProp> (6 + string.Empty);
						AddProp (tempProp6.id, tempProp6.name, baseProp.interDefense * equipProp.fightValue, needList);
					}
					
				}
			}
		}
		foreach (EquipProp prop in needList) {
			// Rounds up to one decimal place: 2.34 becomes 23.4, is ceiled to 24, and is shown as
			// 2.4.
			SystemManager.ShowWarnInfo (new infoVo (prop.propName + "+" + Mathf.Ceil (prop.propValue * 10) / 10, "61EA17", true));
		}
		
	}
	
	/// <summary>
	/// Folds value into an existing entry whose propId matches id, or appends a new entry. For
	/// example, adding id "3" twice with 5 and 7 leaves one entry valued 12. Because entries are
	/// only created when none match, each id appears at most once.
	/// </summary>
	private static void AddProp (string id, string name, float value, List<EquipProp> needList)
	{
		bool canAdd = false;
		foreach (EquipProp isSameProp in needList) {
			if (id == isSameProp.propId + string.Empty) {
				canAdd = true;
				isSameProp.propValue += value;
			}
		}
		if (!canAdd) {
			EquipProp needItem = new EquipProp ();
			needItem.propId = id;
			needItem.propName = name;
			needItem.propValue = value;
			needList.Add (needItem);
		}
	}
	
	private static ArrayList needShowList = new ArrayList ();
	
	/// <summary>
	/// Queue of pending experience-item uses. Each entry is a '|'-separated parameter string, and
	/// entries are consumed from the end of the list.
	/// </summary>
	public static List<string> expUsingList = new List<string> ();
	
	/// <summary>
	/// Callers fill expUsingList first; this starts the chain, and nothing happens when the list is
	/// empty.
	/// </summary>
	public void UseExpThing ()
	{
		RepeatUsing ();
	}
	
	private void RepeatUsing ()
	{
		if (expUsingList.Count > 0) {
			// Only the last entry is sent; it is removed only after a successful response, so a
			// request in flight always refers to the current last entry.
			string[] thingInfo = expUsingList [expUsingList.Count - 1].Split ('|');
			Common.netRequest_s ("36", UseResult, true, thingInfo);
		}
	}
	
	/// <summary>
	/// On success, removes the processed entry, stores the returned hero, refreshes any open hero
	/// or level-up panel, and schedules the next entry. Any other flag discards the whole remaining
	/// queue.
	/// </summary>
	private void UseResult (ReponseBody data)
	{
		if (data.flag == 1) {
			expUsingList.RemoveAt (expUsingList.Count - 1);
			DataLogic.addHeros (data.instHero, false);
			DataLogic.addTings (new ArrayList ());
			SoundManager.play ("heroUpLevel");
			if (HerosPanelHandler.instance != null) {
				HerosPanelHandler.instance.UpDatePanel (DataLogic.getHeroById (data.instHero [0].heroId));
			}
			GameObject upLevelPanel = GameUiHandler.instance.GetUiByName ("upLevelPanel");
			if (upLevelPanel != null) {
				upLevelPanel.GetComponent<UpLevelPanelHandler> ().SetInfo (DataLogic.getHeroById (data.instHero [0].heroId));
			}
			if (expUsingList.Count > 0) {
				// Invoke looks the method up by name, so this string has to match RepeatUsing
				// exactly; the 0.3 second delay spaces out consecutive requests.
				Invoke ("RepeatUsing", 0.3f);
			}
			
		} else {
			expUsingList.Clear ();
		}		
	}
	
	//英雄装备强化， 精良参数data行
	public static DictEquipLevelUp GetEquipLevelUp (DictHeroEquip dictHeroEquip, string heroId)
	{
		VoInstHero heroData = DataLogic.getHeroById (heroId);
		InstHeroEquip heroEquip = heroData.GetHeroEquip (dictHeroEquip);
		//hero当前的数据
		DictEquip dictEquip = DictManager.getDataById<DictEquip> (dictHeroEquip.equipId + string.Empty);
		//装备静态数据
		InstEquipMagic equipMagic = heroData.getHeroEquipMagic (heroEquip);
		DictEquipLevelUp equipLevelUp = null;
		
		if (equipMagic != null) {
			equipLevelUp = DictManager.findData<DictEquipLevelUp> (new string[]{"level",
				"rpId"}, new object[]{equipMagic.level, dictEquip.rpId}) [0] as DictEquipLevelUp;
		} else {
			equipLevelUp = DictManager.findData<DictEquipLevelUp> (new string[]{"level",
				"rpId"}, new object[]{0, dictEquip.rpId}) [0] as DictEquipLevelUp;
		}
		return equipLevelUp;
		
	}
	
	//英雄装备强化， 精良参数data行
	public static DictEquipLevelUp GetNextEquipLevelUp (DictHeroEquip dictHeroEquip, string heroId)
	{
		VoInstHero heroData = DataLogic.getHeroById (heroId);
		InstHeroEquip heroEquip = heroData.GetHeroEquip (dictHeroEquip);
		//hero当前的数据
		DictEquip dictEquip = DictManager.getDataById<DictEquip> (dictHeroEquip.equipId + string.Empty);
		//装备静态数据
		InstEquipMagic equipMagic = heroData.getHeroEquipMagic (heroEquip);
		DictEquipLevelUp equipLevelUp = null;
		ArrayList tempList = null;
		if (equipMagic != null) {
			tempList = DictManager.findData<DictEquipLevelUp> (new string[]{"level",
				"rpId"}, new object[]{int.Parse (equipMagic.level) + 1, dictEquip.rpId});
			if (tempList.Count > 0) {
				equipLevelUp = tempList [0] as DictEquipLevelUp;
			}
			
		} else {
			tempList = DictManager.findData<DictEquipLevelUp> (new string[]{"level",
				"rpId"}, new object[]{1 + string.Empty, dictEquip.rpId});
			if (tempList.Count > 0) {
				equipLevelUp = tempList [0] as DictEquipLevelUp;
			}
		}
		return equipLevelUp;
	}

	
	//英雄装备强化， 精良参数data列表
	public static ArrayList GetEquipLevelUpList (DictHeroEquip dictHeroEquip)
	{
		DictEquip dictEquip = DictManager.getDataById<DictEquip> (dictHeroEquip.equipId + string.Empty);
		ArrayList equipLevelUpList = DictManager.findData<DictEquipLevelUp> (new string[]{"rpId"
		}, new object[]{dictEquip.rpId});
		return equipLevelUpList;
	}
	
	/// <summary>
	/// Sums the experience still needed to reach the last row. For example, with rows at levels 0,
	/// 1 and 2 needing 100, 200 and 0, and magic at level 1 with exp 50, level 0 is skipped, level
	/// 1 adds 150 and the last row stops the loop, giving 150.
	/// </summary>
	public static float GetHeroFomoLeftValue (DictHeroEquip dictHeroEquip, string heroId)
	{
		float leftValue = 0;
		
		VoInstHero heroData = DataLogic.getHeroById (heroId);
		InstHeroEquip heroEquip = heroData.GetHeroEquip (dictHeroEquip);
		//hero当前的数据
		InstEquipMagic equipMagic = heroData.getHeroEquipMagic (heroEquip);
		ArrayList allEquipLevelUpList = GetEquipLevelUpList (dictHeroEquip);
		for (int i = 0; i < allEquipLevelUpList.Count; i++) {
			DictEquipLevelUp equipLevelUp = allEquipLevelUpList [i] as DictEquipLevelUp;
			// The last row is never counted; its exp is not part of the remaining total.
			if (i == allEquipLevelUpList.Count - 1) {
				break;
			}
			if (equipMagic != null) {
				
				if (equipLevelUp.level == int.Parse (equipMagic.level)) {
					leftValue += equipLevelUp.exp - int.Parse (equipMagic.exp);
				} else if (equipLevelUp.level > int.Parse (equipMagic.level)) {
					leftValue += equipLevelUp.exp;
				}
				
			} else {
				leftValue += equipLevelUp.exp;
			}
		}
		
		
		return leftValue;
	}
	
	//获取升级到指定次数需要的金币和经验
	public static FumoInfo GetFomoInfo (DictHeroEquip dictHeroEquip, string heroId,  float sumNum)
	{
		//需要的铜币
		float allCoinCost = 0;
		float leftValue = 0;
		float currentMaxValue = 0;
		float oneKeyCost = 0;
		bool isTop = false;
		VoInstHero heroData = DataLogic.getHeroById (heroId);
		//武器数据
		InstHeroEquip heroEquip = heroData.GetHeroEquip (dictHeroEquip);
		//hero当前的数据
		InstEquipMagic equipMagic = heroData.getHeroEquipMagic (heroEquip);
		//所有装备强化经验列表
		ArrayList allEquipLevelUpList = GetEquipLevelUpList (dictHeroEquip);
		for (int i = 0; i < allEquipLevelUpList.Count; i++) {
			DictEquipLevelUp equipLevelUp = allEquipLevelUpList [i] as DictEquipLevelUp;
			// Reaching the last row means sumNum covered every level, so isTop is set while
			// leftNum and maxNum stay 0.
			if (i == allEquipLevelUpList.Count - 1) {
				isTop = true;
				break;
			}
			if (equipMagic != null) {
				
				// Example: magic level 0 with exp 30, sumNum 100, and rows needing 100 then 200 at
				// coin rates 2 and 3. The current row costs 70×2 = 140 and leaves 30. The next row
				// takes 30×3 = 90, for a total of 230 coins with leftNum 30 and maxNum 200.
				if (equipLevelUp.level == int.Parse (equipMagic.level)) {
					oneKeyCost = (equipLevelUp.exp - int.Parse (equipMagic.exp)) * equipLevelUp.consumeGold;
					if (sumNum < equipLevelUp.exp - int.Parse (equipMagic.exp)) {
						allCoinCost += (sumNum) * equipLevelUp.consumeCoin;
						leftValue = sumNum + int.Parse (equipMagic.exp);
						currentMaxValue = equipLevelUp.exp;
						break;
					}
					allCoinCost += (equipLevelUp.exp - int.Parse (equipMagic.exp)) * equipLevelUp.consumeCoin;
					sumNum -= equipLevelUp.exp - int.Parse (equipMagic.exp);
				} else if (equipLevelUp.level > int.Parse (equipMagic.level)) {
					if (sumNum < equipLevelUp.exp) {
						allCoinCost += sumNum * equipLevelUp.consumeCoin;
						leftValue = sumNum;
						currentMaxValue = equipLevelUp.exp;
						break;
					}
					allCoinCost += equipLevelUp.exp * equipLevelUp.consumeCoin;
					sumNum -= equipLevelUp.exp;
				}
			} else {
				// With no magic record, the first row is treated as the current level, so
				// oneKeyCost is its full exp times consumeGold.
				if (i == 0) {
					oneKeyCost = equipLevelUp.exp * equipLevelUp.consumeGold;
				}
				if (sumNum < equipLevelUp.exp) {
					allCoinCost += sumNum * equipLevelUp.consumeCoin;
					leftValue = sumNum;
					currentMaxValue = equipLevelUp.exp;
					break;
				}
				allCoinCost += equipLevelUp.exp * equipLevelUp.consumeCoin;
				sumNum -= equipLevelUp.exp;
			}
			
		}
		FumoInfo info = new FumoInfo ();
		info.coinNum = allCoinCost;
		info.leftNum = leftValue;
		info.maxNum = currentMaxValue;
		info.oneKeyCost = oneKeyCost;
		info.isTop = isTop;
		return info;
	}
	/// <summary>
	/// Falls back to image id "1" when no DictThing exists for thingId.
	/// </summary>
	public static string GetImageByThingId (string thingId)
	{
		string imageId = "1";
		DictThing thing = DictManager.getDataById<DictThing> (thingId);
		if (thing != null) {
			imageId = thing.image + string.Empty;
		}
		return imageId;
		
	}
	
	
	/// <summary>
	/// Comparison for List.Sort. It orders by level descending, then rpId descending, then star
	/// descending, then heroId ascending, and puts null entries after non-null ones. It returns 0
	/// only when all four parsed fields are equal or both entries are null. Each field is parsed
	/// with int.Parse on every comparison.
	/// </summary>
	private static int SortScale (VoInstHero instA, VoInstHero instB)
	{
		if (instA != null && instB != null) {
			if (int.Parse (instA.level) > int.Parse (instB.level)) {
				return -1;
			} else if (int.Parse (instA.level) == int.Parse (instB.level)) {
				if (int.Parse (instA.rpId) > int.Parse (instB.rpId)) {
					return -1;
				} else if (int.Parse (instA.rpId) < int.Parse (instB.rpId)) {
					return 1;
				} else if (int.Parse (instA.rpId) == int.Parse (instB.rpId)) {
					if (int.Parse (instA.star) > int.Parse (instB.star)) {
						return -1;
					} else if (int.Parse (instA.star) < int.Parse (instB.star)) {
						return 1;
					} else if (int.Parse (instA.star) == int.Parse (instB.star)) {
						if (int.Parse (instA.heroId) < int.Parse (instB.heroId)) {
							return -1;
						} else if (int.Parse (instA.heroId) > int.Parse (instB.heroId)) {
							return 1;
						}
						
					}
				
				}
			} else if (int.Parse (instA.level) < int.Parse (instB.level)) {
				return 1;
			}
		
		} else {
			if (instA == null) {
				return 1;
			} else {
				return -1;
			}
		}
		return 0;
	}
	
	
	public static void SortHeroList ()
	{
		DataLogic.heroList.Sort (SortScale);
	}

	/// <summary>
	/// Produces one line per grow-up row of the skill by substituting both placeholder tokens. An
	/// empty description still adds a newline, so only blank lines at the ends are removed by Trim.
	/// </summary>
	public static string GetSkillDescriptForKorea(DictSkill dictSkill, int skillLevel){
		StringBuilder sb = new StringBuilder();
		string description = string.Empty;
		ArrayList list = DictManager.findData<DictSkillGrowUp> (new string[] { "skillId" }, new object[] {dictSkill.id });
		foreach(object obj in list){
			DictSkillGrowUp dictSkillGrowUp = obj as DictSkillGrowUp;
			description = dictSkillGrowUp.desception;
			if(description.Contains(_hurtValue)){
				description = description.Replace(_hurtValue,CalculateValue(dictSkillGrowUp, _hurtValue, skillLevel));
			}
			if(description.Contains(_timeValue)){
				description = description.Replace(_timeValue,CalculateValue(dictSkillGrowUp, _timeValue, skillLevel));
			}
			if(description != string.Empty){
				sb.Append(description);
			}
			sb.Append("\n");
		}
		return sb.ToString().Trim();
	}

	/// <summary>
	/// For the hurt token, the value is hurtValue + hurtGrowUpValue × skillLevel; for example, 10 +
	/// 2 × 3 becomes "[61EA17]16[-]". Any other token yields empty text, still wrapped in the same
	/// markup.
	/// </summary>
	public static string CalculateValue(DictSkillGrowUp dictSkillGrowUp, string sourceData, int skillLevel){
		string value = string.Empty;
		switch(sourceData){
		case _hurtValue:
			value = (dictSkillGrowUp.hurtValue + (dictSkillGrowUp.hurtGrowUpValue * skillLevel)).ToString();
			break;
		case _timeValue:
			value = dictSkillGrowUp.times.ToString();
			break;
		}
		return "[61EA17]" + value + "[-]";
	}

	/// <summary>
	/// Builds a skill description from CharConfig text and dictionary names, one newline-terminated
	/// block per grow-up row. Rows with effect type 1 are described as direct effects; all other
	/// rows are treated as buffs using DictSkillDescription parts. Rows targeting neither 1 nor 2
	/// contribute only a newline.
	/// </summary>
	public static string GetSkillDescript(DictSkill dictSkill, int skillLevel){
		string description = string.Empty;
		ArrayList list = DictManager.findData<DictSkillGrowUp> (new string[] { "skillId" }, new object[] {dictSkill.id });
		
		for (int i=0; i<list.Count; i++) {
			DictSkillGrowUp dictSkillGrowUp = list [i] as DictSkillGrowUp;
			if (dictSkillGrowUp.skillEffectTypeId == 1) {
				if (dictSkillGrowUp.skillTargetId == 2) {
					description += SingletonMonoBehaviourBase<CharConfig>.Instance.toEnemy;
					DictSkillScope dictSkillScope = DictManager.getDataById<DictSkillScope> (dictSkillGrowUp.skillScopeId + string.Empty);
					description += dictSkillScope.name + "\n";
					
					if (dictSkillGrowUp.callPropIdId != 0) {
						DictFightProp callProp = DictManager.getDataById<DictFightProp> (dictSkillGrowUp.callPropIdId + string.Empty);
						description += SingletonMonoBehaviourBase<CharConfig>.Instance.effect1 + callProp.name;
					}
					
					DictSkillEffectType effectType = DictManager.getDataById<DictSkillEffectType> (dictSkillGrowUp.skillEffectTypeId + string.Empty);
					description += effectType.name;
					DictFightProp effectProp = DictManager.getDataById<DictFightProp> (dictSkillGrowUp.effectPropId + string.Empty);
					// Fight prop id "1" has no name appended here.
					if (effectProp != null && effectProp.id != "1") {
						description += effectProp.name;
					}
					
					if (dictSkillGrowUp.hurtType == 2) {
						description = description + SingletonMonoBehaviourBase<CharConfig>.Instance.last + "[61EA17]" + dictSkillGrowUp.times + "[-]" + SingletonMonoBehaviourBase<CharConfig>.Instance.times;
					} else {
						// For any level of 1 or less the shown value is hurtValue +
						// hurtGrowUpValue, so level 0 displays the same as level 1.
						if (skillLevel > 0) {
							description = description + "[61EA17]" + (dictSkillGrowUp.hurtValue + skillLevel * dictSkillGrowUp.hurtGrowUpValue) + "[-]";
						} else {
							description = description + "[61EA17]" + (dictSkillGrowUp.hurtValue + dictSkillGrowUp.hurtGrowUpValue) + "[-]";
						}
					}

				} else if (dictSkillGrowUp.skillTargetId == 1) {
					// my self
					description += SingletonMonoBehaviourBase<CharConfig>.Instance.toSelf;
					DictSkillScope dictSkillScope = DictManager.getDataById<DictSkillScope> (dictSkillGrowUp.skillScopeId + string.Empty);
					description += dictSkillScope.name + "\n";
					
					if (dictSkillGrowUp.callPropIdId != 0) {
						DictFightProp callProp = DictManager.getDataById<DictFightProp> (dictSkillGrowUp.callPropIdId + string.Empty);
						description += SingletonMonoBehaviourBase<CharConfig>.Instance.effect2 + callProp.name;
					}
					
					DictSkillEffectType effectType = DictManager.getDataById<DictSkillEffectType> (dictSkillGrowUp.skillEffectTypeId + string.Empty);
					description += effectType.name;
					DictFightProp effectProp = DictManager.getDataById<DictFightProp> (dictSkillGrowUp.effectPropId + string.Empty);
					if (effectProp != null && effectProp.id != "1") {
						description += effectProp.name;
					}
					if (dictSkillGrowUp.hurtType == 2) {
						description = description + SingletonMonoBehaviourBase<CharConfig>.Instance.last + "[61EA17]" + dictSkillGrowUp.times + "[-]" + SingletonMonoBehaviourBase<CharConfig>.Instance.times;
					} else {
						// Uses a threshold of 1 here instead of 0 as in the enemy branch; both
						// give hurtValue + hurtGrowUpValue at level 1, so the output is the same.
						if (skillLevel > 1) {
							description = description + "[61EA17]" + (dictSkillGrowUp.hurtValue + skillLevel * dictSkillGrowUp.hurtGrowUpValue) + "[-]";
						} else {
							description = description + "[61EA17]" + (dictSkillGrowUp.hurtValue + dictSkillGrowUp.hurtGrowUpValue) + "[-]";
						}
					}

					// Only skill id "172" gets a percent sign after its value in this branch.
					if (dictSkill.id == 172 + string.Empty) {
						description += "[61EA17]%[-]";
					}
				}
			} else {
				//buff
				ArrayList temp = DictManager.findData<DictSkillDescription> (new string[] { "skilleffecttypeid"
				}, new object[]{dictSkillGrowUp.skillEffectTypeId});
				
				DictSkillDescription descriptionBasic = null;
				DictSkillDescription descriptionEffectProp = null;
				DictSkillDescription descriptionLeft = null;
				
				// Selects the description parts by index 1–3; the later branches dereference all
				// three, so each index has to exist for this effect type.
				foreach (DictSkillDescription skillDescription in temp) {
					if (skillDescription.index == 1) {
						descriptionBasic = skillDescription;
					} else if (skillDescription.index == 2) {
						descriptionEffectProp = skillDescription;
					} else if (skillDescription.index == 3) {
						descriptionLeft = skillDescription;
					}
				}
				
				if (dictSkillGrowUp.skillTargetId == 2) {
					description = description + descriptionBasic.description + SingletonMonoBehaviourBase<CharConfig>.Instance.enemy;
					
					DictSkillScope dictSkillScope = DictManager.getDataById<DictSkillScope> (dictSkillGrowUp.skillScopeId + string.Empty);
					description = description + dictSkillScope.name + "\n";
					description += descriptionEffectProp.description;
					
					DictFightProp fightProp = DictManager.getDataById<DictFightProp> (dictSkillGrowUp.effectPropId + string.Empty);
					if (fightProp != null) {
						description += fightProp.name;
					}
					description += descriptionLeft.description;
					
					description += GetPropValue(dictSkillGrowUp, skillLevel);

				} else if (dictSkillGrowUp.skillTargetId == 1) {
					//本人buff 12 群体 16 地方主将 24武器开路固定属性
					//添加描述状态
					if (dictSkillGrowUp.skillScopeId == 12 || dictSkillGrowUp.skillScopeId == 16
					    || dictSkillGrowUp.skillScopeId == 24) {
						description += descriptionBasic.description;
					} else {
						description = description + descriptionBasic.description + SingletonMonoBehaviourBase<CharConfig>.Instance.self;
					}
					
					DictSkillScope dictSkillScope = DictManager.getDataById<DictSkillScope> (dictSkillGrowUp.skillScopeId + string.Empty);
					description = description + dictSkillScope.name + "\n";
					description += descriptionEffectProp.description;
					
					DictFightProp fightProp = DictManager.getDataById<DictFightProp> (dictSkillGrowUp.effectPropId + string.Empty);
					if (fightProp != null) {
						description += fightProp.name;
					}
					description += descriptionLeft.description;
					description += GetPropValue (dictSkillGrowUp, skillLevel);
				}
			}
			description += "\n";
		}
		return description;
	}

	/// <summary>
	/// The value is shown only from level 1 and only when it is non-zero; for example, hurtValue −4
	/// with growth 2 at level 2 gives 0 and is omitted. A percent sign follows when buffValueType
	/// is 2, and duration text when hurtType is 2.
	/// </summary>
	private static string GetPropValue(DictSkillGrowUp growUp, int skillLevel){
		string result = string.Empty;
		if(skillLevel >= 1 && (growUp.hurtValue + skillLevel * growUp.hurtGrowUpValue)!=0){
			result = result + "[61EA17]" + (growUp.hurtValue + skillLevel * growUp.hurtGrowUpValue) + "[-]";
		}
		result = result + ((growUp.buffValueType == 2)? "[61EA17]%[-]" : string.Empty);
		if(growUp.hurtType == 2){
			result = result + SingletonMonoBehaviourBase<CharConfig>.Instance.last + "[61EA17]" + growUp.times + "[-]" + SingletonMonoBehaviourBase<CharConfig>.Instance.times;
		}
		return result;
	}

	/// <summary>
	/// Running total for one fight property while ShowEquipAddProp merges bonuses; propId holds the
	/// id as a string so it can be compared with DictFightProp ids.
	/// </summary>
	private class EquipProp
	{
		/// <summary>
		/// The property identifier.
		/// </summary>
		public string propId;

		/// <summary>
		/// The property value.
		/// </summary>
		public float propValue;

		/// <summary>
		/// The name of the property.
		/// </summary>
		public string propName;
	}

}
