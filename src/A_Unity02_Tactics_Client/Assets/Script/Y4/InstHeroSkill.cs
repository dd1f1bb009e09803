/*
 * Protobuf-net contract of four strings; level is text, so readers parse it before comparing.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroSkill
    {
        [ProtoMember(1)] public string heroId { get; set; } = "";
        [ProtoMember(2)] public string level { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
        [ProtoMember(4)] public string skillId { get; set; } = "";
    }
}
