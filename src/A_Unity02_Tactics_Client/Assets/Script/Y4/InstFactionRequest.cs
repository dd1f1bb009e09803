using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionRequest
    {
        [ProtoMember(1)] public string doTime = "";
        [ProtoMember(2)] public string factionId = "";
        [ProtoMember(3)] public string pid = "";
        [ProtoMember(4)] public string playerLevel = "";
        [ProtoMember(5)] public string playerName = "";
        [ProtoMember(6)] public string playerVIP = "";
        [ProtoMember(7)] public string rank = "";
    }
}
