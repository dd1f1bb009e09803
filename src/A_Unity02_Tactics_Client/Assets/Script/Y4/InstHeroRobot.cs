/*
 * Protobuf-net contract of seven string fields, each empty until set; isRobot, level, star and
 * position are text, parsed by readers as needed.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroRobot
    {
        [ProtoMember(1)] public string heroId { get; set; } = "";
        [ProtoMember(2)] public string isRobot { get; set; } = "";
        [ProtoMember(3)] public string level { get; set; } = "";
        [ProtoMember(4)] public string position { get; set; } = "";
        [ProtoMember(5)] public string rpId { get; set; } = "";
        [ProtoMember(6)] public string star { get; set; } = "";
        [ProtoMember(7)] public string userId { get; set; } = "";
    }
}
