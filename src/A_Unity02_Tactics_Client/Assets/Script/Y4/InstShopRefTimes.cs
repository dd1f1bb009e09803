using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstShopRefTimes
    {
        [ProtoMember(1)] public string refTimes = "";
        [ProtoMember(2)] public string shopTypeId = "";
    }
}
