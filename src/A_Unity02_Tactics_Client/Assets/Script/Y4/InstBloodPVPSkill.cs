using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstBloodPVPSkill
    {
        [ProtoMember(1)] public string attrId = "";
        [ProtoMember(2)] public string skillId = "";
        [ProtoMember(3)] public string skillLevel = "";
    }
}
