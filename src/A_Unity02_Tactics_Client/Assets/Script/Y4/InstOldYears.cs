/*
 * Protobuf-net contract of three strings; state and type are text rather than enums.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstOldYears
    {
        [ProtoMember(1)] public string oldYearsId { get; set; } = "";
        [ProtoMember(2)] public string state { get; set; } = "";
        [ProtoMember(3)] public string type { get; set; } = "";
    }
}
