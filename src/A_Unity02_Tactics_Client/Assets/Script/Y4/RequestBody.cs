/*
 * Protobuf request envelope: a commandId string, a list of one-string Param arguments, and userId,
 * serverkey and loginFlg strings. Everything is a string that starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class RequestBody
    {
        [ProtoMember(1)] public string commandId { get; set; } = "";
        [ProtoMember(2)] public string loginFlg { get; set; } = "";
        [ProtoMember(3)] public List<Param> param { get; set; } = new List<Param>();
        [ProtoMember(4)] public string serverkey { get; set; } = "";
        [ProtoMember(5)] public string userId { get; set; } = "";
    }
}
