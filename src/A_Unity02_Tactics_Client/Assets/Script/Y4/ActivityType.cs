using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityType
    {
        [ProtoMember(1)] public string description = "";
        [ProtoMember(2)] public string name = "";
        [ProtoMember(3)] public string pid = "";
        [ProtoMember(4)] public string timeShowType = "";
        [ProtoMember(5)] public string type = "";
    }
}
