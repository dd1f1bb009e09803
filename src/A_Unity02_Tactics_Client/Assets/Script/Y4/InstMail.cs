using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstMail
    {
        [ProtoMember(1)] public string author = "";
        [ProtoMember(2)] public string content = "";
        [ProtoMember(3)] public string doTime = "";
        [ProtoMember(4)] public string mailType = "";
        [ProtoMember(5)] public string pid = "";
        [ProtoMember(6)] public string title = "";
    }
}
