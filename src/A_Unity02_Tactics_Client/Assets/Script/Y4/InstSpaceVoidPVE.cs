using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstSpaceVoidPVE
    {
        [ProtoMember(1)] public string headPhotoId = "";
        [ProtoMember(2)] public string maxLevel = "";
        [ProtoMember(3)] public string nowLevel = "";
        [ProtoMember(4)] public string playerLevel = "";
        [ProtoMember(5)] public string playerName = "";
        [ProtoMember(6)] public string todayLevel = "";
        [ProtoMember(7)] public string userId = "";
    }
}
