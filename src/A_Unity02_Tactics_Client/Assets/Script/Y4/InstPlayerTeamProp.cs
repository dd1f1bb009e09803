using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerTeamProp
    {
        [ProtoMember(1)] public string canGetPhysicalPush = "";
        [ProtoMember(2)] public string goldToCoinBuyTimes = "";
        [ProtoMember(3)] public string goldToCoinHaveBuyTimes = "";
        [ProtoMember(4)] public string ladderPoint = "";
        [ProtoMember(5)] public string nameHaveChangeTimes = "";
        [ProtoMember(6)] public string physicalBuyTimes = "";
        [ProtoMember(7)] public string physicalHaveBuyTimes = "";
        [ProtoMember(8)] public string physicalPush = "";
        [ProtoMember(9)] public string pvpFightBuyTimes = "";
        [ProtoMember(10)] public string pvpFightHaveBuyTimes = "";
        [ProtoMember(11)] public string pvpFightMaxTimes = "";
        [ProtoMember(12)] public string pvpFightTimes = "";
        [ProtoMember(13)] public string recruitJewelCount = "";
        [ProtoMember(14)] public string skillPointHaveBuyTimes = "";
        [ProtoMember(15)] public string soulCoinTimes = "";
        [ProtoMember(16)] public string soulFightTimes = "";
        [ProtoMember(17)] public string soulGlodTimes = "";
    }
}
