/*
 * Protobuf-net contract mixing an int id, which defaults to 0, with two strings that default to
 * empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstKaer
    {
        [ProtoMember(1)] public int id { get; set; }
        [ProtoMember(2)] public string nowLevel { get; set; } = "";
        [ProtoMember(3)] public string userId { get; set; } = "";
    }
}
