/*
 * Protobuf message describing one server: pid, serverName, serverKey, serverGroupId and
 * serverState, all strings that start empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ServerLoginModel
    {
        [ProtoMember(1)] public string pid { get; set; } = "";
        [ProtoMember(2)] public string serverGroupId { get; set; } = "";
        [ProtoMember(3)] public string serverKey { get; set; } = "";
        [ProtoMember(4)] public string serverName { get; set; } = "";
        [ProtoMember(5)] public string serverState { get; set; } = "";
    }
}
