using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityBetaItem
    {
        [ProtoMember(1)] public string description = "";
        [ProtoMember(2)] public string name = "";
        [ProtoMember(3)] public string pid = "";
        [ProtoMember(4)] public string targetValue = "";
    }
}
