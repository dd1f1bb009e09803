/*
 * Protobuf-net contract of three strings; exp, level and state are text, empty by default.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionShield
    {
        [ProtoMember(1)] public string exp { get; set; } = "";
        [ProtoMember(2)] public string level { get; set; } = "";
        [ProtoMember(3)] public string state { get; set; } = "";
    }
}
