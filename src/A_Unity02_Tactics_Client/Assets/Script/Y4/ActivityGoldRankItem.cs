/*
 * Protobuf-net contract holding only a pid string, empty until set.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityGoldRankItem
    {
        [ProtoMember(1)] public string pid { get; set; } = "";
    }
}
