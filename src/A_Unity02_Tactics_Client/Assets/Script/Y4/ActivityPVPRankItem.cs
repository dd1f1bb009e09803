/*
 * Protobuf-net contract; rank is a string, so ordering needs parsing.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityPVPRankItem
    {
        [ProtoMember(1)] public string pid { get; set; } = "";
        [ProtoMember(2)] public string rank { get; set; } = "";
    }
}
