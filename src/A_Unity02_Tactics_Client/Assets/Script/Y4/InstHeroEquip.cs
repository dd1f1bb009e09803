using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroEquip
    {
        [ProtoMember(1)] public string equipId = "";
        [ProtoMember(2)] public string heroId = "";
        [ProtoMember(3)] public string pid = "";
    }
}
