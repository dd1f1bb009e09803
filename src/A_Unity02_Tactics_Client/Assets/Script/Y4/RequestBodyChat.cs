using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class RequestBodyChat
    {
        [ProtoMember(1)] public string bangPaiId = "";
        [ProtoMember(2)] public string chatMsg = "";
        [ProtoMember(3)] public string headPhotoId = "";
        [ProtoMember(4)] public string level = "";
        [ProtoMember(5)] public string playerName = "";
        [ProtoMember(6)] public string sendType = "";
        [ProtoMember(7)] public string serverKey = "";
        [ProtoMember(8)] public string targetUserId = "";
        [ProtoMember(9)] public string userId = "";
        [ProtoMember(10)] public string vipId = "";
    }
}
