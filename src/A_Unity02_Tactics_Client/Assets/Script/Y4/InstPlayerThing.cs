using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerThing
    {
        [ProtoMember(1)] public string num = "";
        [ProtoMember(2)] public string pid = "";
        [ProtoMember(3)] public string thingId = "";
        [ProtoMember(4)] public string thingQualityId = "";
        [ProtoMember(5)] public string thingTypeId = "";
    }
}
