/*
 * Protobuf-net contract of two repeated Condition lists, created empty so a message with no
 * entries still yields non-null lists.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ConditionProp
    {
        [ProtoMember(1)] public List<Condition> condition { get; set; } = new List<Condition>();
        [ProtoMember(2)] public List<Condition> conditionRush { get; set; } = new List<Condition>();
    }
}
