/*
 * Protobuf-net contract of five strings; its conditionObj, conditionTypeId and conditionValue
 * fields match Condition's, and its two ids match InstActivity's.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityReward
    {
        [ProtoMember(1)] public string activityItemId { get; set; } = "";
        [ProtoMember(2)] public string activityTypeId { get; set; } = "";
        [ProtoMember(3)] public string conditionObj { get; set; } = "";
        [ProtoMember(4)] public string conditionTypeId { get; set; } = "";
        [ProtoMember(5)] public string conditionValue { get; set; } = "";
    }
}
