/*
 * Protobuf-net contract of four strings; num and result are text that readers parse, empty by
 * default.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionLiLianLog
    {
        [ProtoMember(1)] public string liLianType { get; set; } = "";
        [ProtoMember(2)] public string num { get; set; } = "";
        [ProtoMember(3)] public string result { get; set; } = "";
        [ProtoMember(4)] public string targetUserId { get; set; } = "";
    }
}
