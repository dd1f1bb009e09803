/*
 * Protobuf-net contract of eight string fields, each empty until set. lastInTime, playerLevel,
 * playerVIP and totalContributeValue are text, so sorting or summing them needs parsing first.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionMember
    {
        [ProtoMember(1)] public string dutyType { get; set; } = "";
        [ProtoMember(2)] public string lastInTime { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
        [ProtoMember(4)] public string playerHeadPhoto { get; set; } = "";
        [ProtoMember(5)] public string playerLevel { get; set; } = "";
        [ProtoMember(6)] public string playerName { get; set; } = "";
        [ProtoMember(7)] public string playerVIP { get; set; } = "";
        [ProtoMember(8)] public string totalContributeValue { get; set; } = "";
    }
}
