using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityHeroScoreItem
    {
        [ProtoMember(1)] public string pid = "";
        [ProtoMember(2)] public string score = "";
    }
}
