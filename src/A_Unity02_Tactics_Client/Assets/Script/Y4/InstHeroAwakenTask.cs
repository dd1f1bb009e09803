using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroAwakenTask
    {
        [ProtoMember(1)] public string finishNum = "";
        [ProtoMember(2)] public string heroId = "";
        [ProtoMember(3)] public string state = "";
        [ProtoMember(4)] public string userId = "";
    }
}
