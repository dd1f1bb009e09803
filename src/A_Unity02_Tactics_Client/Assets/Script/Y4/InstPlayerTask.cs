using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerTask
    {
        [ProtoMember(1)] public string indexOrder = "";
        [ProtoMember(2)] public string isCanReward = "";
        [ProtoMember(3)] public string pid = "";
        [ProtoMember(4)] public string taskTypeId = "";
    }
}
