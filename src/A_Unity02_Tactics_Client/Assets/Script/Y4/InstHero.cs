/*
 * Protobuf-net contract of ten string fields, each empty until set; exp, level, star and position
 * are text, so readers parse them before arithmetic.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHero
    {
        [ProtoMember(1)] public string exp { get; set; } = "";
        [ProtoMember(2)] public string heroId { get; set; } = "";
        /// <summary>
        /// isAwaken is a string, not a bool, so readers choose how to test it.
        /// </summary>
        [ProtoMember(3)] public string isAwaken { get; set; } = "";
        [ProtoMember(4)] public string level { get; set; } = "";
        [ProtoMember(5)] public string pid { get; set; } = "";
        [ProtoMember(6)] public string position { get; set; } = "";
        [ProtoMember(7)] public string rpId { get; set; } = "";
        [ProtoMember(8)] public string star { get; set; } = "";
        [ProtoMember(9)] public string userId { get; set; } = "";
        [ProtoMember(10)] public string zhuanShuLevel { get; set; } = "";
    }
}
