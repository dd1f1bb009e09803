using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionMember
    {
        [ProtoMember(1)] public string dutyType = "";
        [ProtoMember(2)] public string lastInTime = "";
        [ProtoMember(3)] public string pid = "";
        [ProtoMember(4)] public string playerHeadPhoto = "";
        [ProtoMember(5)] public string playerLevel = "";
        [ProtoMember(6)] public string playerName = "";
        [ProtoMember(7)] public string playerVIP = "";
        [ProtoMember(8)] public string totalContributeValue = "";
    }
}
