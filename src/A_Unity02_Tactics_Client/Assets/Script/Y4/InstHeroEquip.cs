/*
 * Protobuf-net contract of three strings pairing an equipId with a heroId.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroEquip
    {
        [ProtoMember(1)] public string equipId { get; set; } = "";
        [ProtoMember(2)] public string heroId { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
    }
}
