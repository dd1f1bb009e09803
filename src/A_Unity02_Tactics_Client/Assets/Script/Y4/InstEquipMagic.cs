/*
 * Protobuf-net contract of five strings, each empty until set; exp and level are text, so callers
 * convert them before any arithmetic.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstEquipMagic
    {
        [ProtoMember(1)] public string equipId { get; set; } = "";
        [ProtoMember(2)] public string exp { get; set; } = "";
        [ProtoMember(3)] public string heroId { get; set; } = "";
        [ProtoMember(4)] public string level { get; set; } = "";
        [ProtoMember(5)] public string pid { get; set; } = "";
    }
}
