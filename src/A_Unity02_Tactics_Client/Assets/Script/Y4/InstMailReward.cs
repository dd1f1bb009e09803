/*
 * Protobuf-net contract of four strings; its condition fields match Condition's, plus a mailId,
 * all empty until set.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstMailReward
    {
        [ProtoMember(1)] public string conditionObj { get; set; } = "";
        [ProtoMember(2)] public string conditionTypeId { get; set; } = "";
        [ProtoMember(3)] public string conditionValue { get; set; } = "";
        [ProtoMember(4)] public string mailId { get; set; } = "";
    }
}
