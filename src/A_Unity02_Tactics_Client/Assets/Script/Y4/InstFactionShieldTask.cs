/*
 * Protobuf-net contract of three strings linking a shieldTaskId to its state.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionShieldTask
    {
        [ProtoMember(1)] public string pid { get; set; } = "";
        [ProtoMember(2)] public string shieldTaskId { get; set; } = "";
        [ProtoMember(3)] public string state { get; set; } = "";
    }
}
