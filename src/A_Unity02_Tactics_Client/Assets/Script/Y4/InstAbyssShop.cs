/*
 * Protobuf-net contract of three strings; isSale is text, not a bool, empty by default.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstAbyssShop
    {
        [ProtoMember(1)] public string isSale { get; set; } = "";
        [ProtoMember(2)] public string pid { get; set; } = "";
        [ProtoMember(3)] public string shopThingId { get; set; } = "";
    }
}
