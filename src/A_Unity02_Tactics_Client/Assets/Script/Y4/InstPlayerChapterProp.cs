/*
 * Protobuf message with a single string field, soulBuyTimes, which starts empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerChapterProp
    {
        [ProtoMember(1)] public string soulBuyTimes { get; set; } = "";
    }
}
