using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroFightPosition
    {
        [ProtoMember(1)] public string fightTypeId = "";
        [ProtoMember(2)] public string heroId = "";
        [ProtoMember(3)] public string pid = "";
        [ProtoMember(4)] public string position = "";
    }
}
