using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerPVPRank
    {
        [ProtoMember(1)] public string isRobot = "";
        [ProtoMember(2)] public string maxRank = "";
        [ProtoMember(3)] public string rank = "";
        [ProtoMember(4)] public string userId = "";
    }
}
