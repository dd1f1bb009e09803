using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityHeroStarItem
    {
        [ProtoMember(1)] public string heroStar = "";
        [ProtoMember(2)] public string needNum = "";
        [ProtoMember(3)] public string pid = "";
    }
}
