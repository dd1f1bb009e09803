/*
 * Protobuf-net contract of three strings; addFriendlyValue is text and needs parsing before
 * adding.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFriendLog
    {
        [ProtoMember(1)] public string addFriendlyValue { get; set; } = "";
        [ProtoMember(2)] public string playerName { get; set; } = "";
        [ProtoMember(3)] public string thingId { get; set; } = "";
    }
}
