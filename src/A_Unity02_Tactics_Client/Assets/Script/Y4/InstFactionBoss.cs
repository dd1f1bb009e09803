/*
 * Protobuf-net contract of three strings; blood and maxBlood are text, parsed before comparing.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionBoss
    {
        [ProtoMember(1)] public string blood { get; set; } = "";
        [ProtoMember(2)] public string maxBlood { get; set; } = "";
        [ProtoMember(3)] public string nowLevel { get; set; } = "";
    }
}
