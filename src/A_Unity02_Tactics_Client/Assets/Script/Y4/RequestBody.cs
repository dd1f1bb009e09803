using System.Collections.Generic;
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class RequestBody
    {
        [ProtoMember(1)] public string commandId = "";
        [ProtoMember(2)] public string loginFlg = "";
        [ProtoMember(3)] public List<Param> param = new List<Param>();
        [ProtoMember(4)] public string serverkey = "";
        [ProtoMember(5)] public string userId = "";
    }
}
