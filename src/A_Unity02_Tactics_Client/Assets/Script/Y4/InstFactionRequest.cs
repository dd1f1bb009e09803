/*
 * Protobuf-net contract of seven string fields, each empty until set; doTime, playerLevel,
 * playerVIP and rank are text, so readers parse them before ordering.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionRequest
    {
        [ProtoMember(1)] public string doTime { get; set; } = "";
        [ProtoMember(2)] public string factionId { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
        [ProtoMember(4)] public string playerLevel { get; set; } = "";
        [ProtoMember(5)] public string playerName { get; set; } = "";
        [ProtoMember(6)] public string playerVIP { get; set; } = "";
        [ProtoMember(7)] public string rank { get; set; } = "";
    }
}
