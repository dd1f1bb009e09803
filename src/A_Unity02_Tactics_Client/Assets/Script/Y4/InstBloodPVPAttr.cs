/*
 * Protobuf-net contract of twelve string fields, each empty until set; numbers and flags alike,
 * such as blood, bloodFull, isDie and isSelf, travel as text.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstBloodPVPAttr
    {
        /// <summary>
        /// blood and bloodFull are separate strings, so any ratio between them needs both parsed
        /// first.
        /// </summary>
        [ProtoMember(1)] public string blood { get; set; } = "";
        [ProtoMember(2)] public string bloodFull { get; set; } = "";
        [ProtoMember(3)] public string heroId { get; set; } = "";
        [ProtoMember(4)] public string heroLevel { get; set; } = "";
        [ProtoMember(5)] public string isDie { get; set; } = "";
        [ProtoMember(6)] public string isSelf { get; set; } = "";
        [ProtoMember(7)] public string magic { get; set; } = "";
        [ProtoMember(8)] public string pid { get; set; } = "";
        [ProtoMember(9)] public string position { get; set; } = "";
        [ProtoMember(10)] public string rpId { get; set; } = "";
        [ProtoMember(11)] public string star { get; set; } = "";
        [ProtoMember(12)] public string userId { get; set; } = "";
    }
}
