using System;
using ProtoBuf;
using UnityEngine;

// also a message of the protocol: ReponseBody.dictSpecialCp
[System.Serializable][ProtoContract]public class DictSpecialCp : DataObj
{
    public DictSpecialCp() { }
    [ProtoMember(1)] public string isOpen { get; set; }
    [ProtoMember(2)] public string pid { get; set; }
}
