using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstAbyss
    {
        [ProtoMember(1)] public string abyssTypeId = "";
        [ProtoMember(2)] public string finishTime = "";
        [ProtoMember(3)] public string hitNum = "";
        [ProtoMember(4)] public string isBuy = "";
        [ProtoMember(5)] public string name = "";
        [ProtoMember(6)] public string questionCorrectNum = "";
        [ProtoMember(7)] public string questionFinishNum = "";
    }
}
