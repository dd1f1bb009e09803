using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFriendLog
    {
        [ProtoMember(1)] public string addFriendlyValue = "";
        [ProtoMember(2)] public string playerName = "";
        [ProtoMember(3)] public string thingId = "";
    }
}
