using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityFightValueItem
    {
        [ProtoMember(1)] public string fightValue = "";
        [ProtoMember(2)] public string pid = "";
    }
}
