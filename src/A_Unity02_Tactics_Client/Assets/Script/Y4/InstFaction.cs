/*
 * Protobuf-net contract of thirteen string fields, each empty until set. Levels, experience and
 * member counts are all text here, so readers parse them before comparing.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFaction
    {
        [ProtoMember(1)] public string applyLevelId { get; set; } = "";
        [ProtoMember(2)] public string applyType { get; set; } = "";
        [ProtoMember(3)] public string description { get; set; } = "";
        [ProtoMember(4)] public string factionExp { get; set; } = "";
        [ProtoMember(5)] public string factionLevel { get; set; } = "";
        [ProtoMember(6)] public string factionName { get; set; } = "";
        [ProtoMember(7)] public string headPhotoId { get; set; } = "";
        [ProtoMember(8)] public string identity { get; set; } = "";
        /// <summary>
        /// maxExp and factionExp are both strings, so a progress ratio needs both parsed.
        /// </summary>
        [ProtoMember(9)] public string maxExp { get; set; } = "";
        /// <summary>
        /// maxMemberNum and nowMemberNum are separate text fields; nothing here keeps one within
        /// the other.
        /// </summary>
        [ProtoMember(10)] public string maxMemberNum { get; set; } = "";
        [ProtoMember(11)] public string nowMemberNum { get; set; } = "";
        [ProtoMember(12)] public string ownerName { get; set; } = "";
        [ProtoMember(13)] public string pid { get; set; } = "";
    }
}
