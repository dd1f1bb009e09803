/*
 * Protobuf-net contract holding one itemId string, empty until set.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstLevelGift
    {
        [ProtoMember(1)] public string itemId { get; set; } = "";
    }
}
