/*
 * Protobuf message with userName and passWord strings, both of which start empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstUser
    {
        [ProtoMember(1)] public string passWord { get; set; } = "";
        [ProtoMember(2)] public string userName { get; set; } = "";
    }
}
