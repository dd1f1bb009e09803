using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class Condition
    {
        [ProtoMember(1)] public string conditionObj = "";
        [ProtoMember(2)] public string conditionTypeId = "";
        [ProtoMember(3)] public string conditionValue = "";
    }
}
