using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class RetuenThings
    {
        [ProtoMember(1)] public InstPlayerThing instPlayerThing;
        [ProtoMember(2)] public string instThingId = "";
        [ProtoMember(3)] public string type = "";
    }
}
