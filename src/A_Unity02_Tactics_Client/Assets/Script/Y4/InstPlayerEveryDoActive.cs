/*
 * Protobuf message for one entry keyed by pid and everyDoActiveItemId. Its finishTimes count and
 * isCanReward flag arrive as strings and need parsing.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerEveryDoActive
    {
        [ProtoMember(1)] public string everyDoActiveItemId { get; set; } = "";
        [ProtoMember(2)] public string finishTimes { get; set; } = "";
        [ProtoMember(3)] public string isCanReward { get; set; } = "";
        [ProtoMember(4)] public string pid { get; set; } = "";
    }
}
