/*
 * Protobuf entry pairing type and instThingId with an embedded InstPlayerThing that has no
 * initializer and may be null.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class RetuenThings
    {
        [ProtoMember(1)] public InstPlayerThing instPlayerThing { get; set; }
        [ProtoMember(2)] public string instThingId { get; set; } = "";
        [ProtoMember(3)] public string type { get; set; } = "";
    }
}
