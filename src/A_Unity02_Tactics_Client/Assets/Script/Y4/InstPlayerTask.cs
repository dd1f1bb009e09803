/*
 * Protobuf message for one task entry: taskTypeId, pid, indexOrder and an isCanReward flag, each a
 * string that starts empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerTask
    {
        [ProtoMember(1)] public string indexOrder { get; set; } = "";
        [ProtoMember(2)] public string isCanReward { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
        [ProtoMember(4)] public string taskTypeId { get; set; } = "";
    }
}
