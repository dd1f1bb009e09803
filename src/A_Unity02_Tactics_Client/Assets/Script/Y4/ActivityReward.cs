using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityReward
    {
        [ProtoMember(1)] public string activityItemId = "";
        [ProtoMember(2)] public string activityTypeId = "";
        [ProtoMember(3)] public string conditionObj = "";
        [ProtoMember(4)] public string conditionTypeId = "";
        [ProtoMember(5)] public string conditionValue = "";
    }
}
