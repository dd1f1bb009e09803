/*
 * Protobuf-net contract; goldNum is a string defaulting to empty, parse before use.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityRechargeItem
    {
        [ProtoMember(1)] public string goldNum { get; set; } = "";
        [ProtoMember(2)] public string pid { get; set; } = "";
    }
}
