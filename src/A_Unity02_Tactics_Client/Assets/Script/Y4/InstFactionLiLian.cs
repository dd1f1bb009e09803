using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionLiLian
    {
        [ProtoMember(1)] public string defHeroIds = "";
        [ProtoMember(2)] public string fightValue = "";
        [ProtoMember(3)] public string finishTime = "";
        [ProtoMember(4)] public string guardHeroIds = "";
        [ProtoMember(5)] public string isRobot = "";
        [ProtoMember(6)] public string liLianLevel = "";
        [ProtoMember(7)] public string liLianType = "";
        [ProtoMember(8)] public string name = "";
        [ProtoMember(9)] public string qiangJieState = "";
        [ProtoMember(10)] public string quickFinishTimes = "";
        [ProtoMember(11)] public string refTimes = "";
        [ProtoMember(12)] public string state = "";
        [ProtoMember(13)] public string userId = "";
    }
}
