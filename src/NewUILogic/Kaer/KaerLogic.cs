/*
 * Builds color-tagged, multi-line text that describes Kaer skill, element and equipment bonuses.
 * Each method reads rows from the dictionary tables through DictManager and joins their names and
 * values into a string, wrapping values with GetColor. The same element bonus formula is repeated
 * in four places: GetKaerSkillAddedProp, CalculateValue, GetKaerSkillDescript and AddPropValue.
 * Changing the formula in one place will not change the others. The class keeps no state apart
 * from the placeholder constants, so its public methods can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using Y4;
using I10NLibrary.Extensions;

#region 描写字符串对象
public class KaerLogic
{
	/// <summary>
	/// These placeholder tokens serve two roles: they are searched for in description templates and
	/// they are the case labels in CalculateValue. Changing a constant changes both the token that
	/// gets replaced and the branch that computes its value.
	/// </summary>
	const string _baseValue = "[#Base#]";
	const string _growUpValue = "[#GropUp#]";
	const string _timesValue = "[#Times#]";


	#region 翻译1.0版本描写
	/// <summary>
	/// Puts the element into one of three slots by typeId: "1" is the first, "2" the second and "3"
	/// the third. Any other typeId leaves all three null. Then every DictKaerSkill row's text is
	/// concatenated. With all slots null, the skip checks in GetKaerSkillAddedProp never apply, so
	/// every growth row gets a header but no bonus.
	/// </summary>
	public static string GetKaerElementAddSkillProp(Y4.InstKaerElement inst)
    {
        #region 获取设计的技能影响
        InstKaerElement instBing = null;
		InstKaerElement instLei = null;
		InstKaerElement instHuo = null;
		// `1 + ""` is the string "1", so this is a string comparison against the text typeId.
		if (inst.typeId == 1 + "")
			instBing = inst;
		else if (inst.typeId == 2 + "")
			instLei = inst;
		else if (inst.typeId == 3 + "")
			instHuo = inst;
		#endregion

		//重新获取对应属性被影响的描写值
		string addPropStr = "";
		List<DictKaerSkill> allSkill = DictManager.GetObjcetListByClass<DictKaerSkill>();
		// Skills are visited in the order DictManager returns them, and their texts are appended
		// with no separator beyond what each one ends with.
		for (int i = 0; i < allSkill.Count; i++)
		{
			addPropStr += GetKaerSkillAddedProp(allSkill[i], instBing, instLei, instHuo);
		}
		return addPropStr;
    }

	/// <summary>
	/// Emits one block per growth row of the skill. Each block has a skill-name header, the called
	/// and effect property names, an optional green bonus, and then two newlines.
	/// </summary>
	static string GetKaerSkillAddedProp(DictKaerSkill dictSkill
		, InstKaerElement eleBing, InstKaerElement eleLei, InstKaerElement eleHuo)
	{
		string addPropStr = "";

		// Each growth row that matches this skill's id produces at most one block.
		ArrayList skillGrowUps = DictManager.findData<DictKaerSkillGrowUp>(new string[] { "kaerSkillId" }, new object[] { dictSkill.id });

			for (int j = 0; j < skillGrowUps.Count; j++)
			{
				DictKaerSkillGrowUp growUp = skillGrowUps[j] as DictKaerSkillGrowUp;

				// A row is dropped when its factor for a supplied element is zero or negative. If
				// two elements were supplied, both factors would have to be positive.
				if (eleBing != null)
				{
					if (growUp.bingAddPre <= 0)
						continue;
				}

				if (eleLei != null)
				{
					if (growUp.leiAddPre <= 0)
						continue;
				}

				if (eleHuo != null)
				{
					if (growUp.huoAddPre <= 0)
						continue;
				}

				addPropStr += "[EAE0B5]" + dictSkill.name + ":\n";

                //被影响的属性
				if (growUp.callPropIdId != 0)
				{
					DictFightProp intendProp = DictManager.getDataById<DictFightProp>(growUp.callPropIdId + "");
					addPropStr += intendProp.name;
				}

				// Effect property id "1" is left out of the text, and so is a missing row.
				DictFightProp effectProp = DictManager.getDataById<DictFightProp>(growUp.effectPropId + "");
				if (effectProp != null && effectProp.id != "1")
				{
					addPropStr += effectProp.name;
				}

                //影响增加的数值
				if (eleBing == null && eleLei == null && eleHuo == null)
				{ }
				else
				{
					float bonusValue = 0;
					if (eleBing != null)
					{
						// Bonus is hurtGrowUpValue × factor × level × ((floor((level+7)/8) − 1)² /
						// 2 + 1). The division by 8 is integer division. Levels 1–8 give a
						// multiplier of 1, level 10 gives (2−1)²/2+1 = 1.5, and level 17 gives
						// (3−1)²/2+1 = 3. int.Parse throws FormatException if level is not
						// numeric.
						bonusValue += growUp.hurtGrowUpValue * growUp.bingAddPre * int.Parse(eleBing.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleBing.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					if (eleLei != null)
					{
						bonusValue += growUp.hurtGrowUpValue * growUp.leiAddPre * int.Parse(eleLei.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleLei.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					if (eleHuo != null)
					{
						bonusValue += growUp.hurtGrowUpValue * growUp.huoAddPre * int.Parse(eleHuo.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleHuo.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					// A total of zero or less adds nothing, so no "+0" ever appears.
					if (bonusValue > 0)
					{
						addPropStr += GetColor("+" + bonusValue, "61EA17");
					}
				}
				addPropStr += "\n\n";
			}
			

		return addPropStr;
	}


	/// <summary>
	/// Lists one "name: value" line for each base-property row that matches both the equipment type
	/// and the instance's rpId. If no row matches, the result is empty.
	/// </summary>
	public static string GetKaerEquipAddBaseProp(DictKaerEquip equip, InstKaerEquip instEquip)
	{
		string addPropStr = "";

		//Addproperty
		ArrayList allEquipBase = DictManager.findData<DictKaerEquipBaseProp>(
			new string[] { "equipTypeId", "rpId" }, new object[] { equip.equipTypeId, instEquip.rpId });
		foreach (DictKaerEquipBaseProp equipBase in allEquipBase)
		{
			// Every propId must resolve to a DictFightProp, because .name is read without a null
			// check.
			DictFightProp fightProp = DictManager.getDataById<DictFightProp>(equipBase.propId + "");
			addPropStr += GetColor(fightProp.name, "EAE0B5") + ": " + GetColor(equipBase.fightValue + "", "FFDE00") + "\n";
		}

		return addPropStr;
	}


	/// <summary>
	/// Same layout as the base list, but the rows are chosen by the instance's level instead of its
	/// rpId.
	/// </summary>
	public static string GetKaerEquipUpLevelProp(DictKaerEquip equip, InstKaerEquip instEquip)
	{
		string addPropStr = "";

		//AddedPropertyFromLevelUp
		ArrayList allEquipProp = DictManager.findData<DictKaerEquipProp>(
			new string[] { "equipTypeId", "level" }, new object[] { equip.equipTypeId, instEquip.level });
		foreach (DictKaerEquipProp equipProp in allEquipProp)
		{
			DictFightProp fightProp = DictManager.getDataById<DictFightProp>(equipProp.propId + "");
			addPropStr += GetColor(fightProp.name, "EAE0B5") + ": " + GetColor(equipProp.fightValue + "", "FFDE00") + "\n";
		}

		return addPropStr;
	}

	/// <summary>
	/// Combines the base and level lists under a white target line. That line takes its scope from
	/// the first matching base row, so at least one base row must exist; otherwise the ArrayList
	/// indexer throws.
	/// </summary>
	public static string GetKaerEquipAddProp(DictKaerEquip equip, InstKaerEquip instEquip)
	{
		string addPropStr = "";

		//Addproperty
		ArrayList allEquipBase = DictManager.findData<DictKaerEquipBaseProp>(
			new string[] { "equipTypeId", "rpId" }, new object[] { equip.equipTypeId, instEquip.rpId });

        //目标
        DictSkillScope skillScope = DictManager.getDataById<DictSkillScope>((allEquipBase[0] as DictKaerEquipBaseProp).scopeId + "");
        addPropStr += GetColor(CharConfig.Instance.toSelf + skillScope.name, "FFFFFF") + "\n";

        foreach (DictKaerEquipBaseProp equipBase in allEquipBase)
		{
			DictFightProp fightProp = DictManager.getDataById<DictFightProp>(equipBase.propId + "");
			addPropStr += GetColor(fightProp.name, "EAE0B5") + ": " + GetColor(equipBase.fightValue + "", "FFDE00") + "\n";
		}

		//AddedPropertyFromLevelUp
		ArrayList allEquipProp = DictManager.findData<DictKaerEquipProp>(
			new string[] { "equipTypeId", "level" }, new object[] { equip.equipTypeId, instEquip.level });
		foreach (DictKaerEquipProp equipProp in allEquipProp)
		{
			DictFightProp fightProp = DictManager.getDataById<DictFightProp>(equipProp.propId + "");
			addPropStr += GetColor(fightProp.name, "EAE0B5") + ": " + GetColor(equipProp.fightValue + "", "FFDE00") + "\n";
		}
		return addPropStr;
	}
     #endregion

    #region 翻译的描写
    /// <summary>
    /// Fills each growth row's description template by replacing the placeholder tokens with values
    /// from CalculateValue, and puts each row on its own line. A row whose template ends up empty
    /// still adds its newline.
    /// </summary>
    public static string GetKaerSkillDescriptForKorea(DictKaerSkill dictSkill
       , InstKaerElement eleBing, InstKaerElement eleLei, InstKaerElement eleHuo, InstKaer inst)
    {
		//Skill shuoming 
		StringBuilder skillAddedProp = new StringBuilder();
		string showInfo = string.Empty;
		ArrayList skillGrowUps = DictManager.findData<DictKaerSkillGrowUp>(new string[] { "kaerSkillId" }, new object[] { dictSkill.id });
		foreach (var item in skillGrowUps)
		{
			DictKaerSkillGrowUp dictKaerSkilll = item as DictKaerSkillGrowUp;
			showInfo = dictKaerSkilll.description;

			// A single null description makes the whole method return empty, and any rows already
			// built are discarded.
			if (null == showInfo)
				return string.Empty;
			
			if (showInfo.Contains(_baseValue))
			{
				showInfo = showInfo.Replace(_baseValue, CalculateValue(dictKaerSkilll, _baseValue, eleBing, eleLei, eleHuo, inst));
			}
			if (showInfo.Contains(_growUpValue))
			{
				showInfo = showInfo.Replace(_growUpValue, CalculateValue(dictKaerSkilll, _growUpValue, eleBing, eleLei, eleHuo, inst));

			}
			if (showInfo.Contains(_timesValue))
			{
				showInfo = showInfo.Replace(_timesValue, CalculateValue(dictKaerSkilll, _timesValue, eleBing, eleLei, eleHuo, inst));
			}

			if (showInfo != string.Empty)
			{
				skillAddedProp.Append(showInfo);
			}

			skillAddedProp.Append("\n");
		}

		return skillAddedProp.ToString();
    }
    /// <summary>
    /// Computes the replacement text for one placeholder token. Any other token, a zero hurt value
    /// or a bonus that is not positive all return an empty string, so the placeholder disappears
    /// from the text.
    /// </summary>
    static string CalculateValue(DictKaerSkillGrowUp dictKaerSkillGrow, string sourceData, InstKaerElement eleBing
       ,InstKaerElement eleLei,InstKaerElement eleHuo,InstKaer inst)
	{
        string calResult = string.Empty;

		switch (sourceData)
		{
			case _baseValue:
                //加成到技能
				DictKaerProp dictKaerProptyv = null;
				// The bonus row is the one with propId 51 at the Kaer's current level. If several
				// rows match, the last one wins.
				ArrayList dictKaerProps = DictManager.findData<DictKaerProp>(new string[] { "level" }, new object[] { inst.nowLevel });
				foreach (DictKaerProp prop in dictKaerProps)
				{
					if (prop.propId == 51)
					{
						dictKaerProptyv = prop;
					}
				}

				// When that row exists, the value is hurtValue scaled by (1 + fightValue / 100)
				// and cut down to an integer by the cast. Without the row, hurtValue is shown as
				// it is.
				if (dictKaerProptyv != null)
				{
					if (dictKaerSkillGrow.hurtValue != 0)
						calResult = GetColor((int)(dictKaerSkillGrow.hurtValue * (1 + dictKaerProptyv.fightValue / 100)) + "", "FFDE00");
				}
				else
				{
					if (dictKaerSkillGrow.hurtValue != 0)
						calResult = GetColor(dictKaerSkillGrow.hurtValue + "", "FFDE00");

				}
				break;
			case _growUpValue:

                //影响增加的数值
				if (eleBing == null && eleLei == null && eleHuo == null)
				{ }
				else
				{
					// Same element formula as in GetKaerSkillAddedProp, using this row's
					// per-element factors.
					float bonusValue = 0;
					if (eleBing != null)
					{
						bonusValue += dictKaerSkillGrow.hurtGrowUpValue * dictKaerSkillGrow.bingAddPre * int.Parse(eleBing.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleBing.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					if (eleLei != null)
					{
						bonusValue += dictKaerSkillGrow.hurtGrowUpValue * dictKaerSkillGrow.leiAddPre * int.Parse(eleLei.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleLei.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					if (eleHuo != null)
					{
						bonusValue += dictKaerSkillGrow.hurtGrowUpValue * dictKaerSkillGrow.huoAddPre * int.Parse(eleHuo.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleHuo.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					if (bonusValue > 0)
					{
						calResult= GetColor("+" + bonusValue, "61EA17");
					}
				}
				break;

			case _timesValue:
				// The times value is shown unconditionally, even when it is zero.
				calResult = GetColor(dictKaerSkillGrow.times.ToString(), "FFDE00");
				break;
		}
	
		return calResult;
	}


	/// <summary>
	/// Builds one line per growth row. Rows whose effect type is 1 are built from fixed CharConfig
	/// phrases. All other effect types take three text fragments from DictSkillDescription. Target
	/// 2 means enemy and target 1 means self. A row with any other target gets only its newline.
	/// </summary>
	public static string GetKaerSkillDescript(DictKaerSkill dictSkill
		, InstKaerElement eleBing, InstKaerElement eleLei, InstKaerElement eleHuo, Y4.InstKaer inst)
	{
		string addPropStr = "";

		//Skill shuoming 
		ArrayList skillGrowUps = DictManager.findData<DictKaerSkillGrowUp>(
			new string[] { "kaerSkillId" }, new object[] { dictSkill.id });
		for (int j = 0; j < skillGrowUps.Count; j++)
		{
			DictKaerSkillGrowUp growUp = skillGrowUps[j] as DictKaerSkillGrowUp;

            //是魔法属性增加情况就这样描写
			if (growUp.skillEffectTypeId == 1)
			{
				//目标
				if (growUp.skillTargetId == 2)
				{
					// The scope name is always read through .name, so skillScopeId must resolve to
					// a row.
					addPropStr += "[EAE0B5]" + CharConfig.Instance.toEnemy;
					DictSkillScope skillScope = DictManager.getDataById<DictSkillScope>(growUp.skillScopeId + "");
					addPropStr += skillScope.name + "\n";

					if (growUp.callPropIdId != 0)
					{
						DictFightProp intendProp = DictManager.getDataById<DictFightProp>(growUp.callPropIdId + "");
						addPropStr += CharConfig.Instance.effect1 + intendProp.name;
					}
				}
				else if (growUp.skillTargetId == 1)
				{
					addPropStr += "[EAE0B5]" + CharConfig.Instance.toSelf;
					DictSkillScope skillScope = DictManager.getDataById<DictSkillScope>(growUp.skillScopeId + "");
					addPropStr += skillScope.name + "\n";

					if (growUp.callPropIdId != 0)
					{
						DictFightProp intendProp = DictManager.getDataById<DictFightProp>(growUp.callPropIdId + "");
						addPropStr += CharConfig.Instance.effect2 + intendProp.name;
					}
				}

                //被影响的属性
				DictSkillEffectType dictSkillEffect = DictManager.getDataById<DictSkillEffectType>(growUp.skillEffectTypeId + "");
				// The effect-type name follows the target line and any called-property phrase, and
				// then come the effect property name and the values.
				addPropStr += dictSkillEffect.name;

				DictFightProp effectProp = DictManager.getDataById<DictFightProp>(growUp.effectPropId + "");
				if (effectProp != null && effectProp.id != "1")
				{
					addPropStr += effectProp.name;
				}


                //计算成长值并增加
				DictKaerProp dictKaerProptyv = null;
				// Same propId 51 lookup as in CalculateValue; the last match at the current level
				// is used.
				ArrayList dictKaerProps = DictManager.findData<DictKaerProp>(
					new string[] { "level" }, new object[] { inst.nowLevel });
				foreach (DictKaerProp prop in dictKaerProps)
				{
					if (prop.propId == 51)
					{
						dictKaerProptyv = prop;
					}
				}

				if (dictKaerProptyv != null)
				{
					if (growUp.hurtValue != 0)
						addPropStr += GetColor((int)(growUp.hurtValue * (1 + dictKaerProptyv.fightValue / 100)) + "", "FFDE00");
				}
				else
				{
					if (growUp.hurtValue != 0)
						addPropStr += GetColor(growUp.hurtValue + "", "FFDE00");
				}

                //影响增加的数值
				if (eleBing == null && eleLei == null && eleHuo == null)
				{ }
				else
				{
					// The bonus follows directly after the base value with no separator, for
					// example a yellow 250 followed by a green +15.
					float bonusValue = 0;
					if (eleBing != null)
					{
						bonusValue += growUp.hurtGrowUpValue * growUp.bingAddPre * int.Parse(eleBing.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleBing.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					if (eleLei != null)
					{
						bonusValue += growUp.hurtGrowUpValue * growUp.leiAddPre * int.Parse(eleLei.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleLei.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					if (eleHuo != null)
					{
						bonusValue += growUp.hurtGrowUpValue * growUp.huoAddPre * int.Parse(eleHuo.level)
							* (Mathf.Pow(Mathf.Floor((int.Parse(eleHuo.level) + 7) / 8) - 1, 2) / 2 + 1);
					}
					if (bonusValue > 0)
					{
						addPropStr += GetColor("+" + bonusValue, "61EA17");
					}
				}

				// Hurt type 2 adds a duration phrase built from the last and times entries of
				// CharConfig around the times value.
				if (growUp.hurtType == 2)
				{
					addPropStr += CharConfig.Instance.last + GetColor(growUp.times + "", "FFDE00") + CharConfig.Instance.times;
				}
			}
            //其它效果的就这样描写
			else
			{
				//描写分解
				ArrayList skillDescrips = DictManager.findData<DictSkillDescription>(new string[] { "skilleffecttypeid" }, new object[] { growUp.skillEffectTypeId });

				// Fragments are chosen by their index field. All three are dereferenced without a
				// null check, so every effect type that reaches these branches needs index 1, 2
				// and 3 rows.
				DictSkillDescription skillDescrip1 = null;
				DictSkillDescription skillDescrip2 = null;
				DictSkillDescription skillDescrip3 = null;
				foreach (DictSkillDescription item in skillDescrips)
				{
					if (item.index == 1)
						skillDescrip1 = item;
					else if (item.index == 2)
						skillDescrip2 = item;
					else if (item.index == 3)
						skillDescrip3 = item;
				}

                //目标情况
				if (growUp.skillTargetId == 2)
				{
					// The fragment order is: fragment 1, the target word, the scope, a newline,
					// fragment 2, the effect property, fragment 3, and then the values.
					addPropStr += "[EAE0B5]" + skillDescrip1.description + CharConfig.Instance.enemy;
					DictSkillScope skillScope = DictManager.getDataById<DictSkillScope>(growUp.skillScopeId + "");
					addPropStr += skillScope.name + "\n";

					addPropStr += skillDescrip2.description;

                    //效果对象
					DictFightProp intendProp = DictManager.getDataById<DictFightProp>(growUp.effectPropId + "");
					if (intendProp != null)
						addPropStr += intendProp.name;

					addPropStr += skillDescrip3.description;
					addPropStr += AddPropValue(growUp, eleBing, eleLei, eleHuo, inst);
				}
				else if (growUp.skillTargetId == 1)
				{
					// Scope ids 12, 16 and 24 leave out the self word after fragment 1.
					if (growUp.skillScopeId == 12 || growUp.skillScopeId == 16 || growUp.skillScopeId == 24)
					{
						addPropStr += "[EAE0B5]" + skillDescrip1.description;
					}
					else
					{
						addPropStr += "[EAE0B5]" + skillDescrip1.description + CharConfig.Instance.self;
					}
					DictSkillScope skillScope = DictManager.getDataById<DictSkillScope>(growUp.skillScopeId + "");
					addPropStr += skillScope.name + "\n";

					addPropStr += skillDescrip2.description;
                    //效果对象
					DictFightProp intendProp = DictManager.getDataById<DictFightProp>(growUp.effectPropId + "");
					if (intendProp != null)
						addPropStr += intendProp.name;

					addPropStr += skillDescrip3.description;
					addPropStr += AddPropValue(growUp, eleBing, eleLei, eleHuo, inst);
				}
			}

			addPropStr += "\n";
		}

		return addPropStr;
	}

	/// <summary>
	/// Appends the value part for a description-table row: the level-scaled base value, the element
	/// bonus, a percent sign when buffValueType is 2, and a duration when hurtType is 2.
	/// </summary>
	static string AddPropValue(DictKaerSkillGrowUp growUp, InstKaerElement eleBing
		, InstKaerElement eleLei, InstKaerElement eleHuo, InstKaer inst)
	{
		string addPropStr = "";

         //加成到技能
		DictKaerProp dictKaerProptyv = null;
		ArrayList dictKaerProps = DictManager.findData<DictKaerProp>(
			new string[] { "level" }, new object[] { inst.nowLevel });
		foreach (DictKaerProp prop in dictKaerProps)
		{
			if (prop.propId == 51)
			{
				dictKaerProptyv = prop;
			}
		}
		if (dictKaerProptyv != null)
		{
			if (growUp.hurtValue != 0)
				addPropStr += GetColor((int)(growUp.hurtValue * (1 + dictKaerProptyv.fightValue / 100)) + "", "FFDE00");
		}
		else
		{
			if (growUp.hurtValue != 0)
				addPropStr += GetColor(growUp.hurtValue + "", "FFDE00");
		}

        //影响增加的数值
		if (eleBing == null && eleLei == null && eleHuo == null)
		{ }
		else
		{
			float bonusValue = 0;
			if (eleBing != null)
			{
				bonusValue += growUp.hurtGrowUpValue * growUp.bingAddPre * int.Parse(eleBing.level)
					* (Mathf.Pow(Mathf.Floor((int.Parse(eleBing.level) + 7) / 8) - 1, 2) / 2 + 1);
			}
			if (eleLei != null)
			{
				bonusValue += growUp.hurtGrowUpValue * growUp.leiAddPre * int.Parse(eleLei.level)
					* (Mathf.Pow(Mathf.Floor((int.Parse(eleLei.level) + 7) / 8) - 1, 2) / 2 + 1);
			}
			if (eleHuo != null)
			{
				bonusValue += growUp.hurtGrowUpValue * growUp.huoAddPre * int.Parse(eleHuo.level)
					* (Mathf.Pow(Mathf.Floor((int.Parse(eleHuo.level) + 7) / 8) - 1, 2) / 2 + 1);
			}
			if (bonusValue > 0)
			{
				addPropStr += GetColor("+" + bonusValue, "61EA17");
			}
		}

		// The percent sign is added even when neither value was shown.
		addPropStr += growUp.buffValueType == 2 ? "[61EA17]%[-]" : "";

		if (growUp.hurtType == 2)
		{
			addPropStr += CharConfig.Instance.last + GetColor(growUp.times + "", "FFDE00") + CharConfig.Instance.times;
		}

		return addPropStr;
    }
    #endregion
    #endregion

    #region 颜色
    /// <summary>
    /// Wraps text in an opening color tag and a closing [-] tag, for example ("+15", "61EA17") →
    /// "[61EA17]+15[-]".
    /// </summary>
    static string GetColor(string str, string color)
    {
        return "[" + color + "]" + str + "[-]";
    }
	#endregion
}
