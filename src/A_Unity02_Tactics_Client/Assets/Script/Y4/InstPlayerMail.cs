using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerMail
    {
        [ProtoMember(1)] public string isRead = "";
        [ProtoMember(2)] public string mailId = "";
        [ProtoMember(3)] public string rewardTime = "";
    }
}
