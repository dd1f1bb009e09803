using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstMailReward
    {
        [ProtoMember(1)] public string conditionObj = "";
        [ProtoMember(2)] public string conditionTypeId = "";
        [ProtoMember(3)] public string conditionValue = "";
        [ProtoMember(4)] public string mailId = "";
    }
}
