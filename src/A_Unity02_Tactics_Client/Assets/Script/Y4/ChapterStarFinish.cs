/*
 * Protobuf-net contract of three strings; the two star counts are text and must be parsed before
 * comparing.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ChapterStarFinish
    {
        [ProtoMember(1)] public string finishStarCommon { get; set; } = "";
        [ProtoMember(2)] public string starCommonReward { get; set; } = "";
        [ProtoMember(3)] public string totalStarCommon { get; set; } = "";
    }
}
