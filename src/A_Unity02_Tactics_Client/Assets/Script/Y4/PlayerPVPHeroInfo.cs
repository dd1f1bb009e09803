using System.Collections.Generic;
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class PlayerPVPHeroInfo
    {
        [ProtoMember(1)] public string heroId = "";
        [ProtoMember(2)] public List<InstEquipMagic> instEquipMagic = new List<InstEquipMagic>();
        [ProtoMember(3)] public List<InstHeroEquip> instHeroEquip = new List<InstHeroEquip>();
        [ProtoMember(4)] public List<InstHeroSkill> instHeroSkill = new List<InstHeroSkill>();
        [ProtoMember(5)] public List<InstYellowPoint> instYellowPoint = new List<InstYellowPoint>();
        [ProtoMember(6)] public string zhuanShuLevel = "";
    }
}
