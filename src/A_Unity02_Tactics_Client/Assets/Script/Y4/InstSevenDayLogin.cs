/*
 * Protobuf message with one string field, sevenDayLoginId, which starts empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstSevenDayLogin
    {
        [ProtoMember(1)] public string sevenDayLoginId { get; set; } = "";
    }
}
