using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstYellowPoint
    {
        [ProtoMember(1)] public string heroId = "";
        [ProtoMember(2)] public string liLiangNum = "";
        [ProtoMember(3)] public string minJieNum = "";
        [ProtoMember(4)] public string pid = "";
        [ProtoMember(5)] public string restNum = "";
        [ProtoMember(6)] public string zhiliNum = "";
    }
}
