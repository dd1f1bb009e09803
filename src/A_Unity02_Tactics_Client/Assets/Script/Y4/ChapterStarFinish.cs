using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ChapterStarFinish
    {
        [ProtoMember(1)] public string finishStarCommon = "";
        [ProtoMember(2)] public string starCommonReward = "";
        [ProtoMember(3)] public string totalStarCommon = "";
    }
}
