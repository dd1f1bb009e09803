using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstKaerEquip
    {
        [ProtoMember(1)] public string equipId = "";
        [ProtoMember(2)] public string level = "";
        [ProtoMember(3)] public string pid = "";
        [ProtoMember(4)] public string rpId = "";
        [ProtoMember(5)] public string userId = "";
    }
}
