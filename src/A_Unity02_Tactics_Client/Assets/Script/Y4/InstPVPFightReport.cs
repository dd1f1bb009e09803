using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPVPFightReport
    {
        [ProtoMember(1)] public string attackedHeadId = "";
        [ProtoMember(2)] public string attackedId = "";
        [ProtoMember(3)] public string attackedLevel = "";
        [ProtoMember(4)] public string attackedName = "";
        [ProtoMember(5)] public string attackedRankAfter = "";
        [ProtoMember(6)] public string attackedRankBefore = "";
        [ProtoMember(7)] public string attackHeadId = "";
        [ProtoMember(8)] public string attackId = "";
        [ProtoMember(9)] public string attackName = "";
        [ProtoMember(10)] public string attackRankAfter = "";
        [ProtoMember(11)] public string attackRankBefore = "";
        [ProtoMember(12)] public string fightResultId = "";
        [ProtoMember(13)] public string fightTime = "";
    }
}
