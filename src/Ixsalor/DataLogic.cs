/*
 * Static in-memory store for the player's things, heroes, skills, equips, equip magic, yellow
 * points, fight positions, kaer data and per-hero stat presets. Incoming lists go through the add
 * methods, which merge them by pid. For most kinds, properties are copied with setValueToObj onto
 * Vo wrapper objects, so references already held elsewhere stay valid. Hero-linked records are
 * also attached to every matching hero and, unless isInit is passed, refresh that hero's
 * PropPreset. Thing changes notify thingHandler subscribers. The number converters at the end
 * format large values with the yi and wan suffixes from CharConfig.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using Y4;

public class DataLogic
{
	/// <summary>
	/// Each backing list starts null and is created on first access through its property getter;
	/// clean empties most of them in place rather than replacing them.
	/// </summary>
	private static List<VoThings> _thingList = null;
	private static List<VoInstHero> _heroList;
	private static ArrayList _heroSkillList;
	private static ArrayList _heroEquipList;
	private static ArrayList _heroEquipMagicList;
	private static ArrayList _heroYellowPointList;
	private static List<InstHeroFightPosition> _heroFightPositionList;
	/// <summary>
	/// The kaer fields are not lazily created, so kaerElementList must be assigned before
	/// getKaerOnPosition is called.
	/// </summary>
	public static InstKaer instKaer;
	public static List<InstKaerElement> kaerElementList;
	public static List<InstKaerEquip> kaerEqipList;
	public static bool isInit;

	public delegate void EventHandler();
	/// <summary>
	/// Raised through UpDateThings whenever the thing list changes.
	/// </summary>
	public static event EventHandler thingHandler;
	
	private static void UpDateThings()
	{
		// The null check is needed because invoking an event with no subscribers throws a
		// NullReferenceException.
		if(thingHandler!=null&&thingHandler.GetInvocationList().Length>0)
		{
			thingHandler();
		}
	}

	public static List<VoThings> thingList{
		get {
			if(_thingList==null)
			{
				_thingList=new List<VoThings>();
			}
			return _thingList;
		}	
	}

	public static List<VoInstHero> heroList {
		get {
			if (_heroList == null) {
				_heroList = new List<VoInstHero>();
			}
			return DataLogic._heroList;
		}
	}

	public static ArrayList heroSkillList {
		get {
			if (_heroSkillList == null) {
				_heroSkillList = new ArrayList();
			}
			return DataLogic._heroSkillList;
		}
	}

	public static ArrayList heroEquipList {
		get {
			if (_heroEquipList == null) {
				_heroEquipList = new ArrayList();
			}
			return DataLogic._heroEquipList;
		}
	}

	public static ArrayList heroEquipMagicList {
		get {
			if (_heroEquipMagicList == null) {
				_heroEquipMagicList = new ArrayList();
			}
			return DataLogic._heroEquipMagicList;
		}
	}

	public static ArrayList heroYellowPointList {
		get {
			if (_heroYellowPointList == null) {
				_heroYellowPointList = new ArrayList();
			}
			return DataLogic._heroYellowPointList;
		}
	}
		
	public static List<InstHeroFightPosition> heroFightPositionList {
		get {
			if (_heroFightPositionList == null) {
				_heroFightPositionList = new List<InstHeroFightPosition>();
			}
			return DataLogic._heroFightPositionList;
		}
	}

	/// <summary>
	/// 获取指定位置是谁
	/// </summary>
	/// <returns>The h fpby type and hero identifier.</returns>
	/// <param name="fightType">Fight type.</param>
	/// <param name="heroId">Hero identifier.</param>
	public static string getHeroFPByTypeAndHeroId(string fightType,string heroId)
	{
		// The first record matching both the fight type and the hero wins; when none matches, the
		// string "-1" is returned rather than null.
		foreach (InstHeroFightPosition mode in heroFightPositionList) {
			if (mode.fightTypeId == fightType && mode.heroId == heroId) {
				return mode.position;
			}
		}
		return "-1";
	}
	//<---------------------------------------- thing ------------------------------/
	public static ArrayList addTings(IList list)
	{
		// Each addThing call raises thingHandler once per item; afterwards the heroes are
		// re-sorted and the event fires once more.
		ArrayList newThings = new ArrayList ();
		foreach (var mode in list) {
			newThings.Add (addThing (mode));
		}
		updateHeroStatus ();
		UpDateThings ();
		return newThings;	
	}

	public static void addThingById(string thingId,float number)
	{
		InstPlayerThing ipt = getThingById (thingId);
		// The given number is subtracted from the current count. For example, num "5" and number 2
		// give "3", while "5" and 5 give "0", which addThing then removes from the list.
		ipt.num = float.Parse(ipt.num)-number+string.Empty;
		addThing (ipt);
		updateHeroStatus ();
		UpDateThings ();
	}

	/// <summary>
	/// Adds the thing. thing maybe variety class,but so far only two mode was allowed include VoThings and InstPlayerThing
	/// </summary>
	/// <returns>The thing.</returns>
	/// <param name="thing">Thing.</param>
	public static VoThings addThing(object thing)
	{
		// Only InstPlayerThing and VoThings are handled. An InstPlayerThing is copied into a fresh
		// VoThings with the same pid, and a VoThings is used as it is.
		VoThings newThing=null;
		if (thing is InstPlayerThing) {
			InstPlayerThing newIpt = thing as InstPlayerThing;
			newThing=new VoThings(newIpt.pid);
			setValueToObj(newIpt,newThing);
		} else if(thing is VoThings) {
			newThing=thing as VoThings;
		}

		bool hasThing = false;
		// When an entry with the same pid already exists, only its num is updated; the incoming
		// object's other fields are not copied onto it.
		foreach (VoThings vt in thingList) {
			if (vt.pid == newThing.pid) {
				hasThing = true;
				vt.num=newThing.num;
				if(vt.num=="0"){
					// The break right after Remove matters, because continuing a foreach over a
					// list that has just been modified throws an exception.
					thingList.Remove(vt);
				}
				break;
			}
		}
		// A pid that is not yet in the list is appended whatever its num, even "0".
		if (!hasThing) {
			thingList.Add (newThing);
		}
		UpDateThings ();
		return newThing;
	}

	public static void deleteThingById(string thingId)
	{
		for(int i=0;i<thingList.Count;i++){
			VoThings mode=thingList[i];
			if(mode.pid==thingId){
				// num is set to "0" before removal, so code still holding this object sees a zero
				// count.
				mode.num="0";
				thingList.Remove(mode);
				UpDateThings ();
				return;
			}		
		}
		
	}

	public static InstPlayerThing getThingById(string thingId)
	{
		// Matching is by thingId, not pid, and the first match is returned.
		foreach (InstPlayerThing mode in thingList) {
			if (mode.thingId == thingId) {
				return mode;
			}
		}
		return null;
	}
	
	public static List<VoThings> getThingByTypeId(string typeId)
	{
		List<VoThings> items=new List<VoThings>();
		foreach (VoThings mode in thingList) {
			if (mode.thingTypeId == typeId) {
				items.Add(mode);
			}
		}
		return items;
	}

	/// <summary>
	/// Gets the thing is have number judge.
	/// </summary>
	/// <returns><c>true</c>, if thing is have number was gotten, <c>false</c> otherwise.</returns>
	/// <param name="thingId">Thing identifier.</param>
	/// <param name="number">Number.</param>
	public static bool getThingIsHaveNum(string thingId,float number)
	{
		bool b = false;
		foreach (InstPlayerThing mode in thingList) {
			// Returns true as soon as any entry with this thingId holds at least the number. For
			// example, num "3" passes for 3 but fails for 3.5.
			if (mode.thingId == thingId && float.Parse(mode.num) >= number) {
				b=true;
				break;
			}
		}
		return b;
	}

	//<---------------------------------------- hero ------------------------------/
	public static ArrayList addHeros(IList list,bool isInit=false)
	{
		ArrayList newHeros = new ArrayList ();
		foreach (InstHero mode in list) {
			VoInstHero inputMode = null;
			// Heroes are merged by pid. An existing VoInstHero is reused so that references to it
			// stay valid, and only unknown pids create a new wrapper.
			foreach(VoInstHero vt in heroList){
				if(mode.pid==vt.pid){
					inputMode=vt;
					break;
				}
			}
			if(inputMode==null){
				inputMode=new VoInstHero(mode.pid);
				heroList.Add(inputMode);
			}
			// Copies every non-dict property of the incoming record onto the wrapper, overwriting
			// its earlier values.
			setValueToObj(mode,inputMode);

			newHeros.Add (inputMode);
			// During a bulk initial load isInit skips the per-hero preset refresh; InitPropPreset
			// can rebuild all presets in one pass instead.
			if (!isInit) {
				InitHeroPropPreset (inputMode.heroId);
			}
		}

		updateHeroStatus ();
		return newHeros;	
	}

	public static void updateHeroStatus()
	{
		foreach (VoInstHero mode in heroList) {
		}
		// The status update ends by re-sorting the hero list through HerosLogic.
		HerosLogic.SortHeroList();
	}

	public static VoInstHero getHeroById(string heroId)
	{
		foreach (VoInstHero mode in heroList) {
			if (mode.heroId == heroId) {
				return mode;
			}
		}
		return null;
	}
	
	//<---------------------------------------- skill ------------------------------/
	public static ArrayList addSkills(IList list,bool isInit=false)
	{
		ArrayList newSkills = new ArrayList ();
		foreach (InstHeroSkill mode in list) {
			VoHeroSkill inputMode = null;

			// The raw skill is attached to every hero whose heroId equals the skill's heroId, with
			// no break, before it is merged into heroSkillList by pid.
			for(int i=0;i<heroList.Count;i++){
				if(heroList[i].heroId==mode.heroId){
					heroList[i].AddHeroSkill(mode);
				}
			}
			foreach(VoHeroSkill vt in heroSkillList){
				if(mode.pid==vt.pid){
					inputMode=vt;
					break;
				}
			}
			if(inputMode==null){
				inputMode=new VoHeroSkill(mode.pid);
				heroSkillList.Add(inputMode);
			}
			setValueToObj(mode,inputMode);
			newSkills.Add (inputMode);
			if (!isInit) {
				InitHeroPropPreset (inputMode.heroId);
			}
		}	
		return newSkills;
	}

	/// <summary>
	/// Gets the hero skills by identifier.
	/// </summary>
	/// <returns>The hero skills by identifier.</returns>
	/// <param name="heroId">Hero identifier.</param>
	public static ArrayList getHeroSkillsById(string heroId)
	{
		// Linear scan over all stored skills, returning a new list that holds only this hero's
		// skills.
		ArrayList skillLists = new ArrayList ();
		for (int i = 0; i < heroSkillList.Count; i++) {
			VoHeroSkill skill=heroSkillList[i] as VoHeroSkill;
			if (skill.heroId == heroId) {
				skillLists.Add(skill);
			}
		}
		return skillLists;
	}

	/// <summary>
	/// Gets the hero skills by skill identifier.
	/// </summary>
	/// <returns>The hero skills by skill identifier.</returns>
	/// <param name="heroId">Hero identifier.</param>
	/// <param name="skillId">Skill identifier.</param>
	public static VoHeroSkill getHeroSkillsBySkillId(string heroId,string skillId)
	{
		ArrayList skillLists = new ArrayList ();
		for (int i = 0; i < heroSkillList.Count; i++) {
			VoHeroSkill skill=heroSkillList[i] as VoHeroSkill;
			// Matches on both heroId and skillId, returning the first hit or null.
			if (skill.heroId == heroId&&skillId==skill.skillId) {
				return skill;
			}
		}
		return null;
	}

	//<---------------------------------------- equip ------------------------------/
	public static ArrayList addHeroEquip(IList list,bool isInit=false)
	{
		ArrayList newEquips = new ArrayList ();
		foreach (InstHeroEquip mode in list) {
			VoHeroEquip inputMode = null;
			// Here the equip's heroId is compared with each hero's pid, and every matching hero
			// gets the equip attached.
			for(int i=0;i<heroList.Count;i++){
				if(heroList[i].pid==mode.heroId){
					heroList[i].AddHeroEquip(mode);
				}
			}
			foreach(VoHeroEquip vt in heroEquipList){
				if(mode.pid==vt.pid){
					inputMode=vt;
					break;
				}
			}
			if(inputMode==null){
				inputMode=new VoHeroEquip(mode.pid);
				heroEquipList.Add(inputMode);
			}
			setValueToObj(mode,inputMode);
			newEquips.Add (inputMode);
			if (!isInit) {
				InitHeroPropPreset (inputMode.heroId);
			}
		}

		return newEquips;	
	}

	/// <summary>
	/// Gets the hero equip list by hero.
	/// </summary>
	/// <returns>The hero equip list by hero.</returns>
	/// <param name="hero">Hero.</param>
	public static ArrayList getHeroEquipListByHero(InstHero hero)
	{
		ArrayList propLists = new ArrayList ();
		for(int i= 0 ;i<heroEquipList.Count;i++){
			InstHeroEquip equip=(heroEquipList[i] as InstHeroEquip);
			if(equip.heroId==hero.heroId)
			{
				propLists.Add(equip);
			}
		}
		return propLists;
	}

	//<---------------------------------------- equipMagic ------------------------------/
	public static ArrayList addHeroEquipMagic(IList list,bool isInit=false)
	{
		ArrayList newEquip = new ArrayList ();
		foreach (InstEquipMagic mode in list) {
			VoEquipMagic inputMode = null;
			// As with equips, the magic's heroId is compared with the hero's pid before merging
			// into heroEquipMagicList by pid.
			for(int i=0;i<heroList.Count;i++){
				if(heroList[i].pid==mode.heroId){
					heroList[i].AddHeroMagic(mode);
				}
			}
			foreach(VoEquipMagic vt in heroEquipMagicList){
				if(mode.pid==vt.pid){
					inputMode=vt;
					break;
				}
			}
			if(inputMode==null){
				inputMode=new VoEquipMagic(mode.pid);
				heroEquipMagicList.Add(inputMode);
			}
			setValueToObj(mode,inputMode);
			newEquip.Add (inputMode);
			if (!isInit) {
				InitHeroPropPreset (inputMode.heroId);
			}
		}

		return newEquip;	
	}

	//<---------------------------------------- hero's prop ------------------------------/
	public static ArrayList getHeroPropByHero(InstHero hero)
	{
		ArrayList heroPropLists=new ArrayList();
		// For each stored equip belonging to the hero, every DictEquipProp row for that equipId
		// becomes one PropValue whose numbers are stored as strings.
		for(int i=0;i<heroEquipList.Count;i++){
			InstHeroEquip equip=heroEquipList[i] as InstHeroEquip;
			if(equip.heroId==hero.heroId)
			{
				ArrayList equipProps=DictManager.findData<DictEquipProp>(new string[]{"equipId"},new object[]{equip.equipId});
				foreach(DictEquipProp prop in equipProps){
					PropValue _heroProp=new PropValue();
					_heroProp.heroId=hero.heroId;
					_heroProp.propId=prop.propId+string.Empty;
					_heroProp.fightValue=prop.fightValue+string.Empty;
					heroPropLists.Add(_heroProp);
				}
			}
		}

		//hero's skill prop
		ArrayList skillLists=getHeroSkillsById (hero.heroId);
		foreach (InstHeroSkill instSkill in skillLists) {
			ArrayList dsgl=DictManager.findData<DictSkillGrowUp>(new string[]{"skillId"},new object[]{instSkill.skillId});
			if (dsgl!=null && dsgl.Count>0) {
				foreach(DictSkillGrowUp dictSkill in dsgl){
					// Only growth rows whose skillEffectTypeId is 21 contribute a prop.
					if(dictSkill.skillEffectTypeId==21){
						PropValue _heroProp=new PropValue();
						_heroProp.heroId=hero.heroId;
						_heroProp.propId=dictSkill.effectPropId+string.Empty;
						// The value grows linearly with skill level. For example, hurtValue 10,
						// hurtGrowUpValue 2 and level "3" give 10 + 2 × 2 = 14, and level 1 gives
						// the base 10.
						_heroProp.fightValue=(dictSkill.hurtValue+(int.Parse(instSkill.level)-1)*dictSkill.hurtGrowUpValue)+string.Empty;
						heroPropLists.Add(_heroProp);
					}
				}
			}
		}

		return heroPropLists;
	}

	public static ArrayList getHeroEquipMagicPropByHero(InstHero hero)
	{
		VoInstHero vHero = getHeroById (hero.heroId);
		ArrayList heroProps = new ArrayList ();

		// This local list shadows the static heroEquipList property and comes from the hero
		// wrapper's own equips.
		List<InstHeroEquip> heroEquipList=vHero.equipList;
		if(heroEquipList!=null && heroEquipList.Count>0){
			foreach(InstHeroEquip hEquip in heroEquipList){
				// Only equips that have a magic attached contribute props.
				InstEquipMagic equipMagic=vHero.getHeroEquipMagic(hEquip);
				if(equipMagic!=null){
					DictHeroEquip equip=DictManager.getDataById<DictHeroEquip>(hEquip.equipId);
					ArrayList result = DictManager.findData<DictEquipLevelUp> (new string[]{"rpId","level"},new object[]{equip.rpId,equipMagic.level});
					if(result!=null && result.Count > 0){
						// Only the first level-up row matching the equip's rpId and the magic
						// level is used.
						DictEquipLevelUp dictLevelUp = result[0] as DictEquipLevelUp;
						ArrayList equipProps=DictManager.findData<DictEquipProp>(new string[]{"equipId"},new object[]{hEquip.equipId});
						foreach(DictEquipProp prop in equipProps){
							PropValue _heroProp=new PropValue();
							_heroProp.heroId=hero.heroId;
							_heroProp.propId=prop.propId+string.Empty;
							// Each base equip prop is scaled by the level-up factor. For example,
							// prop fightValue 50 and level-up fightValue 2 give "100".
							_heroProp.fightValue=(prop.fightValue*dictLevelUp.fightValue)+string.Empty;
							heroProps.Add(_heroProp);
						}
					}
				}
			}
		}
		return heroProps;
	}
	//----------------------hero position---------------//
	/// <summary>
	/// Gets the on team hero.
	/// </summary>
	/// <returns>The on team hero.</returns>
	/// <param name="heroTypeId">Hero type identifier.</param>
	public static ArrayList getOnTeamHero(string heroTypeId)
	{
		// The local list shadows the static heroList, so the static one is named through DataLogic
		// explicitly.
		ArrayList heroList = new ArrayList ();
		foreach (VoInstHero hero in DataLogic.heroList) {
			if(getHeroIsOnPosition(hero,heroTypeId))
			{
				heroList.Add(hero);
			}
		}
		return heroList;
	}

	/// <summary>
	/// Gets the on team hero postion list.
	/// </summary>
	/// <returns>The on team hero postion list.</returns>
	/// <param name="heroTypeId">Hero type identifier.</param>
	public static ArrayList getOnTeamHeroPostionList(string heroTypeId)
	{
		ArrayList heroList = new ArrayList ();
		foreach (VoInstHero hero in DataLogic.heroList) {
			// Collects only the position strings, one for each hero placed in this fight type.
			InstHeroFightPosition hfp=getHeroOnPosition(hero,heroTypeId);
			if(hfp!=null)
			{
				heroList.Add(hfp.position);
			}
		}
		return heroList;
	}

	//<---------------------------------------- yello point ------------------------------/
	public static ArrayList addYellowPoint(IList list,bool isInit=false)
	{
		ArrayList newYelloPoints = new ArrayList ();
		// Yellow points are stored as the given objects rather than copied into wrappers.
		foreach (InstYellowPoint mode in list) {
			for(int i=0;i<heroList.Count;i++){
				if(heroList[i].pid==mode.heroId){
					heroList[i].AddHeroYellow(mode);
				}
			}
			bool hasYello=false;

			foreach(InstYellowPoint ryp in heroYellowPointList){
				if(mode.pid==ryp.pid){
					hasYello=true;
					// An existing entry with the same pid is replaced in place, and the loop stops
					// right away so it never continues over the modified list.
					heroYellowPointList[heroYellowPointList.IndexOf(ryp)]=mode;
					break;
				}
			}
			if(!hasYello){
				heroYellowPointList.Add(mode);
				// Only points with new pids appear in the returned list; replaced ones are left
				// out.
				newYelloPoints.Add(mode);
			}
			if (!isInit) {
				// The hero is found by pid, but the preset is keyed by that hero's heroId.
				for(int i=0;i<heroList.Count;i++){
					if(mode.heroId==heroList[i].pid){
						InitHeroPropPreset (heroList[i].heroId);
					}
				}
			}
		}

		return newYelloPoints;	
	}

	public static ArrayList getYellowPointByHero(InstHero hero)
	{
		ArrayList propLists=new ArrayList();
		for(int i= 0 ;i<heroYellowPointList.Count;i++){
			InstYellowPoint yellowPoint=(heroYellowPointList[i] as InstYellowPoint);
			if(yellowPoint.heroId==hero.pid)
			{
				propLists.Add(yellowPoint);
			}
		}
		return propLists;
	}

	//-----------------------common command ---------------------/
	/// <summary>
	/// Sets the value to object.
	/// </summary>
	/// <param name="from">From.</param>
	/// <param name="to">To.</param>
	public static void setValueToObj(object from,object to)
	{
		// Copies through reflection. Each property is read from the source's runtime type and
		// written to the target, so the target must be an instance of the property's declaring
		// type, or SetValue throws.
		PropertyInfo[] props=from.GetType().GetProperties();
		foreach(PropertyInfo pi in props)
		{
			// Properties whose name contains "dict" or "Dict" anywhere are skipped, so dictionary
			// references on the target keep their values.
			if(pi.Name.IndexOf("dict")==-1&&pi.Name.IndexOf("Dict")==-1){
				pi.SetValue(to,pi.GetValue(from,null),null);
			}
		}
	}

	//<---------------------------------------- position ------------------------------/
	public static List<InstHeroFightPosition> addHeroFightPositionList(IList list)
	{
		List<InstHeroFightPosition> poss = new List<InstHeroFightPosition> ();
		// Each position is merged by pid, and the list returns the stored objects in input order.
		foreach (var mode in list) {
			poss.Add(addHeroFightPosition(mode));
		}
		return poss;
	}
	
	public static InstHeroFightPosition addHeroFightPosition(object pos)
	{
		InstHeroFightPosition ihfp=pos as InstHeroFightPosition;
		bool b = false;
		for (int i = 0; i < DataLogic.heroFightPositionList.Count; i++) {
			// A record with the same pid is replaced by the incoming object, not updated field by
			// field.
			if (ihfp.pid == DataLogic.heroFightPositionList [i].pid) {
				b=true;
				DataLogic.heroFightPositionList [i]=ihfp;
				break;
			}
		}
		if (!b) {
			DataLogic.heroFightPositionList.Add(ihfp);
		}
		return ihfp;
	}
	
	public static bool getHeroIsOnPosition(InstHero hero,string fightTypeId)
	{
		for (int i = 0; i < DataLogic.heroFightPositionList.Count; i++) {
			// A hero counts as on position when any record pairs its heroId with this fight type.
			if(DataLogic.heroFightPositionList[i].heroId==hero.heroId&&DataLogic.heroFightPositionList[i].fightTypeId==fightTypeId){
				return true;
			}
		}
		return false;
	}

	public static InstHeroFightPosition getHeroOnPosition(InstHero hero,string fightTypeId)
	{
		for (int i = 0; i < DataLogic.heroFightPositionList.Count; i++) {
			if(DataLogic.heroFightPositionList[i].heroId==hero.heroId&&DataLogic.heroFightPositionList[i].fightTypeId==fightTypeId){
				return DataLogic.heroFightPositionList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// 获取已上阵的卡尔
	/// </summary>
	/// <returns>The kaer on position.</returns>
	public static List<InstKaerElement> getKaerOnPosition()
	{
		List<InstKaerElement>kaerList = new List<InstKaerElement> ();
		for (int i = 0; i < kaerElementList.Count; i++) {
			// Positions are parsed as integers, and only values above 0 count as on position, so
			// "0" and negative values are left out.
			if(int.Parse(kaerElementList[i].position)>0)
			{
				kaerList.Add(kaerElementList[i]);
			}
		}
		return kaerList;
	}

	//<---------------------------------------- proppreset ------------------/
	private static List<PropPreset> _PropPresetList;

	/// <summary>
	/// Per-hero snapshot of three stats, each the sum of propValue and extroValue.
	/// </summary>
	public class PropPreset
	{
		public string heroId=string.Empty;
		public float liliang;
		public float minjie;
		public float zhili;
	}

	public static List<PropPreset> PropPresetList {
		get {
			if (_PropPresetList == null) {
				_PropPresetList = new List<PropPreset>();
			}
			return DataLogic._PropPresetList;
		}
	}

	public static void InitPropPreset()
	{
		// Clears all presets, then rebuilds one for each hero currently in heroList.
		PropPresetList.RemoveRange (0, PropPresetList.Count);
		for (int i = 0; i < heroList.Count; i++) {
			InitHeroPropPreset (heroList[i].heroId);
		}
	}
	
	public static void InitHeroPropPreset(string heroId)
	{
		// Stat lists come from HeroSubPropLogic with 0 as the second argument; a null result
		// leaves any earlier preset for this hero unchanged.
		List<VoProp> voProps=HeroSubPropLogic.GetHeroExtroProp(getHeroById(heroId),0);
		
		if (voProps == null) {
			return;
		}
		PropPreset ppv = new PropPreset ();
		ppv.heroId = heroId;
		for (int j = 0; j < voProps.Count; j++) {
			
			// propId is a string, so each PropConfig value is converted to int and then to text
			// before comparing.
			if (voProps[j].propId ==(int)PropConfig.LILIANG+string.Empty) {
				ppv.liliang = voProps[j].propValue+voProps[j].extroValue;
			} else if (voProps[j].propId ==(int)PropConfig.MINJIE+string.Empty) {
				ppv.minjie = voProps[j].propValue+voProps[j].extroValue;
			} else if (voProps[j].propId ==(int)PropConfig.ZHILI+string.Empty) {
				ppv.zhili = voProps[j].propValue+voProps[j].extroValue;
			}
		}
		bool isHave = false;
		// Every entry with this heroId is replaced, with no break, and a new entry is added only
		// when none matched.
		for (int i = 0; i < PropPresetList.Count; i++) {
			if(PropPresetList[i].heroId==ppv.heroId)
			{
				PropPresetList[i] = ppv;
				isHave = true;
			}
		}
		if(!isHave)
		{
			PropPresetList.Add(ppv);
		}
	}
	
	public static PropPreset GetHeroPropPreset(InstHero hero)
	{
		// Returns null when no preset has been built for the hero.
		for(int i=0;i<PropPresetList.Count;i++)
		{
			if(hero.heroId==PropPresetList[i].heroId){
				return PropPresetList[i];
			}
		}
		return null;
	}

	//<---------------------------------------- conver big number ------------------/
	public static string ConvertNum(float num)
	{
		string result = string.Empty;
		// Values of 100000000 or more are floored to units of yi and values of 10000 or more to
		// units of wan, dropping the remainder. For example, 123456 gives "12" followed by the wan
		// suffix, and 999 stays "999".
		if (num >= 100000000) {
			result+=Mathf.Floor(num/100000000)+I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.yi;
		} else if (num>=10000) {
			result+=Mathf.Floor(num/10000)+I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.wan;
		}else{
			result+=num+string.Empty;
		}
		return result;
	}

	public static string ConvertNum(string strNum)
	{
		// Same as the float overload, after parsing the text with float.Parse.
		float num = float.Parse (strNum);
		string result = string.Empty;
		if (num >= 100000000) {
			result+=Mathf.Floor(num/100000000)+I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.yi;
		} else if (num>=10000) {
			result+=Mathf.Floor(num/10000)+I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.wan;
		}else{
			result+=num+string.Empty;
		}
		return result;
	}

	/// <summary>
	/// Keeps the remainder by formatting it through ConvertNum. For example, 123456 gives "12" plus
	/// wan plus "3456", and 250000000 gives "2" plus yi plus "5000" plus wan.
	/// </summary>
	public static string ConvertNoIgnore(float num)
	{
		string result = string.Empty;
		if (num >= 100000000) {
			result+=Mathf.Floor(num/100000000)+I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.yi;
			result+=ConvertNum(num%100000000);
		} else if(num >= 10000) {
			result+=Mathf.Floor(num/10000)+I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.wan;
			result+=ConvertNum(num%10000);
		}else{
			result+=num+string.Empty;
		}
		return result;
	}
	
	public static string ConvertNoIgnore(string strNum)
	{
		// String form of ConvertNoIgnore, which parses the text first.
		float num = float.Parse (strNum);
		string result = string.Empty;
		if (num >= 100000000) {
			result+=Mathf.Floor(num/100000000)+I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.yi;
			result+=ConvertNum(num%100000000);
		} else if(num >= 10000) {
			result+=Mathf.Floor(num/10000)+I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.wan;
			result+=ConvertNum(num%10000);
		}else{
			result+=num+string.Empty;
		}
		return result;
	}

	//<---------------------------------------- clean ------------------/
	/// <summary>
	/// Clean the datalogic and global value.
	/// </summary>
	public static void clean()
	{
		// Lists are cleared rather than replaced, so code still holding them sees empty
		// collections.
		if(_heroList!=null)//角色实例数据列表
		{
			_heroList.Clear();
		}
		if(_heroSkillList!=null)//技能实例列表
		{
			_heroSkillList.Clear();
		} 
		if(_thingList!=null)//物品实例列表
		{
			_thingList.Clear();
		}
		if(_heroFightPositionList!=null)//上阵列表
		{
			_heroFightPositionList.Clear();
		}
		if(_heroEquipList!=null)//装备列表
		{
			_heroEquipList.Clear();
		}
		if(_heroEquipMagicList!=null)//装备魔法阵列表
		{
			_heroEquipMagicList.Clear();
		}
		if(_heroYellowPointList!=null)
		{
			_heroYellowPointList.Clear();
		}
		// instKaer is set to null outright, while the kaer lists are only emptied when they exist.
		instKaer=null;
		if(kaerElementList!=null)
		{
			kaerElementList.Clear();
		}
		if(kaerEqipList!=null)
		{
			kaerEqipList.Clear();
		}
		if(_PropPresetList!=null)
		{
			// Setting the preset list to null makes the next PropPresetList access create a fresh
			// one.
			_PropPresetList=null;
		}
	}
}
