using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionLog
    {
        [ProtoMember(1)] public string description = "";
        [ProtoMember(2)] public string doTime = "";
        [ProtoMember(3)] public string doUserName = "";
        [ProtoMember(4)] public string operationType = "";
        [ProtoMember(5)] public string toUserName = "";
    }
}
