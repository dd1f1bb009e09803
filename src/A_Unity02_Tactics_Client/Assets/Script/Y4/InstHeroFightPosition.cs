/*
 * Protobuf-net contract of four strings; position and fightTypeId are text, so readers parse them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroFightPosition
    {
        [ProtoMember(1)] public string fightTypeId { get; set; } = "";
        [ProtoMember(2)] public string heroId { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
        [ProtoMember(4)] public string position { get; set; } = "";
    }
}
