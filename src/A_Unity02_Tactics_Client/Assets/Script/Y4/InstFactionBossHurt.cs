/*
 * Protobuf-net contract of four string fields; hurtNum, hurtPre and playerLevel are text, so
 * readers parse them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionBossHurt
    {
        [ProtoMember(1)] public string hurtNum { get; set; } = "";
        [ProtoMember(2)] public string hurtPre { get; set; } = "";
        [ProtoMember(3)] public string playerLevel { get; set; } = "";
        [ProtoMember(4)] public string playerName { get; set; } = "";
    }
}
