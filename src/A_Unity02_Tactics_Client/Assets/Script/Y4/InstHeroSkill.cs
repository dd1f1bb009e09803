using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroSkill
    {
        [ProtoMember(1)] public string heroId = "";
        [ProtoMember(2)] public string level = "";
        [ProtoMember(3)] public string pid = "";
        [ProtoMember(4)] public string skillId = "";
    }
}
