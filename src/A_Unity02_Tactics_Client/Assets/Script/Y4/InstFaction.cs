using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFaction
    {
        [ProtoMember(1)] public string applyLevelId = "";
        [ProtoMember(2)] public string applyType = "";
        [ProtoMember(3)] public string description = "";
        [ProtoMember(4)] public string factionExp = "";
        [ProtoMember(5)] public string factionLevel = "";
        [ProtoMember(6)] public string factionName = "";
        [ProtoMember(7)] public string headPhotoId = "";
        [ProtoMember(8)] public string identity = "";
        [ProtoMember(9)] public string maxExp = "";
        [ProtoMember(10)] public string maxMemberNum = "";
        [ProtoMember(11)] public string nowMemberNum = "";
        [ProtoMember(12)] public string ownerName = "";
        [ProtoMember(13)] public string pid = "";
    }
}
