using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionBossHurt
    {
        [ProtoMember(1)] public string hurtNum = "";
        [ProtoMember(2)] public string hurtPre = "";
        [ProtoMember(3)] public string playerLevel = "";
        [ProtoMember(4)] public string playerName = "";
    }
}
