/*
 * Holds a skill id and level, both as strings; dictSkil looks up the dictionary entry by skillId
 * on first read and caches it.
 */
using UnityEngine;


public  class BattleSkillVo
{
	//技能id
	public string skillId;
	//技能等级
	public string level;
	
	private DictSkill _dictSkill;
	public DictSkill dictSkil{
		get{
			if(_dictSkill ==null){
				_dictSkill =DictManager.getDataById<DictSkill> (skillId+"");
			}
			return _dictSkill;
		}
	}
	
}
