/*
 * Protobuf message carrying one report as a single text field, contentStr.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstSpaceVoidPVPReport
    {
        [ProtoMember(1)] public string contentStr { get; set; } = "";
    }
}
