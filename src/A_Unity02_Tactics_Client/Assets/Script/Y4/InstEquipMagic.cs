using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstEquipMagic
    {
        [ProtoMember(1)] public string equipId = "";
        [ProtoMember(2)] public string exp = "";
        [ProtoMember(3)] public string heroId = "";
        [ProtoMember(4)] public string level = "";
        [ProtoMember(5)] public string pid = "";
    }
}
