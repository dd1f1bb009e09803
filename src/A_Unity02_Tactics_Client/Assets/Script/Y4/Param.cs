/*
 * Protobuf message wrapping one string. RequestBody sends a list of these as its param field.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class Param
    {
        [ProtoMember(1)] public string param { get; set; } = "";
    }
}
