using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroAwaken
    {
        [ProtoMember(1)] public string checkPointAState = "";
        [ProtoMember(2)] public string checkPointBState = "";
        [ProtoMember(3)] public string heroId = "";
        [ProtoMember(4)] public string userId = "";
    }
}
