/*
 * Protobuf-net contract; fightValue is carried as text, so readers must parse it.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityFightValueItem
    {
        [ProtoMember(1)] public string fightValue { get; set; } = "";
        [ProtoMember(2)] public string pid { get; set; } = "";
    }
}
