/*
 * Protobuf-net contract of seven string fields, each empty until set; allWinTimes, ladderTimes,
 * level and score are text, so readers parse them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstLadder
    {
        [ProtoMember(1)] public string allWinTimes { get; set; } = "";
        [ProtoMember(2)] public string headId { get; set; } = "";
        [ProtoMember(3)] public string ladderTimes { get; set; } = "";
        [ProtoMember(4)] public string level { get; set; } = "";
        [ProtoMember(5)] public string name { get; set; } = "";
        [ProtoMember(6)] public string nowRankId { get; set; } = "";
        [ProtoMember(7)] public string score { get; set; } = "";
    }
}
