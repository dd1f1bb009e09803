using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstKaer
    {
        [ProtoMember(1)] public string id = "";
        [ProtoMember(2)] public string nowLevel = "";
        [ProtoMember(3)] public string userId = "";
    }
}
