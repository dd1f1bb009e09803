using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class RequestBodyPlatForm
    {
        [ProtoMember(1)] public string commandType = "";
        [ProtoMember(2)] public string mac = "";
        [ProtoMember(3)] public string platformId = "";
        [ProtoMember(4)] public string platformUserId = "";
        [ProtoMember(5)] public string serverId = "";
        [ProtoMember(6)] public string userId = "";
    }
}
