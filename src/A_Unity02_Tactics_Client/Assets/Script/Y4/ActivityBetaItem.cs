/*
 * Protobuf-net contract of four string fields, each starting as an empty string so an unset field
 * is never null.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityBetaItem
    {
        [ProtoMember(1)] public string description { get; set; } = "";
        [ProtoMember(2)] public string name { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
        [ProtoMember(4)] public string targetValue { get; set; } = "";
    }
}
