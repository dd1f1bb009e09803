/*
 * Protobuf-net contract of four strings; the two checkpoint states are text, empty until set.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroAwaken
    {
        [ProtoMember(1)] public string checkPointAState { get; set; } = "";
        [ProtoMember(2)] public string checkPointBState { get; set; } = "";
        [ProtoMember(3)] public string heroId { get; set; } = "";
        [ProtoMember(4)] public string userId { get; set; } = "";
    }
}
