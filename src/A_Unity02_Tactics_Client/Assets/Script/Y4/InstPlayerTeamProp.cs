/*
 * Protobuf message of per-player counters, including paired fields such as physicalBuyTimes and
 * physicalHaveBuyTimes, pvpFight counts, soul counts, ladderPoint and nameHaveChangeTimes. All
 * seventeen fields are strings that start empty. The tags, not the names, identify the fields on
 * the wire, and here they follow the property names alphabetically, ignoring case. Renumbering any
 * tag changes which value lands in which property.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerTeamProp
    {
        [ProtoMember(1)] public string canGetPhysicalPush { get; set; } = "";
        [ProtoMember(2)] public string goldToCoinBuyTimes { get; set; } = "";
        [ProtoMember(3)] public string goldToCoinHaveBuyTimes { get; set; } = "";
        [ProtoMember(4)] public string ladderPoint { get; set; } = "";
        [ProtoMember(5)] public string nameHaveChangeTimes { get; set; } = "";
        [ProtoMember(6)] public string physicalBuyTimes { get; set; } = "";
        [ProtoMember(7)] public string physicalHaveBuyTimes { get; set; } = "";
        [ProtoMember(8)] public string physicalPush { get; set; } = "";
        [ProtoMember(9)] public string pvpFightBuyTimes { get; set; } = "";
        [ProtoMember(10)] public string pvpFightHaveBuyTimes { get; set; } = "";
        [ProtoMember(11)] public string pvpFightMaxTimes { get; set; } = "";
        [ProtoMember(12)] public string pvpFightTimes { get; set; } = "";
        [ProtoMember(13)] public string recruitJewelCount { get; set; } = "";
        [ProtoMember(14)] public string skillPointHaveBuyTimes { get; set; } = "";
        [ProtoMember(15)] public string soulCoinTimes { get; set; } = "";
        [ProtoMember(16)] public string soulFightTimes { get; set; } = "";
        [ProtoMember(17)] public string soulGlodTimes { get; set; } = "";
    }
}
