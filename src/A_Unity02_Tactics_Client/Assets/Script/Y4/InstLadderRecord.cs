using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstLadderRecord
    {
        [ProtoMember(1)] public string ladderRankId = "";
        [ProtoMember(2)] public string name = "";
    }
}
