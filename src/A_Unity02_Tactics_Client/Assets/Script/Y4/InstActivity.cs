using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstActivity
    {
        [ProtoMember(1)] public string activityItemId = "";
        [ProtoMember(2)] public string activityTypeId = "";
        [ProtoMember(3)] public string finishNum = "";
        [ProtoMember(4)] public string state = "";
    }
}
