/*
 * Protobuf-net contract of four strings; its two ids match ActivityReward's, and finishNum and
 * state are text that readers parse.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstActivity
    {
        [ProtoMember(1)] public string activityItemId { get; set; } = "";
        [ProtoMember(2)] public string activityTypeId { get; set; } = "";
        [ProtoMember(3)] public string finishNum { get; set; } = "";
        [ProtoMember(4)] public string state { get; set; } = "";
    }
}
