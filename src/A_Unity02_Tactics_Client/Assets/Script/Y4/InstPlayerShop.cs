using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerShop
    {
        [ProtoMember(1)] public string conditionObj = "";
        [ProtoMember(2)] public string conditionTypeId = "";
        [ProtoMember(3)] public string conditionValue = "";
        [ProtoMember(4)] public string indexOrder = "";
        [ProtoMember(5)] public string isSale = "";
        [ProtoMember(6)] public string pid = "";
        [ProtoMember(7)] public string shopThingId = "";
        [ProtoMember(8)] public string shopType = "";
        [ProtoMember(9)] public string userId = "";
    }
}
