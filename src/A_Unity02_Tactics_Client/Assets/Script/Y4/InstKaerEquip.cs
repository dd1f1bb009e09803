/*
 * Protobuf-net contract of five string fields, each empty until set; level is text and needs
 * parsing before comparing.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstKaerEquip
    {
        [ProtoMember(1)] public string equipId { get; set; } = "";
        [ProtoMember(2)] public string level { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
        [ProtoMember(4)] public string rpId { get; set; } = "";
        [ProtoMember(5)] public string userId { get; set; } = "";
    }
}
