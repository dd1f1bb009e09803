/*
 * Protobuf message holding one string, selfContribute, which starts empty rather than null.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerFactionProp
    {
        [ProtoMember(1)] public string selfContribute { get; set; } = "";
    }
}
