using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstLadder
    {
        [ProtoMember(1)] public string allWinTimes = "";
        [ProtoMember(2)] public string headId = "";
        [ProtoMember(3)] public string ladderTimes = "";
        [ProtoMember(4)] public string level = "";
        [ProtoMember(5)] public string name = "";
        [ProtoMember(6)] public string nowRankId = "";
        [ProtoMember(7)] public string score = "";
    }
}
