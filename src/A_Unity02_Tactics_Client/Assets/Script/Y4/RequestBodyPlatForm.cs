/*
 * Protobuf request carrying commandType, platformId, platformUserId, serverId, userId and a mac
 * string. Unlike RequestBody, it has no argument list.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class RequestBodyPlatForm
    {
        [ProtoMember(1)] public string commandType { get; set; } = "";
        [ProtoMember(2)] public string mac { get; set; } = "";
        [ProtoMember(3)] public string platformId { get; set; } = "";
        [ProtoMember(4)] public string platformUserId { get; set; } = "";
        [ProtoMember(5)] public string serverId { get; set; } = "";
        [ProtoMember(6)] public string userId { get; set; } = "";
    }
}
