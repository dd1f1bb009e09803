using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroRobot
    {
        [ProtoMember(1)] public string heroId = "";
        [ProtoMember(2)] public string isRobot = "";
        [ProtoMember(3)] public string level = "";
        [ProtoMember(4)] public string position = "";
        [ProtoMember(5)] public string rpId = "";
        [ProtoMember(6)] public string star = "";
        [ProtoMember(7)] public string userId = "";
    }
}
