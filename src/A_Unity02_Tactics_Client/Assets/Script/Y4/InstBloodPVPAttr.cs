using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstBloodPVPAttr
    {
        [ProtoMember(1)] public string blood = "";
        [ProtoMember(2)] public string bloodFull = "";
        [ProtoMember(3)] public string heroId = "";
        [ProtoMember(4)] public string heroLevel = "";
        [ProtoMember(5)] public string isDie = "";
        [ProtoMember(6)] public string isSelf = "";
        [ProtoMember(7)] public string magic = "";
        [ProtoMember(8)] public string pid = "";
        [ProtoMember(9)] public string position = "";
        [ProtoMember(10)] public string rpId = "";
        [ProtoMember(11)] public string star = "";
        [ProtoMember(12)] public string userId = "";
    }
}
