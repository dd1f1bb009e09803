using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ChatMessage
    {
        [ProtoMember(1)] public string chatMsg = "";
        [ProtoMember(2)] public string headPhotoId = "";
        [ProtoMember(3)] public string level = "";
        [ProtoMember(4)] public string playerName = "";
        [ProtoMember(5)] public string timeMillion = "";
        [ProtoMember(6)] public string userId = "";
        [ProtoMember(7)] public string vipId = "";
    }
}
