/*
 * Protobuf-net contract holding one monsterId string, empty until set.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstMonster
    {
        [ProtoMember(1)] public string monsterId { get; set; } = "";
    }
}
