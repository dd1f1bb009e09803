/*
 * Protobuf row with one string, indexOrder, whose meaning depends on the reply carrying it.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class SingleParam
    {
        [ProtoMember(1)] public string indexOrder { get; set; } = "";
    }
}
