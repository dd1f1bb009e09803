/*
 * Protobuf-net contract of seven string fields, each empty until set; flags such as isBuy and
 * counts such as hitNum are text too, so readers parse them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstAbyss
    {
        [ProtoMember(1)] public string abyssTypeId { get; set; } = "";
        [ProtoMember(2)] public string finishTime { get; set; } = "";
        [ProtoMember(3)] public string hitNum { get; set; } = "";
        [ProtoMember(4)] public string isBuy { get; set; } = "";
        [ProtoMember(5)] public string name { get; set; } = "";
        [ProtoMember(6)] public string questionCorrectNum { get; set; } = "";
        [ProtoMember(7)] public string questionFinishNum { get; set; } = "";
    }
}
