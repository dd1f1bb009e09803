using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFriend
    {
        [ProtoMember(1)] public string factionName = "";
        [ProtoMember(2)] public string fightTimes = "";
        [ProtoMember(3)] public string fightValue = "";
        [ProtoMember(4)] public string friendlyExp = "";
        [ProtoMember(5)] public string friendlyLevel = "";
        [ProtoMember(6)] public string headPhotoId = "";
        [ProtoMember(7)] public string isBeGivenGift = "";
        [ProtoMember(8)] public string isGiveGift = "";
        [ProtoMember(9)] public string isOnline = "";
        [ProtoMember(10)] public string level = "";
        [ProtoMember(11)] public string name = "";
        [ProtoMember(12)] public string pid = "";
        [ProtoMember(13)] public string state = "";
        [ProtoMember(14)] public string targetUserId = "";
        [ProtoMember(15)] public string userId = "";
        [ProtoMember(16)] public string vipId = "";
    }
}
