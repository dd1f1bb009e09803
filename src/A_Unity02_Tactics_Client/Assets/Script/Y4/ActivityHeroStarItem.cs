/*
 * Protobuf-net contract of three strings; heroStar and needNum are text, so any comparison needs
 * parsing first.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityHeroStarItem
    {
        [ProtoMember(1)] public string heroStar { get; set; } = "";
        [ProtoMember(2)] public string needNum { get; set; } = "";
        [ProtoMember(3)] public string pid { get; set; } = "";
    }
}
