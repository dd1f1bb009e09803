/*
 * Protobuf-net contract of thirteen string fields, each empty until set, describing two sides with
 * matching id, head, name and rank fields.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPVPFightReport
    {
        /// <summary>
        /// Only the attacked side carries a level field; the attacking side has none.
        /// </summary>
        [ProtoMember(1)] public string attackedHeadId { get; set; } = "";
        [ProtoMember(2)] public string attackedId { get; set; } = "";
        [ProtoMember(3)] public string attackedLevel { get; set; } = "";
        [ProtoMember(4)] public string attackedName { get; set; } = "";
        /// <summary>
        /// Ranks before and after are separate strings, so any change in rank is found by parsing
        /// both.
        /// </summary>
        [ProtoMember(5)] public string attackedRankAfter { get; set; } = "";
        [ProtoMember(6)] public string attackedRankBefore { get; set; } = "";
        [ProtoMember(7)] public string attackHeadId { get; set; } = "";
        [ProtoMember(8)] public string attackId { get; set; } = "";
        [ProtoMember(9)] public string attackName { get; set; } = "";
        [ProtoMember(10)] public string attackRankAfter { get; set; } = "";
        [ProtoMember(11)] public string attackRankBefore { get; set; } = "";
        [ProtoMember(12)] public string fightResultId { get; set; } = "";
        [ProtoMember(13)] public string fightTime { get; set; } = "";
    }
}
