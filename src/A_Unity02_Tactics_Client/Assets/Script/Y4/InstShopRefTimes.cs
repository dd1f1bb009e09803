/*
 * Protobuf message pairing a shopTypeId with its refTimes count, both as strings.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstShopRefTimes
    {
        [ProtoMember(1)] public string refTimes { get; set; } = "";
        [ProtoMember(2)] public string shopTypeId { get; set; } = "";
    }
}
