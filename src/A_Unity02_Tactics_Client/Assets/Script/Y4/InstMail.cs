/*
 * Protobuf-net contract of six string fields, each empty until set; doTime and mailType stay text,
 * so readers parse them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstMail
    {
        [ProtoMember(1)] public string author { get; set; } = "";
        [ProtoMember(2)] public string content { get; set; } = "";
        [ProtoMember(3)] public string doTime { get; set; } = "";
        [ProtoMember(4)] public string mailType { get; set; } = "";
        [ProtoMember(5)] public string pid { get; set; } = "";
        [ProtoMember(6)] public string title { get; set; } = "";
    }
}
