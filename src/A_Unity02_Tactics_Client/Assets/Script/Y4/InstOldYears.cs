using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstOldYears
    {
        [ProtoMember(1)] public string oldYearsId = "";
        [ProtoMember(2)] public string state = "";
        [ProtoMember(3)] public string type = "";
    }
}
