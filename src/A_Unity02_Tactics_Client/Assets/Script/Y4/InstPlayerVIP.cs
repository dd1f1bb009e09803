/*
 * Protobuf message holding rechargeNum and vipRewardId, both strings that start empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerVIP
    {
        [ProtoMember(1)] public string rechargeNum { get; set; } = "";
        [ProtoMember(2)] public string vipRewardId { get; set; } = "";
    }
}
