using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionShieldTask
    {
        [ProtoMember(1)] public string pid = "";
        [ProtoMember(2)] public string shieldTaskId = "";
        [ProtoMember(3)] public string state = "";
    }
}
