/*
 * Protobuf-net contract of five strings; awakenTaskId takes tag 5 after userId, and tags, not
 * order, fix the encoding.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstHeroAwakenTask
    {
        [ProtoMember(1)] public string finishNum { get; set; } = "";
        [ProtoMember(2)] public string heroId { get; set; } = "";
        [ProtoMember(3)] public string state { get; set; } = "";
        [ProtoMember(4)] public string userId { get; set; } = "";
        [ProtoMember(5)] public string awakenTaskId { get; set; } = "";
    }
}
