/*
 * Protobuf message bundling one hero's data: heroId and zhuanShuLevel, plus lists of
 * InstEquipMagic, InstHeroEquip, InstHeroSkill and InstYellowPoint entries. The lists start empty,
 * so a hero sent without entries yields empty lists rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class PlayerPVPHeroInfo
    {
        [ProtoMember(1)] public string heroId { get; set; } = "";
        [ProtoMember(2)] public List<InstEquipMagic> instEquipMagic { get; set; } = new List<InstEquipMagic>();
        [ProtoMember(3)] public List<InstHeroEquip> instHeroEquip { get; set; } = new List<InstHeroEquip>();
        [ProtoMember(4)] public List<InstHeroSkill> instHeroSkill { get; set; } = new List<InstHeroSkill>();
        [ProtoMember(5)] public List<InstYellowPoint> instYellowPoint { get; set; } = new List<InstYellowPoint>();
        [ProtoMember(6)] public string zhuanShuLevel { get; set; } = "";
    }
}
