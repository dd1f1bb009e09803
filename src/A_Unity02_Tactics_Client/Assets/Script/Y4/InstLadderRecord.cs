/*
 * Protobuf-net contract of two strings, a ladderRankId and a name.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstLadderRecord
    {
        [ProtoMember(1)] public string ladderRankId { get; set; } = "";
        [ProtoMember(2)] public string name { get; set; } = "";
    }
}
