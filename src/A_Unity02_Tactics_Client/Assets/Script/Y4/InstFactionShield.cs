using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionShield
    {
        [ProtoMember(1)] public string exp = "";
        [ProtoMember(2)] public string level = "";
        [ProtoMember(3)] public string state = "";
    }
}
