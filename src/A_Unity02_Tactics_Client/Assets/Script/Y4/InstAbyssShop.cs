using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstAbyssShop
    {
        [ProtoMember(1)] public string isSale = "";
        [ProtoMember(2)] public string pid = "";
        [ProtoMember(3)] public string shopThingId = "";
    }
}
