using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityCommonTargetType
    {
        [ProtoMember(1)] public string name = "";
        [ProtoMember(2)] public string pid = "";
    }
}
