using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerEveryDoActive
    {
        [ProtoMember(1)] public string everyDoActiveItemId = "";
        [ProtoMember(2)] public string finishTimes = "";
        [ProtoMember(3)] public string isCanReward = "";
        [ProtoMember(4)] public string pid = "";
    }
}
