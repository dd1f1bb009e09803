using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionLiLianLog
    {
        [ProtoMember(1)] public string liLianType = "";
        [ProtoMember(2)] public string num = "";
        [ProtoMember(3)] public string result = "";
        [ProtoMember(4)] public string targetUserId = "";
    }
}
