using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ServerLoginModel
    {
        [ProtoMember(1)] public string pid = "";
        [ProtoMember(2)] public string serverGroupId = "";
        [ProtoMember(3)] public string serverKey = "";
        [ProtoMember(4)] public string serverName = "";
        [ProtoMember(5)] public string serverState = "";
    }
}
