/*
 * Protobuf-net contract of three strings, the element type of both lists in ConditionProp.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class Condition
    {
        [ProtoMember(1)] public string conditionObj { get; set; } = "";
        [ProtoMember(2)] public string conditionTypeId { get; set; } = "";
        [ProtoMember(3)] public string conditionValue { get; set; } = "";
    }
}
