using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityTotalItem
    {
        [ProtoMember(1)] public string activityTypeId = "";
        [ProtoMember(2)] public string dayIndex = "";
        [ProtoMember(3)] public string description = "";
        [ProtoMember(4)] public string name = "";
        [ProtoMember(5)] public string pid = "";
        [ProtoMember(6)] public string typeId = "";
        [ProtoMember(7)] public string value = "";
    }
}
