/*
 * Protobuf message pairing a funstionId with its state, both sent as strings.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerFlag
    {
        [ProtoMember(1)] public string funstionId { get; set; } = "";
        [ProtoMember(2)] public string state { get; set; } = "";
    }
}
