using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerTeam
    {
        [ProtoMember(1)] public string coin = "";
        [ProtoMember(2)] public string exp = "";
        [ProtoMember(3)] public string firstLoginTime = "";
        [ProtoMember(4)] public string gold = "";
        [ProtoMember(5)] public string headPhotoId = "";
        [ProtoMember(6)] public string lastFinishCheckPointId = "";
        [ProtoMember(7)] public string level = "";
        [ProtoMember(8)] public string loginFlg = "";
        [ProtoMember(9)] public string magicPower = "";
        [ProtoMember(10)] public string name = "";
        [ProtoMember(11)] public string physical = "";
        [ProtoMember(12)] public string pvpMedal = "";
        [ProtoMember(13)] public string skillPoint = "";
        [ProtoMember(14)] public string teamFighting = "";
        [ProtoMember(15)] public string userId = "";
        [ProtoMember(16)] public string vipId = "";
    }
}
