/*
 * Protobuf-net contract whose single field, remainTime, is a string, not a number.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class CoolingTime
    {
        [ProtoMember(1)] public string remainTime { get; set; } = "";
    }
}
