/*
 * Protobuf-net contract of eight string fields, each empty until set; exp, level, num and position
 * are text, so readers parse them before any arithmetic.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstKaerElement
    {
        [ProtoMember(1)] public string elementId { get; set; } = "";
        [ProtoMember(2)] public string exp { get; set; } = "";
        [ProtoMember(3)] public string level { get; set; } = "";
        [ProtoMember(4)] public string num { get; set; } = "";
        [ProtoMember(5)] public string pid { get; set; } = "";
        [ProtoMember(6)] public string position { get; set; } = "";
        [ProtoMember(7)] public string typeId { get; set; } = "";
        [ProtoMember(8)] public string userId { get; set; } = "";
    }
}
