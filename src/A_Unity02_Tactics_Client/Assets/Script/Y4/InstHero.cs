using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHero
    {
        [ProtoMember(1)] public string exp = "";
        [ProtoMember(2)] public string heroId = "";
        [ProtoMember(3)] public string isAwaken = "";
        [ProtoMember(4)] public string level = "";
        [ProtoMember(5)] public string pid = "";
        [ProtoMember(6)] public string position = "";
        [ProtoMember(7)] public string rpId = "";
        [ProtoMember(8)] public string star = "";
        [ProtoMember(9)] public string userId = "";
        [ProtoMember(10)] public string zhuanShuLevel = "";
    }
}
