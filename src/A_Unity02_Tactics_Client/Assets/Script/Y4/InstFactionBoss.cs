using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionBoss
    {
        [ProtoMember(1)] public string blood = "";
        [ProtoMember(2)] public string maxBlood = "";
        [ProtoMember(3)] public string nowLevel = "";
    }
}
