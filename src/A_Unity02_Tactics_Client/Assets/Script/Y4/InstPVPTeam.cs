using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPVPTeam
    {
        [ProtoMember(1)] public string headPhotoId = "";
        [ProtoMember(2)] public string isRobot = "";
        [ProtoMember(3)] public string level = "";
        [ProtoMember(4)] public string name = "";
        [ProtoMember(5)] public string robotId = "";
        [ProtoMember(6)] public string teamFighting = "";
        [ProtoMember(7)] public string userId = "";
    }
}
