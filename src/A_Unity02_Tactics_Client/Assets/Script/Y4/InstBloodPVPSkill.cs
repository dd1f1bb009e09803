/*
 * Protobuf-net contract of three strings; skillLevel is text and must be parsed before arithmetic.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstBloodPVPSkill
    {
        [ProtoMember(1)] public string attrId { get; set; } = "";
        [ProtoMember(2)] public string skillId { get; set; } = "";
        [ProtoMember(3)] public string skillLevel { get; set; } = "";
    }
}
