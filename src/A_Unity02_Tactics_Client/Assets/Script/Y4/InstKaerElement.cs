using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstKaerElement
    {
        [ProtoMember(1)] public string elementId = "";
        [ProtoMember(2)] public string exp = "";
        [ProtoMember(3)] public string level = "";
        [ProtoMember(4)] public string num = "";
        [ProtoMember(5)] public string pid = "";
        [ProtoMember(6)] public string position = "";
        [ProtoMember(7)] public string typeId = "";
        [ProtoMember(8)] public string userId = "";
    }
}
