/*
 * Protobuf-net contract of five strings; timeShowType and type are plain text, not enums, so any
 * sent value is kept.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityType
    {
        [ProtoMember(1)] public string description { get; set; } = "";
        [ProtoMember(2)] public string name { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
        [ProtoMember(4)] public string timeShowType { get; set; } = "";
        [ProtoMember(5)] public string type { get; set; } = "";
    }
}
