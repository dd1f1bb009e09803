/*
 * Protobuf-net contract of five string fields; doTime stays text, so any ordering by time needs
 * parsing first.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionLog
    {
        [ProtoMember(1)] public string description { get; set; } = "";
        [ProtoMember(2)] public string doTime { get; set; } = "";
        [ProtoMember(3)] public string doUserName { get; set; } = "";
        [ProtoMember(4)] public string operationType { get; set; } = "";
        [ProtoMember(5)] public string toUserName { get; set; } = "";
    }
}
