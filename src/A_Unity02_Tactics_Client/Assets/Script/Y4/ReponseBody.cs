/*
 * Protobuf envelope that SelectLevel's Common.netRequest callbacks receive. It holds one int flag,
 * three strings and seventy-six lists, each list carrying one kind of record. Lists absent from a
 * reply stay empty rather than null, and protobuf-net appends received items to the existing list.
 * Each field's wire identity is its tag, and tags here run in the alphabetical order of the
 * property names, ignoring case. Adding a property by name order without keeping its tag would
 * shift which value lands where. The level-data reply to request "3" is kept whole as
 * GlobalDataManager.battleCheckPointData.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ReponseBody
    {
        [ProtoMember(1)] public List<ActivityBetaItem> activityBetaItem { get; set; } = new List<ActivityBetaItem>();
        [ProtoMember(2)] public List<ActivityCommonTargetType> activityCommonTargetType { get; set; } = new List<ActivityCommonTargetType>();
        [ProtoMember(3)] public List<ActivityFightValueItem> activityFightValueItem { get; set; } = new List<ActivityFightValueItem>();
        [ProtoMember(4)] public List<ActivityGoldRankItem> activityGoldRankItem { get; set; } = new List<ActivityGoldRankItem>();
        [ProtoMember(5)] public List<ActivityHeroScoreItem> activityHeroScoreItem { get; set; } = new List<ActivityHeroScoreItem>();
        [ProtoMember(6)] public List<ActivityHeroStarItem> activityHeroStarItem { get; set; } = new List<ActivityHeroStarItem>();
        [ProtoMember(7)] public List<ActivityPVPRankItem> activityPVPRankItem { get; set; } = new List<ActivityPVPRankItem>();
        [ProtoMember(8)] public List<ActivityRechargeItem> activityRechargeItem { get; set; } = new List<ActivityRechargeItem>();
        [ProtoMember(9)] public List<ActivityReward> activityReward { get; set; } = new List<ActivityReward>();
        [ProtoMember(10)] public List<ActivityTotalItem> activityTotalItem { get; set; } = new List<ActivityTotalItem>();
        [ProtoMember(11)] public List<ActivityType> activityType { get; set; } = new List<ActivityType>();
        /// <summary>
        /// After a mop-up, SelectLevel.OnMopUpClick stores this list unchanged as
        /// GlobalDataManager.SingleRushThing before it adds the ui/mopUp2 panel.
        /// </summary>
        [ProtoMember(12)] public List<Condition> condition { get; set; } = new List<Condition>();
        /// <summary>
        /// In the same mop-up path, this list is stored as GlobalDataManager.RushThingList, right
        /// after condition.
        /// </summary>
        [ProtoMember(13)] public List<ConditionProp> conditionProp { get; set; } = new List<ConditionProp>();
        [ProtoMember(14)] public List<CoolingTime> coolingTime { get; set; } = new List<CoolingTime>();
        /// <summary>
        /// Y4Serializer's static constructor registers DictSpecialCp's properties with the default
        /// model in ordinal name order. Each Add takes the next field number, so renaming or adding
        /// a property there renumbers every property that sorts after it.
        /// </summary>
        [ProtoMember(15)] public List<DictSpecialCp> dictSpecialCp { get; set; } = new List<DictSpecialCp>();
        /// <summary>
        /// Tags here follow case-insensitive order: exceptionFlg gets 16 and exType 17. An ordinal
        /// sort, like the one Y4Serializer uses for DictSpecialCp, would put exType first, because
        /// 'T' sorts before 'c'.
        /// </summary>
        [ProtoMember(16)] public string exceptionFlg { get; set; } = "";
        [ProtoMember(17)] public string exType { get; set; } = "";
        /// <summary>
        /// A plain int with no initializer, so a reply without it reads 0. Every SelectLevel
        /// handler returns without touching any state unless the flag is exactly 1.
        /// </summary>
        [ProtoMember(18)] public int flag { get; set; }
        [ProtoMember(19)] public List<InstAbyss> instAbyss { get; set; } = new List<InstAbyss>();
        [ProtoMember(20)] public List<InstAbyssShop> instAbyssShop { get; set; } = new List<InstAbyssShop>();
        [ProtoMember(21)] public List<InstActivity> instActivity { get; set; } = new List<InstActivity>();
        [ProtoMember(22)] public List<InstBloodPVPAttr> instBloodPVPAttr { get; set; } = new List<InstBloodPVPAttr>();
        [ProtoMember(23)] public List<InstEquipMagic> instEquipMagic { get; set; } = new List<InstEquipMagic>();
        [ProtoMember(24)] public List<InstFaction> instFaction { get; set; } = new List<InstFaction>();
        [ProtoMember(25)] public List<InstFactionBoss> instFactionBoss { get; set; } = new List<InstFactionBoss>();
        [ProtoMember(26)] public List<InstFactionBossHurt> instFactionBossHurt { get; set; } = new List<InstFactionBossHurt>();
        [ProtoMember(27)] public List<InstFactionLiLian> instFactionLiLian { get; set; } = new List<InstFactionLiLian>();
        [ProtoMember(28)] public List<InstFactionLiLianLog> instFactionLiLianLog { get; set; } = new List<InstFactionLiLianLog>();
        [ProtoMember(29)] public List<InstFactionLog> instFactionLog { get; set; } = new List<InstFactionLog>();
        [ProtoMember(30)] public List<InstFactionMember> instFactionMember { get; set; } = new List<InstFactionMember>();
        [ProtoMember(31)] public List<InstFactionRequest> instFactionRequest { get; set; } = new List<InstFactionRequest>();
        [ProtoMember(32)] public List<InstFactionShield> instFactionShield { get; set; } = new List<InstFactionShield>();
        [ProtoMember(33)] public List<InstFactionShieldTask> instFactionShieldTask { get; set; } = new List<InstFactionShieldTask>();
        [ProtoMember(34)] public List<InstFriend> instFriend { get; set; } = new List<InstFriend>();
        [ProtoMember(35)] public List<InstFriendLog> instFriendLog { get; set; } = new List<InstFriendLog>();
        [ProtoMember(36)] public List<InstFriendProp> instFriendProp { get; set; } = new List<InstFriendProp>();
        [ProtoMember(37)] public List<InstHero> instHero { get; set; } = new List<InstHero>();
        [ProtoMember(38)] public List<InstHeroAwaken> instHeroAwaken { get; set; } = new List<InstHeroAwaken>();
        [ProtoMember(39)] public List<InstHeroAwakenTask> instHeroAwakenTask { get; set; } = new List<InstHeroAwakenTask>();
        [ProtoMember(40)] public List<InstHeroEquip> instHeroEquip { get; set; } = new List<InstHeroEquip>();
        [ProtoMember(41)] public List<InstHeroFightPosition> instHeroFightPosition { get; set; } = new List<InstHeroFightPosition>();
        [ProtoMember(42)] public List<InstHeroRobot> instHeroRobot { get; set; } = new List<InstHeroRobot>();
        [ProtoMember(43)] public List<InstHeroSkill> instHeroSkill { get; set; } = new List<InstHeroSkill>();
        [ProtoMember(44)] public List<InstKaer> instKaer { get; set; } = new List<InstKaer>();
        [ProtoMember(45)] public List<InstKaerElement> instKaerElement { get; set; } = new List<InstKaerElement>();
        [ProtoMember(46)] public List<InstKaerEquip> instKaerEquip { get; set; } = new List<InstKaerEquip>();
        [ProtoMember(47)] public List<InstLadder> instLadder { get; set; } = new List<InstLadder>();
        [ProtoMember(48)] public List<InstLadderRecord> instLadderRecord { get; set; } = new List<InstLadderRecord>();
        [ProtoMember(49)] public List<InstLevelGift> instLevelGift { get; set; } = new List<InstLevelGift>();
        [ProtoMember(50)] public List<InstMail> instMail { get; set; } = new List<InstMail>();
        [ProtoMember(51)] public List<InstMailReward> instMailReward { get; set; } = new List<InstMailReward>();
        [ProtoMember(52)] public List<InstMonster> instMonster { get; set; } = new List<InstMonster>();
        [ProtoMember(53)] public List<InstOldYears> instOldYears { get; set; } = new List<InstOldYears>();
        [ProtoMember(54)] public List<InstPlayerChapterProp> instPlayerChapterProp { get; set; } = new List<InstPlayerChapterProp>();
        [ProtoMember(55)] public List<InstPlayerEveryDoActive> instPlayerEveryDoActive { get; set; } = new List<InstPlayerEveryDoActive>();
        [ProtoMember(56)] public List<InstPlayerFactionProp> instPlayerFactionProp { get; set; } = new List<InstPlayerFactionProp>();
        [ProtoMember(57)] public List<InstPlayerFlag> instPlayerFlag { get; set; } = new List<InstPlayerFlag>();
        [ProtoMember(58)] public List<InstPlayerMail> instPlayerMail { get; set; } = new List<InstPlayerMail>();
        [ProtoMember(59)] public List<InstPlayerPVPRank> instPlayerPVPRank { get; set; } = new List<InstPlayerPVPRank>();
        [ProtoMember(60)] public List<InstPlayerShop> instPlayerShop { get; set; } = new List<InstPlayerShop>();
        [ProtoMember(61)] public List<InstPlayerTask> instPlayerTask { get; set; } = new List<InstPlayerTask>();
        /// <summary>
        /// After a mop-up, SelectLevel replaces GlobalDataManager.player with element 0 when this
        /// list is non-empty. An empty list keeps the old player object.
        /// </summary>
        [ProtoMember(62)] public List<InstPlayerTeam> instPlayerTeam { get; set; } = new List<InstPlayerTeam>();
        [ProtoMember(63)] public List<InstPlayerTeamProp> instPlayerTeamProp { get; set; } = new List<InstPlayerTeamProp>();
        /// <summary>
        /// After a mop-up, SelectLevel passes this whole list to DataLogic.addTings.
        /// </summary>
        [ProtoMember(64)] public List<InstPlayerThing> instPlayerThing { get; set; } = new List<InstPlayerThing>();
        [ProtoMember(65)] public List<InstPlayerVIP> instPlayerVIP { get; set; } = new List<InstPlayerVIP>();
        [ProtoMember(66)] public List<InstPVPFightReport> instPVPFightReport { get; set; } = new List<InstPVPFightReport>();
        [ProtoMember(67)] public List<InstPVPTeam> instPVPTeam { get; set; } = new List<InstPVPTeam>();
        [ProtoMember(68)] public List<InstSevenDayLogin> instSevenDayLogin { get; set; } = new List<InstSevenDayLogin>();
        [ProtoMember(69)] public List<InstShopRefTimes> instShopRefTimes { get; set; } = new List<InstShopRefTimes>();
        [ProtoMember(70)] public List<InstSpaceVoidPVE> instSpaceVoidPVE { get; set; } = new List<InstSpaceVoidPVE>();
        [ProtoMember(71)] public List<InstSpaceVoidPVP> instSpaceVoidPVP { get; set; } = new List<InstSpaceVoidPVP>();
        [ProtoMember(72)] public List<InstSpaceVoidPVPReport> instSpaceVoidPVPReport { get; set; } = new List<InstSpaceVoidPVPReport>();
        [ProtoMember(73)] public List<InstUser> instUser { get; set; } = new List<InstUser>();
        [ProtoMember(74)] public List<InstYellowPoint> instYellowPoint { get; set; } = new List<InstYellowPoint>();
        [ProtoMember(75)] public string message { get; set; } = "";
        /// <summary>
        /// Each entry nests its own instEquipMagic, instHeroEquip, instHeroSkill and
        /// instYellowPoint lists, separate from the top-level lists of the same types.
        /// </summary>
        [ProtoMember(76)] public List<PlayerPVPHeroInfo> playerPVPHeroInfo { get; set; } = new List<PlayerPVPHeroInfo>();
        /// <summary>
        /// Each RetuenThings entry embeds an InstPlayerThing that has no initializer, so it can be
        /// null when the reply leaves it out.
        /// </summary>
        [ProtoMember(77)] public List<RetuenThings> retuenThings { get; set; } = new List<RetuenThings>();
        [ProtoMember(78)] public List<ServerLoginModel> serverLoginModel { get; set; } = new List<ServerLoginModel>();
        [ProtoMember(79)] public List<ServerLoginModelGroup> serverLoginModelGroup { get; set; } = new List<ServerLoginModelGroup>();
        /// <summary>
        /// SingleParam rows mean different things per request. In the request "3" reply, each
        /// indexOrder is "checkpointId,stars": "1005,2" gives checkpoint 1005 two stars in
        /// SelectLevel.StarOf. In the request "5" reply, only row 0 is read, as the count already
        /// used for the selected checkpoint.
        /// </summary>
        [ProtoMember(80)] public List<SingleParam> singleParam { get; set; } = new List<SingleParam>();
    }
}
