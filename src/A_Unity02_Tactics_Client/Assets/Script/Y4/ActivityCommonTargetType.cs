/*
 * Protobuf-net contract pairing a name with a pid, both empty by default.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityCommonTargetType
    {
        [ProtoMember(1)] public string name { get; set; } = "";
        [ProtoMember(2)] public string pid { get; set; } = "";
    }
}
