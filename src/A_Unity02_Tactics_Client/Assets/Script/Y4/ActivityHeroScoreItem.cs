/*
 * Protobuf-net contract; score travels as a string, empty by default, not a number.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityHeroScoreItem
    {
        [ProtoMember(1)] public string pid { get; set; } = "";
        [ProtoMember(2)] public string score { get; set; } = "";
    }
}
